/*
 * Shows a warning icon beside a label whose text is this control's Text; the constructor clears
 * the designer placeholder.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SolriNia.Dialoge;

namespace SolriNia.Controls {
  public partial class CplErrorMsg : System.Windows.Forms.UserControl {
    public CplErrorMsg() {
      InitializeComponent();
      this.Text = "";
    }
    [Browsable(true)]
    public override string Text { 
      get { 
        return this.msg_lbl.Text;
      } 
      set {
        this.msg_lbl.Text = (value);
      }
    }
  }
}
