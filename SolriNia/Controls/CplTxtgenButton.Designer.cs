namespace SolriNia.Controls {
  partial class CplTxtgenButton {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.Image = global::SolriNia.Properties.Resources.label_settings;
      this.Margin = new System.Windows.Forms.Padding(1);
      this.Size = new System.Drawing.Size(40, 40);
      this.MouseHover += new System.EventHandler(this.CplTxtgenButton_MouseHover);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ToolTip toolTip1;
  }
}
