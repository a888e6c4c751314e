using Cpl_Net;
using LanlaVo;

namespace SolriNia.Controls
{
	/// <summary>
	/// The button that opens the layer settings of an object type (MfcDlg.Layer) and takes the
	/// chosen layers into the object's generic data: IS_LAY (0 system, 1 material, else own layers)
	/// and the chosen layer set merged into LAYER. openDlg answers true where the dialog was
	/// confirmed.
	/// </summary>
	public class CplLayerButton : CplSettingsButton
	{
		public override bool openDlg(string objType, ref DataItem data)
		{
			if (MfcDlg.Layer(new AthDlgEnv { typ = objType, pCplEditData = data }) != 1) return false;
			int isLay = int.MaxValue;
			Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, ref isLay);
			DataItem lay = Main.cfgGet(new object[] { "*ATH_OBJ_LAY*", isLay == 0 ? "LAY_SYS" : isLay == 1 ? "LAY_MAT" : "LAY_OWN" });
			if (data == null) data = new DataItem();
			DataItem work = data.get("LAYER") ?? new DataItem();
			work.mergeFrom(lay, true);
			data.set("LAYER", work);
			data.set("IS_LAY", isLay);
			return true;
		}
	}
}
