using Cpl_Net;
using LanlaVo;

namespace SolriNia.Controls
{
	/// <summary>
	/// The button that opens the hatch settings of an object type (MfcDlg.Hatch) and merges the
	/// chosen settings (*ATH_OBJ_HATCH* GEN) into the object's generic data. openDlg answers true
	/// where the dialog was confirmed.
	/// </summary>
	public class CplHatchButton : CplSettingsButton
	{
		public override bool openDlg(string objType, ref DataItem data)
		{
			if (MfcDlg.Hatch(new AthDlgEnv { typ = objType, pCplEditData = data }) != 1) return false;
			if (data == null) data = new DataItem();
			data.mergeFrom(Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", "GEN" }), true);
			return true;
		}
	}
}
