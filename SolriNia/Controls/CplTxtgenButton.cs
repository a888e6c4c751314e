using System;
using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Controls {
  public partial class CplTxtgenButton : System.Windows.Forms.Button {

    public CplTxtgenButton() {
      InitializeComponent();
    }
    /// <summary>
    /// Works on the root data of objFP; when it has none, the generated settings are stored
    /// unchanged.
    /// </summary>
    public bool openDlg(string objType, DtaFilePointer objFP) {
      AthDlgEnv env = new AthDlgEnv();
      env.typ = objType;
      int b = MfcDlg.Label(env, objFP.get(null));
      if (b == 1) {
        DataItem target = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
        DataItem tmp = objFP.get(null);
        if (tmp != null) {
          tmp.mergeFrom(target, true);
          objFP.set(null, tmp);
        } else
          objFP.set(null, target);
      }
      return b == 1;
    }
    /// <summary>
    /// data is updated in place, or replaced when it is null.
    /// </summary>
    public bool openDlg(string objType, ref DataItem data) {
      AthDlgEnv env = new AthDlgEnv();
      env.typ = objType;
      int b = MfcDlg.Label(env, data);
      if (b == 1) {
        DataItem target = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
        if (data != null)
          data.mergeFrom(target, true);
        else
          data = target;
      }
      return b == 1;
    }
    /// <summary>
    /// Starts from the settings held in the configuration for objType, writes the merged result
    /// back, and syncs the presets with *ATH_OBJ_PROP*.
    /// </summary>
    public bool openDlg(string objType) {
      AttributeMgr mgr = new AttributeMgr(objType);
      DataItem d = mgr.gen_from_cfg(true);
      AthDlgEnv env = new AthDlgEnv();
      env.typ = objType;
      int b = MfcDlg.Label(env, d);
      if (b == 1) {
        DataItem target = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
        d.mergeFrom(target, true);

        mgr.gen_to_cfg(d, true);
        Main.objPresetSync(mgr.gen_from_cfg(false), Main.cfgGet("*ATH_OBJ_PROP*"));
      }
      return b == 1;
    }
    /// <summary>
    /// Cleared on the first hover, so the tooltip text is fetched only once.
    /// </summary>
    private bool isInit = true;
    private void CplTxtgenButton_MouseHover(object sender, EventArgs e) {
      if (isInit) {
        isInit = false;
        toolTip1.SetToolTip((Control)this, Main.getMsg("ATH_MFC_MAT_011", "Beschriftung"));
      }
    }
  }
}
