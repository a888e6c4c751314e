namespace SolriNia.Controls {
  partial class CplCountryComboBox {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ResumeLayout(false);
    }
  }
}
