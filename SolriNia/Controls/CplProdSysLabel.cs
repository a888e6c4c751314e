/*
 * For a tree-style library, setTxt shows the folder path built from the OBJ item's dictionary
 * path, and a path of two or fewer entries gives ""; otherwise it shows lobjProdSys. A null
 * pointer leaves the text unchanged.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls {
  public partial class CplProdSysLabel : System.Windows.Forms.Label {
    public CplProdSysLabel() {
      InitializeComponent();
    }
    public void setTxt(DtaFilePointer obj) {
      if (obj == null) return;
      string[] path = new string[0];
      Ename e0 = new Ename();
      if (obj.get(new object[] { "", "OBJ" }, ref e0))
        Main.objDictPath(e0, ref path);
      path = path.Length > 2 ? cpl.lst_cut(path, 2) : new string[0];
      this.Text = cpl.libDwgIsTree() ? path.Length > 0 ? Main.libFolderPath(path) : "" : Main.lobjProdSys(obj);
    }
  }
}
