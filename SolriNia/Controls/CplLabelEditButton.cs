/*
 * Clicked opens the label editor for the given label and country and returns the text the dialog
 * writes back.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls {
  public partial class CplLabelEditButton : System.Windows.Forms.Button {
    public CplLabelEditButton() {
      InitializeComponent();
    }
    public string Clicked(string label, string country) {
      DlgEnv env = new DlgEnv();
      int label_id = 0;
      string LabelText = "";
      //bezeichnung hierher übernehmen
      Dlg.LabelEdit(env, ref LabelText, label_id, label, country);
      return LabelText;
    }

  }
}
