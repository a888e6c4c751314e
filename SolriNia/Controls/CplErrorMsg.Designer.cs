namespace SolriNia.Controls {
  partial class CplErrorMsg {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.msg_lbl = new System.Windows.Forms.Label();
      this.error_pb = new System.Windows.Forms.PictureBox();
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
      this.SuspendLayout();
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.AutoSize = true;
      this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel1.Controls.Add(this.error_pb);
      this.flowLayoutPanel1.Controls.Add(this.msg_lbl);
      this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(52, 20);
      this.flowLayoutPanel1.TabIndex = 60;
      // 
      // msg_lbl
      // 
      this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.msg_lbl.AutoSize = true;
      this.msg_lbl.Location = new System.Drawing.Point(23, 4);
      this.msg_lbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
      this.msg_lbl.Name = "msg_lbl";
      this.msg_lbl.Size = new System.Drawing.Size(26, 13);
      this.msg_lbl.TabIndex = 61;
      this.msg_lbl.Tag = "";
      this.msg_lbl.Text = "msg";
      // 
      // error_pb
      // 
      this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.error_pb.BackColor = System.Drawing.Color.Transparent;
      this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
      this.error_pb.Location = new System.Drawing.Point(3, 3);
      this.error_pb.Name = "error_pb";
      this.error_pb.Size = new System.Drawing.Size(14, 14);
      this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.error_pb.TabIndex = 62;
      this.error_pb.TabStop = false;
      // 
      // CplErrorMsg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.flowLayoutPanel1);
      this.Name = "CplErrorMsg";
      this.Size = new System.Drawing.Size(57, 26);
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    public System.Windows.Forms.PictureBox error_pb;
    private System.Windows.Forms.Label msg_lbl;
  }
}
