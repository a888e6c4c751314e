/*
 * setTxt shows the library name of the OBJ item stored at the pointer's root, or empty text if
 * none is stored; a null pointer leaves the text unchanged.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls {
  public partial class CplNameLabel : System.Windows.Forms.Label {
    public CplNameLabel() {
      InitializeComponent();
    }
    public void setTxt(DtaFilePointer obj) {
      if (obj == null) return;
      string txt = "";
      Ename e0 = new Ename();
      if (obj.get(new object[] { "", "OBJ" }, ref e0)) {
        string dictName = Main.objDictName(e0, false);
        txt = Main.strLibName(dictName);
      }
      this.Text = txt;
    }
  }
}
