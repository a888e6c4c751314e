namespace SolriNia.Dialoge
{
    partial class LogiElemOfferDlg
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
            if (disposing && (components != null) ) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolriNia.Dialoge.LogiElemOfferDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.tb_personincharge = new SolriNia.Controls.cplTextBox();
            this.lbl_personincharge = new System.Windows.Forms.Label();
            this.tb_object = new SolriNia.Controls.cplTextBox();
            this.lbl_object = new System.Windows.Forms.Label();
            this.tb_job = new SolriNia.Controls.cplTextBox();
            this.lbl_job = new System.Windows.Forms.Label();
            this.tb_item = new SolriNia.Controls.cplTextBox();
            this.lbl_item = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.tb_place = new SolriNia.Controls.cplTextBox();
            this.tb_fax = new SolriNia.Controls.cplTextBox();
            this.lbl_fax = new System.Windows.Forms.Label();
            this.tb_tel = new SolriNia.Controls.cplTextBox();
            this.lbl_tel = new System.Windows.Forms.Label();
            this.tb_country = new SolriNia.Controls.cplTextBox();
            this.lbl_country = new System.Windows.Forms.Label();
            this.tb_zip = new SolriNia.Controls.cplTextBox();
            this.lbl_place = new System.Windows.Forms.Label();
            this.tb_street = new SolriNia.Controls.cplTextBox();
            this.lbl_street = new System.Windows.Forms.Label();
            this.tb_name2 = new SolriNia.Controls.cplTextBox();
            this.lbl_name2 = new System.Windows.Forms.Label();
            this.tb_name1 = new SolriNia.Controls.cplTextBox();
            this.lbl_name1 = new System.Windows.Forms.Label();
            this.tb_title = new SolriNia.Controls.cplTextBox();
            this.lbl_title = new System.Windows.Forms.Label();
            this.btn_reset = new System.Windows.Forms.Button();
            this.btn_restore = new System.Windows.Forms.Button();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(158, 441);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.tb_personincharge);
            this.gb1.Controls.Add(this.lbl_personincharge);
            this.gb1.Controls.Add(this.tb_object);
            this.gb1.Controls.Add(this.lbl_object);
            this.gb1.Controls.Add(this.tb_job);
            this.gb1.Controls.Add(this.lbl_job);
            this.gb1.Controls.Add(this.tb_item);
            this.gb1.Controls.Add(this.lbl_item);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(376, 133);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Auftrag/ Kommision";
            // 
            // tb_personincharge
            // 
            this.tb_personincharge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_personincharge.Location = new System.Drawing.Point(125, 100);
            this.tb_personincharge.Name = "tb_personincharge";
            this.tb_personincharge.Size = new System.Drawing.Size(160, 20);
            this.tb_personincharge.TabIndex = 7;
            this.tb_personincharge.Validating += new System.ComponentModel.CancelEventHandler(this.tb_personincharge_Validating);
            // 
            // lbl_personincharge
            // 
            this.lbl_personincharge.AutoSize = true;
            this.lbl_personincharge.Location = new System.Drawing.Point(17, 103);
            this.lbl_personincharge.Name = "lbl_personincharge";
            this.lbl_personincharge.Size = new System.Drawing.Size(79, 13);
            this.lbl_personincharge.TabIndex = 6;
            this.lbl_personincharge.Tag = "";
            this.lbl_personincharge.Text = "Sachbearbeiter";
            // 
            // tb_object
            // 
            this.tb_object.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_object.Location = new System.Drawing.Point(125, 74);
            this.tb_object.Name = "tb_object";
            this.tb_object.Size = new System.Drawing.Size(160, 20);
            this.tb_object.TabIndex = 5;
            this.tb_object.Validating += new System.ComponentModel.CancelEventHandler(this.tb_object_Validating);
            // 
            // lbl_object
            // 
            this.lbl_object.AutoSize = true;
            this.lbl_object.Location = new System.Drawing.Point(17, 77);
            this.lbl_object.Name = "lbl_object";
            this.lbl_object.Size = new System.Drawing.Size(38, 13);
            this.lbl_object.TabIndex = 4;
            this.lbl_object.Tag = "";
            this.lbl_object.Text = "Objekt";
            // 
            // tb_job
            // 
            this.tb_job.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_job.Location = new System.Drawing.Point(125, 48);
            this.tb_job.Name = "tb_job";
            this.tb_job.Size = new System.Drawing.Size(160, 20);
            this.tb_job.TabIndex = 3;
            this.tb_job.Validating += new System.ComponentModel.CancelEventHandler(this.tb_job_Validating);
            // 
            // lbl_job
            // 
            this.lbl_job.AutoSize = true;
            this.lbl_job.Location = new System.Drawing.Point(17, 51);
            this.lbl_job.Name = "lbl_job";
            this.lbl_job.Size = new System.Drawing.Size(58, 13);
            this.lbl_job.TabIndex = 2;
            this.lbl_job.Tag = "";
            this.lbl_job.Text = "Auftragsnr.";
            // 
            // tb_item
            // 
            this.tb_item.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_item.Location = new System.Drawing.Point(125, 22);
            this.tb_item.Name = "tb_item";
            this.tb_item.Size = new System.Drawing.Size(160, 20);
            this.tb_item.TabIndex = 1;
            this.tb_item.Validating += new System.ComponentModel.CancelEventHandler(this.tb_item_Validating);
            // 
            // lbl_item
            // 
            this.lbl_item.AutoSize = true;
            this.lbl_item.Location = new System.Drawing.Point(17, 25);
            this.lbl_item.Name = "lbl_item";
            this.lbl_item.Size = new System.Drawing.Size(64, 13);
            this.lbl_item.TabIndex = 0;
            this.lbl_item.Tag = "";
            this.lbl_item.Text = "Angebotsnr.";
            // 
            // gb2
            // 
            this.gb2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb2.Controls.Add(this.tb_place);
            this.gb2.Controls.Add(this.tb_fax);
            this.gb2.Controls.Add(this.lbl_fax);
            this.gb2.Controls.Add(this.tb_tel);
            this.gb2.Controls.Add(this.lbl_tel);
            this.gb2.Controls.Add(this.tb_country);
            this.gb2.Controls.Add(this.lbl_country);
            this.gb2.Controls.Add(this.tb_zip);
            this.gb2.Controls.Add(this.lbl_place);
            this.gb2.Controls.Add(this.tb_street);
            this.gb2.Controls.Add(this.lbl_street);
            this.gb2.Controls.Add(this.tb_name2);
            this.gb2.Controls.Add(this.lbl_name2);
            this.gb2.Controls.Add(this.tb_name1);
            this.gb2.Controls.Add(this.lbl_name1);
            this.gb2.Controls.Add(this.tb_title);
            this.gb2.Controls.Add(this.lbl_title);
            this.gb2.Location = new System.Drawing.Point(12, 151);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(376, 244);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Adresse";
            // 
            // tb_place
            // 
            this.tb_place.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_place.Location = new System.Drawing.Point(204, 130);
            this.tb_place.Name = "tb_place";
            this.tb_place.Size = new System.Drawing.Size(160, 20);
            this.tb_place.TabIndex = 10;
            this.tb_place.Validating += new System.ComponentModel.CancelEventHandler(this.tb_place_Validating);
            // 
            // tb_fax
            // 
            this.tb_fax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_fax.Location = new System.Drawing.Point(125, 208);
            this.tb_fax.Name = "tb_fax";
            this.tb_fax.Size = new System.Drawing.Size(160, 20);
            this.tb_fax.TabIndex = 16;
            this.tb_fax.Validating += new System.ComponentModel.CancelEventHandler(this.tb_fax_Validating);
            // 
            // lbl_fax
            // 
            this.lbl_fax.AutoSize = true;
            this.lbl_fax.Location = new System.Drawing.Point(17, 211);
            this.lbl_fax.Name = "lbl_fax";
            this.lbl_fax.Size = new System.Drawing.Size(24, 13);
            this.lbl_fax.TabIndex = 15;
            this.lbl_fax.Tag = "";
            this.lbl_fax.Text = "Fax";
            // 
            // tb_tel
            // 
            this.tb_tel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_tel.Location = new System.Drawing.Point(125, 182);
            this.tb_tel.Name = "tb_tel";
            this.tb_tel.Size = new System.Drawing.Size(160, 20);
            this.tb_tel.TabIndex = 14;
            this.tb_tel.Validating += new System.ComponentModel.CancelEventHandler(this.tb_tel_Validating);
            // 
            // lbl_tel
            // 
            this.lbl_tel.AutoSize = true;
            this.lbl_tel.Location = new System.Drawing.Point(17, 185);
            this.lbl_tel.Name = "lbl_tel";
            this.lbl_tel.Size = new System.Drawing.Size(25, 13);
            this.lbl_tel.TabIndex = 13;
            this.lbl_tel.Tag = "";
            this.lbl_tel.Text = "Tel.";
            // 
            // tb_country
            // 
            this.tb_country.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_country.Location = new System.Drawing.Point(125, 156);
            this.tb_country.Name = "tb_country";
            this.tb_country.Size = new System.Drawing.Size(239, 20);
            this.tb_country.TabIndex = 12;
            this.tb_country.Validating += new System.ComponentModel.CancelEventHandler(this.tb_country_Validating);
            // 
            // lbl_country
            // 
            this.lbl_country.AutoSize = true;
            this.lbl_country.Location = new System.Drawing.Point(17, 159);
            this.lbl_country.Name = "lbl_country";
            this.lbl_country.Size = new System.Drawing.Size(31, 13);
            this.lbl_country.TabIndex = 11;
            this.lbl_country.Tag = "";
            this.lbl_country.Text = "Land";
            // 
            // tb_zip
            // 
            this.tb_zip.Location = new System.Drawing.Point(125, 130);
            this.tb_zip.Name = "tb_zip";
            this.tb_zip.Size = new System.Drawing.Size(75, 20);
            this.tb_zip.TabIndex = 9;
            this.tb_zip.Validating += new System.ComponentModel.CancelEventHandler(this.tb_zip_Validating);
            // 
            // lbl_place
            // 
            this.lbl_place.AutoSize = true;
            this.lbl_place.Location = new System.Drawing.Point(17, 133);
            this.lbl_place.Name = "lbl_place";
            this.lbl_place.Size = new System.Drawing.Size(47, 13);
            this.lbl_place.TabIndex = 8;
            this.lbl_place.Tag = "";
            this.lbl_place.Text = "PLZ, Ort";
            // 
            // tb_street
            // 
            this.tb_street.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_street.Location = new System.Drawing.Point(125, 104);
            this.tb_street.Name = "tb_street";
            this.tb_street.Size = new System.Drawing.Size(239, 20);
            this.tb_street.TabIndex = 7;
            this.tb_street.Validating += new System.ComponentModel.CancelEventHandler(this.tb_street_Validating);
            // 
            // lbl_street
            // 
            this.lbl_street.AutoSize = true;
            this.lbl_street.Location = new System.Drawing.Point(17, 107);
            this.lbl_street.Name = "lbl_street";
            this.lbl_street.Size = new System.Drawing.Size(38, 13);
            this.lbl_street.TabIndex = 6;
            this.lbl_street.Tag = "";
            this.lbl_street.Text = "Straße";
            // 
            // tb_name2
            // 
            this.tb_name2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_name2.Location = new System.Drawing.Point(125, 78);
            this.tb_name2.Name = "tb_name2";
            this.tb_name2.Size = new System.Drawing.Size(239, 20);
            this.tb_name2.TabIndex = 5;
            this.tb_name2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_name2_Validating);
            // 
            // lbl_name2
            // 
            this.lbl_name2.AutoSize = true;
            this.lbl_name2.Location = new System.Drawing.Point(17, 81);
            this.lbl_name2.Name = "lbl_name2";
            this.lbl_name2.Size = new System.Drawing.Size(73, 13);
            this.lbl_name2.TabIndex = 4;
            this.lbl_name2.Tag = "";
            this.lbl_name2.Text = "Name, Zeile 2";
            // 
            // tb_name1
            // 
            this.tb_name1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_name1.Location = new System.Drawing.Point(125, 52);
            this.tb_name1.Name = "tb_name1";
            this.tb_name1.Size = new System.Drawing.Size(239, 20);
            this.tb_name1.TabIndex = 3;
            this.tb_name1.Validating += new System.ComponentModel.CancelEventHandler(this.tb_name1_Validating);
            // 
            // lbl_name1
            // 
            this.lbl_name1.AutoSize = true;
            this.lbl_name1.Location = new System.Drawing.Point(17, 55);
            this.lbl_name1.Name = "lbl_name1";
            this.lbl_name1.Size = new System.Drawing.Size(73, 13);
            this.lbl_name1.TabIndex = 2;
            this.lbl_name1.Tag = "";
            this.lbl_name1.Text = "Name, Zeile 1";
            // 
            // tb_title
            // 
            this.tb_title.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_title.Location = new System.Drawing.Point(125, 26);
            this.tb_title.Name = "tb_title";
            this.tb_title.Size = new System.Drawing.Size(160, 20);
            this.tb_title.TabIndex = 1;
            this.tb_title.Validating += new System.ComponentModel.CancelEventHandler(this.tb_title_Validating);
            // 
            // lbl_title
            // 
            this.lbl_title.AutoSize = true;
            this.lbl_title.Location = new System.Drawing.Point(17, 29);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(41, 13);
            this.lbl_title.TabIndex = 0;
            this.lbl_title.Tag = "";
            this.lbl_title.Text = "Anrede";
            // 
            // btn_reset
            // 
            this.btn_reset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reset.Location = new System.Drawing.Point(313, 411);
            this.btn_reset.Name = "btn_reset";
            this.btn_reset.Size = new System.Drawing.Size(75, 23);
            this.btn_reset.TabIndex = 5;
            this.btn_reset.Tag = "";
            this.btn_reset.Text = "Reset";
            this.btn_reset.UseVisualStyleBackColor = true;
            this.btn_reset.Click += new System.EventHandler(this.btn_reset_Click);
            // 
            // btn_restore
            // 
            this.btn_restore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_restore.Location = new System.Drawing.Point(236, 411);
            this.btn_restore.Name = "btn_restore";
            this.btn_restore.Size = new System.Drawing.Size(75, 23);
            this.btn_restore.TabIndex = 4;
            this.btn_restore.Tag = "";
            this.btn_restore.Text = "Holen...";
            this.btn_restore.UseVisualStyleBackColor = true;
            this.btn_restore.Click += new System.EventHandler(this.btn_restore_Click);
            // 
            // lbl_msg
            // 
            this.lbl_msg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(39, 416);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(28, 13);
            this.lbl_msg.TabIndex = 3;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "XXX";
            // 
            // pb_error
            // 
            this.pb_error.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pb_error.BackColor = System.Drawing.Color.Transparent;
            this.pb_error.Image = global::SolriNia.Properties.Resources.attention;
            this.pb_error.Location = new System.Drawing.Point(16, 416);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 20;
            this.pb_error.TabStop = false;
            // 
            // LogiElemOfferDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 463);
            this.Controls.Add(this.lbl_msg);
            this.Controls.Add(this.pb_error);
            this.Controls.Add(this.btn_reset);
            this.Controls.Add(this.btn_restore);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(401, 499);
            this.Name = "AthLogiElemOfferDlg";
            this.Text = "Auftrag";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.btn_restore, 0);
            this.Controls.SetChildIndex(this.btn_reset, 0);
            this.Controls.SetChildIndex(this.pb_error, 0);
            this.Controls.SetChildIndex(this.lbl_msg, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Button btn_reset;
        private System.Windows.Forms.Button btn_restore;
        private Controls.cplTextBox tb_object;
        private System.Windows.Forms.Label lbl_object;
        private Controls.cplTextBox tb_job;
        private System.Windows.Forms.Label lbl_job;
        private Controls.cplTextBox tb_item;
        private System.Windows.Forms.Label lbl_item;
        private Controls.cplTextBox tb_fax;
        private System.Windows.Forms.Label lbl_fax;
        private Controls.cplTextBox tb_tel;
        private System.Windows.Forms.Label lbl_tel;
        private Controls.cplTextBox tb_country;
        private System.Windows.Forms.Label lbl_country;
        private Controls.cplTextBox tb_zip;
        private System.Windows.Forms.Label lbl_place;
        private Controls.cplTextBox tb_street;
        private System.Windows.Forms.Label lbl_street;
        private Controls.cplTextBox tb_name2;
        private System.Windows.Forms.Label lbl_name2;
        private Controls.cplTextBox tb_name1;
        private System.Windows.Forms.Label lbl_name1;
        private Controls.cplTextBox tb_title;
        private System.Windows.Forms.Label lbl_title;
        private Controls.cplTextBox tb_place;
        private System.Windows.Forms.Label lbl_msg;
        private System.Windows.Forms.PictureBox pb_error;
        private Controls.cplTextBox tb_personincharge;
        private System.Windows.Forms.Label lbl_personincharge;
    }
}
