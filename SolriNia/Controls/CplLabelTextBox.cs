/*
 * Validate stores the trimmed box text into label for the country. If the box is empty but label
 * still holds text, it asks before clearing: Yes empties label, No stores again. It then shows the
 * label's text for that country.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls {
  public partial class CplLabelTextBox : cplTextBox {
    public CplLabelTextBox() {
    }
    public void Validate(ref string label, string country) {
      string S = this.Text;
      S = S.Trim();
      Main.bezSet(ref label, S, country);
      if (S == "" && label != "") {
        string yesno = Main.getMsg("ATH_DIM_309", "Text komplett entfernen");
        DialogResult dlgResult = MessageBox.Show(yesno, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (dlgResult == DialogResult.Yes)
          label = "";
        else
          Main.bezSet(ref label, S, country);
      }
      this.Text = Main.bezGet(label, country);
    }
  }
}
