namespace SolriNia.Dialoge {
    partial class BuildRenumberDlg {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lbl6 = new System.Windows.Forms.Label();
            this.lbl8 = new System.Windows.Forms.Label();
            this.objects_lbl = new System.Windows.Forms.Label();
            this.lbl10 = new System.Windows.Forms.Label();
            this.total_lbl = new System.Windows.Forms.Label();
            this.add_btn = new System.Windows.Forms.Button();
            this.import_btn = new System.Windows.Forms.Button();
            this.gb13 = new System.Windows.Forms.GroupBox();
            this.lbl16 = new System.Windows.Forms.Label();
            this.order_lbl = new System.Windows.Forms.Label();
            this.order_label_lbl = new System.Windows.Forms.Label();
            this.lbl18 = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.lbl21 = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.chg_txt_lbl = new System.Windows.Forms.Label();
            this.date_lbl = new System.Windows.Forms.Label();
            this.time_lbl = new System.Windows.Forms.Label();
            this.gb23 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.position_tb = new SolriNia.Controls.cplTextBox();
            this.incr_tb = new SolriNia.Controls.cplTextBox();
            this.pos_lst_btn = new System.Windows.Forms.Button();
            this.gb26 = new System.Windows.Forms.GroupBox();
            this.bar_chk = new System.Windows.Forms.CheckBox();
            this.panel_chk = new System.Windows.Forms.CheckBox();
            this.elem_chk = new System.Windows.Forms.CheckBox();
            this.front_chk = new System.Windows.Forms.CheckBox();
            this.new_radio = new System.Windows.Forms.RadioButton();
            this.own_radio = new System.Windows.Forms.RadioButton();
            this.refs_radio = new System.Windows.Forms.RadioButton();
            this.all_radio = new System.Windows.Forms.RadioButton();
            this.object_btn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.project_tv = new SolriNia.Controls.CplBuildTreeView();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb13.SuspendLayout();
            this.gb23.SuspendLayout();
            this.gb26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(431, 402);
            // 
            // btn_OK
            // 
            this.btn_OK.Text = "Anwenden";
            // 
            // lbl6
            // 
            this.lbl6.AutoSize = true;
            this.lbl6.Location = new System.Drawing.Point(6, 338);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(44, 13);
            this.lbl6.TabIndex = 38;
            this.lbl6.Text = "Objekte";
            // 
            // lbl8
            // 
            this.lbl8.AutoSize = true;
            this.lbl8.Location = new System.Drawing.Point(109, 338);
            this.lbl8.Name = "lbl8";
            this.lbl8.Size = new System.Drawing.Size(40, 13);
            this.lbl8.TabIndex = 39;
            this.lbl8.Text = "Eigene";
            // 
            // objects_lbl
            // 
            this.objects_lbl.AutoSize = true;
            this.objects_lbl.Location = new System.Drawing.Point(109, 354);
            this.objects_lbl.Name = "objects_lbl";
            this.objects_lbl.Size = new System.Drawing.Size(28, 13);
            this.objects_lbl.TabIndex = 40;
            this.objects_lbl.Text = "XXX";
            // 
            // lbl10
            // 
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new System.Drawing.Point(212, 338);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new System.Drawing.Size(43, 13);
            this.lbl10.TabIndex = 41;
            this.lbl10.Text = "Gesamt";
            // 
            // total_lbl
            // 
            this.total_lbl.AutoSize = true;
            this.total_lbl.Location = new System.Drawing.Point(212, 354);
            this.total_lbl.Name = "total_lbl";
            this.total_lbl.Size = new System.Drawing.Size(28, 13);
            this.total_lbl.TabIndex = 42;
            this.total_lbl.Text = "XXX";
            // 
            // add_btn
            // 
            this.add_btn.Location = new System.Drawing.Point(6, 373);
            this.add_btn.Name = "add_btn";
            this.add_btn.Size = new System.Drawing.Size(120, 23);
            this.add_btn.TabIndex = 43;
            this.add_btn.Text = "Hinzufügen...";
            this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
            // 
            // import_btn
            // 
            this.import_btn.Location = new System.Drawing.Point(186, 373);
            this.import_btn.Name = "import_btn";
            this.import_btn.Size = new System.Drawing.Size(120, 23);
            this.import_btn.TabIndex = 44;
            this.import_btn.Text = "Import...";
            this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
            // 
            // gb13
            // 
            this.gb13.Controls.Add(this.lbl16);
            this.gb13.Controls.Add(this.order_lbl);
            this.gb13.Controls.Add(this.order_label_lbl);
            this.gb13.Controls.Add(this.lbl18);
            this.gb13.Controls.Add(this.offer_lbl);
            this.gb13.Controls.Add(this.lbl21);
            this.gb13.Controls.Add(this.lot_lbl);
            this.gb13.Controls.Add(this.lot_label_lbl);
            this.gb13.Controls.Add(this.chg_txt_lbl);
            this.gb13.Controls.Add(this.date_lbl);
            this.gb13.Controls.Add(this.time_lbl);
            this.gb13.Location = new System.Drawing.Point(312, 3);
            this.gb13.Name = "gb13";
            this.gb13.Size = new System.Drawing.Size(346, 117);
            this.gb13.TabIndex = 45;
            this.gb13.TabStop = false;
            this.gb13.Text = "Zuordnen";
            // 
            // lbl16
            // 
            this.lbl16.AutoSize = true;
            this.lbl16.Location = new System.Drawing.Point(20, 20);
            this.lbl16.Name = "lbl16";
            this.lbl16.Size = new System.Drawing.Size(41, 13);
            this.lbl16.TabIndex = 0;
            this.lbl16.Text = "Auftrag";
            // 
            // order_lbl
            // 
            this.order_lbl.AutoSize = true;
            this.order_lbl.Location = new System.Drawing.Point(123, 20);
            this.order_lbl.Name = "order_lbl";
            this.order_lbl.Size = new System.Drawing.Size(31, 13);
            this.order_lbl.TabIndex = 1;
            this.order_lbl.Text = "order";
            // 
            // order_label_lbl
            // 
            this.order_label_lbl.AutoSize = true;
            this.order_label_lbl.Location = new System.Drawing.Point(226, 20);
            this.order_label_lbl.Name = "order_label_lbl";
            this.order_label_lbl.Size = new System.Drawing.Size(29, 13);
            this.order_label_lbl.TabIndex = 2;
            this.order_label_lbl.Text = "label";
            // 
            // lbl18
            // 
            this.lbl18.AutoSize = true;
            this.lbl18.Location = new System.Drawing.Point(20, 42);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new System.Drawing.Size(47, 13);
            this.lbl18.TabIndex = 3;
            this.lbl18.Text = "Angebot";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(123, 42);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Text = "offer";
            // 
            // lbl21
            // 
            this.lbl21.AutoSize = true;
            this.lbl21.Location = new System.Drawing.Point(20, 64);
            this.lbl21.Name = "lbl21";
            this.lbl21.Size = new System.Drawing.Size(79, 13);
            this.lbl21.TabIndex = 6;
            this.lbl21.Text = "Teilauftrag/Los";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(123, 64);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 7;
            this.lot_lbl.Text = "lot";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(226, 64);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(29, 13);
            this.lot_label_lbl.TabIndex = 8;
            this.lot_label_lbl.Text = "label";
            // 
            // chg_txt_lbl
            // 
            this.chg_txt_lbl.AutoSize = true;
            this.chg_txt_lbl.Location = new System.Drawing.Point(20, 85);
            this.chg_txt_lbl.Name = "chg_txt_lbl";
            this.chg_txt_lbl.Size = new System.Drawing.Size(57, 13);
            this.chg_txt_lbl.TabIndex = 9;
            this.chg_txt_lbl.Text = "Geaendert";
            // 
            // date_lbl
            // 
            this.date_lbl.AutoSize = true;
            this.date_lbl.Location = new System.Drawing.Point(123, 85);
            this.date_lbl.Name = "date_lbl";
            this.date_lbl.Size = new System.Drawing.Size(28, 13);
            this.date_lbl.TabIndex = 10;
            this.date_lbl.Text = "date";
            // 
            // time_lbl
            // 
            this.time_lbl.AutoSize = true;
            this.time_lbl.Location = new System.Drawing.Point(226, 85);
            this.time_lbl.Name = "time_lbl";
            this.time_lbl.Size = new System.Drawing.Size(26, 13);
            this.time_lbl.TabIndex = 11;
            this.time_lbl.Text = "time";
            // 
            // gb23
            // 
            this.gb23.Controls.Add(this.label2);
            this.gb23.Controls.Add(this.label1);
            this.gb23.Controls.Add(this.position_tb);
            this.gb23.Controls.Add(this.incr_tb);
            this.gb23.Controls.Add(this.pos_lst_btn);
            this.gb23.Location = new System.Drawing.Point(312, 126);
            this.gb23.Name = "gb23";
            this.gb23.Size = new System.Drawing.Size(346, 83);
            this.gb23.TabIndex = 46;
            this.gb23.TabStop = false;
            this.gb23.Text = "Positionsnummer";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Zählschritt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Start";
            // 
            // position_tb
            // 
            this.position_tb.Location = new System.Drawing.Point(92, 19);
            this.position_tb.Name = "position_tb";
            this.position_tb.Size = new System.Drawing.Size(100, 20);
            this.position_tb.TabIndex = 0;
            this.position_tb.Validating += new System.ComponentModel.CancelEventHandler(this.position_tb_Validating);
            // 
            // incr_tb
            // 
            this.incr_tb.Location = new System.Drawing.Point(92, 45);
            this.incr_tb.Name = "incr_tb";
            this.incr_tb.Size = new System.Drawing.Size(100, 20);
            this.incr_tb.TabIndex = 1;
            this.incr_tb.Validating += new System.ComponentModel.CancelEventHandler(this.incr_tb_Validating);
            // 
            // pos_lst_btn
            // 
            this.pos_lst_btn.Location = new System.Drawing.Point(198, 16);
            this.pos_lst_btn.Name = "pos_lst_btn";
            this.pos_lst_btn.Size = new System.Drawing.Size(36, 23);
            this.pos_lst_btn.TabIndex = 2;
            this.pos_lst_btn.Text = "...";
            this.pos_lst_btn.Click += new System.EventHandler(this.pos_lst_btn_Click);
            // 
            // gb26
            // 
            this.gb26.Controls.Add(this.bar_chk);
            this.gb26.Controls.Add(this.panel_chk);
            this.gb26.Controls.Add(this.elem_chk);
            this.gb26.Controls.Add(this.front_chk);
            this.gb26.Controls.Add(this.new_radio);
            this.gb26.Controls.Add(this.own_radio);
            this.gb26.Controls.Add(this.refs_radio);
            this.gb26.Controls.Add(this.all_radio);
            this.gb26.Location = new System.Drawing.Point(312, 215);
            this.gb26.Name = "gb26";
            this.gb26.Size = new System.Drawing.Size(346, 114);
            this.gb26.TabIndex = 47;
            this.gb26.TabStop = false;
            this.gb26.Text = "Positionieren";
            // 
            // bar_chk
            // 
            this.bar_chk.Location = new System.Drawing.Point(20, 20);
            this.bar_chk.Name = "bar_chk";
            this.bar_chk.Size = new System.Drawing.Size(169, 17);
            this.bar_chk.TabIndex = 0;
            this.bar_chk.Text = "Staebe";
            this.bar_chk.UseVisualStyleBackColor = true;
            this.bar_chk.CheckedChanged += new System.EventHandler(this.bar_chk_CheckedChanged);
            // 
            // panel_chk
            // 
            this.panel_chk.Location = new System.Drawing.Point(20, 40);
            this.panel_chk.Name = "panel_chk";
            this.panel_chk.Size = new System.Drawing.Size(169, 17);
            this.panel_chk.TabIndex = 1;
            this.panel_chk.Text = "Fuellungen";
            this.panel_chk.UseVisualStyleBackColor = true;
            this.panel_chk.CheckedChanged += new System.EventHandler(this.panel_chk_CheckedChanged);
            // 
            // elem_chk
            // 
            this.elem_chk.Location = new System.Drawing.Point(20, 60);
            this.elem_chk.Name = "elem_chk";
            this.elem_chk.Size = new System.Drawing.Size(169, 17);
            this.elem_chk.TabIndex = 2;
            this.elem_chk.Text = "Elemente";
            this.elem_chk.UseVisualStyleBackColor = true;
            this.elem_chk.CheckedChanged += new System.EventHandler(this.elem_chk_CheckedChanged);
            // 
            // front_chk
            // 
            this.front_chk.Location = new System.Drawing.Point(20, 80);
            this.front_chk.Name = "front_chk";
            this.front_chk.Size = new System.Drawing.Size(169, 17);
            this.front_chk.TabIndex = 3;
            this.front_chk.Text = "Fassadenansichten";
            this.front_chk.UseVisualStyleBackColor = true;
            this.front_chk.Visible = false;
            this.front_chk.CheckedChanged += new System.EventHandler(this.front_chk_CheckedChanged);
            // 
            // new_radio
            // 
            this.new_radio.Location = new System.Drawing.Point(195, 19);
            this.new_radio.Name = "new_radio";
            this.new_radio.Size = new System.Drawing.Size(145, 17);
            this.new_radio.TabIndex = 4;
            this.new_radio.Text = "Neue";
            this.new_radio.Click += new System.EventHandler(this.new_radio_Click);
            // 
            // own_radio
            // 
            this.own_radio.Location = new System.Drawing.Point(195, 39);
            this.own_radio.Name = "own_radio";
            this.own_radio.Size = new System.Drawing.Size(145, 17);
            this.own_radio.TabIndex = 5;
            this.own_radio.Text = "+ Eigene";
            this.own_radio.Click += new System.EventHandler(this.own_radio_Click);
            // 
            // refs_radio
            // 
            this.refs_radio.Location = new System.Drawing.Point(195, 60);
            this.refs_radio.Name = "refs_radio";
            this.refs_radio.Size = new System.Drawing.Size(145, 17);
            this.refs_radio.TabIndex = 6;
            this.refs_radio.Text = "+ Zugehoerige";
            this.refs_radio.Click += new System.EventHandler(this.refs_radio_Click);
            // 
            // all_radio
            // 
            this.all_radio.Location = new System.Drawing.Point(195, 79);
            this.all_radio.Name = "all_radio";
            this.all_radio.Size = new System.Drawing.Size(145, 17);
            this.all_radio.TabIndex = 7;
            this.all_radio.Text = "Alle";
            this.all_radio.Click += new System.EventHandler(this.all_radio_Click);
            // 
            // object_btn
            // 
            this.object_btn.Location = new System.Drawing.Point(538, 370);
            this.object_btn.Name = "object_btn";
            this.object_btn.Size = new System.Drawing.Size(120, 23);
            this.object_btn.TabIndex = 50;
            this.object_btn.Text = "< Objekt";
            this.object_btn.Click += new System.EventHandler(this.object_btn_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 51;
            this.label3.Text = "Projekte";
            // 
            // project_tv
            // 
            this.project_tv.HideSelection = false;
            this.project_tv.Location = new System.Drawing.Point(6, 29);
            this.project_tv.Name = "project_tv";
            this.project_tv.Size = new System.Drawing.Size(300, 300);
            this.project_tv.TabIndex = 52;
            this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(338, 338);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 53;
            this.msg_lbl.Tag = "";
            this.msg_lbl.Text = "msg";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(315, 338);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 54;
            this.error_pb.TabStop = false;
            // 
            // BuildRenumberDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(673, 432);
            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.error_pb);
            this.Controls.Add(this.project_tv);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl6);
            this.Controls.Add(this.lbl8);
            this.Controls.Add(this.objects_lbl);
            this.Controls.Add(this.lbl10);
            this.Controls.Add(this.total_lbl);
            this.Controls.Add(this.add_btn);
            this.Controls.Add(this.import_btn);
            this.Controls.Add(this.gb13);
            this.Controls.Add(this.gb23);
            this.Controls.Add(this.gb26);
            this.Controls.Add(this.object_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(3, 3);
            this.Name = "BuildRenumberDlg";
            this.Text = "Positionen";
            this.Controls.SetChildIndex(this.object_btn, 0);
            this.Controls.SetChildIndex(this.gb26, 0);
            this.Controls.SetChildIndex(this.gb23, 0);
            this.Controls.SetChildIndex(this.gb13, 0);
            this.Controls.SetChildIndex(this.import_btn, 0);
            this.Controls.SetChildIndex(this.add_btn, 0);
            this.Controls.SetChildIndex(this.total_lbl, 0);
            this.Controls.SetChildIndex(this.lbl10, 0);
            this.Controls.SetChildIndex(this.objects_lbl, 0);
            this.Controls.SetChildIndex(this.lbl8, 0);
            this.Controls.SetChildIndex(this.lbl6, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.project_tv, 0);
            this.Controls.SetChildIndex(this.error_pb, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.gb13.ResumeLayout(false);
            this.gb13.PerformLayout();
            this.gb23.ResumeLayout(false);
            this.gb23.PerformLayout();
            this.gb26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.Label lbl8;
        private System.Windows.Forms.Label objects_lbl;
        private System.Windows.Forms.Label lbl10;
        private System.Windows.Forms.Label total_lbl;
        private System.Windows.Forms.Button add_btn;
        private System.Windows.Forms.Button import_btn;
        private System.Windows.Forms.GroupBox gb13;
        private System.Windows.Forms.Label lbl16;
        private System.Windows.Forms.Label order_lbl;
        private System.Windows.Forms.Label order_label_lbl;
        private System.Windows.Forms.Label lbl18;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label lbl21;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label lot_label_lbl;
        private System.Windows.Forms.Label chg_txt_lbl;
        private System.Windows.Forms.Label date_lbl;
        private System.Windows.Forms.Label time_lbl;
        private System.Windows.Forms.GroupBox gb23;
        private SolriNia.Controls.cplTextBox position_tb;
        private SolriNia.Controls.cplTextBox incr_tb;
        private System.Windows.Forms.Button pos_lst_btn;
        private System.Windows.Forms.GroupBox gb26;
        private System.Windows.Forms.CheckBox bar_chk;
        private System.Windows.Forms.CheckBox panel_chk;
        private System.Windows.Forms.CheckBox elem_chk;
        private System.Windows.Forms.CheckBox front_chk;
        private System.Windows.Forms.RadioButton new_radio;
        private System.Windows.Forms.RadioButton own_radio;
        private System.Windows.Forms.RadioButton refs_radio;
        private System.Windows.Forms.RadioButton all_radio;
        private System.Windows.Forms.Button object_btn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private SolriNia.Controls.CplBuildTreeView project_tv;
        private System.Windows.Forms.Label msg_lbl;
        private System.Windows.Forms.PictureBox error_pb;
    }
}
