namespace SolriNia.Controls {
  partial class CplTabControl {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
      this.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.CplTabControl_Selecting);
      this.Selected += new System.Windows.Forms.TabControlEventHandler(this.CplTabControl_Selected);
      this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.CplTabControl_ControlAdded);
      this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.CplTabControl_DrawItem);
      this.ResumeLayout(false);
    }
  }
}
