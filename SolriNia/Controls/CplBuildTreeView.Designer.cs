namespace SolriNia.Controls {
  partial class CplBuildTreeView {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.HideSelection = false;
      this.LineColor = System.Drawing.Color.Black;
      this.ResumeLayout(false);
    }
  }
}
