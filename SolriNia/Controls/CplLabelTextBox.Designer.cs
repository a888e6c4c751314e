namespace SolriNia.Controls {
  partial class CplLabelTextBox {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.Size = new System.Drawing.Size(36, 23);
      this.Text = "...";
      this.ResumeLayout(false);
    }
  }
}
