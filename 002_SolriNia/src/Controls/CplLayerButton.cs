using System.Windows.Forms;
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
	public class CplLayerButton : Button
	{
		/// <summary>On the object's data open in <paramref name="objFP"/>.</summary>
		public bool openDlg(string objType, DtaFilePointer objFP)
		{
			DataItem data = objFP.get(null);
			if (!openDlg(objType, ref data)) return false;
			objFP.set(null, data);
			return true;
		}

		/// <summary>On <paramref name="data"/>, which gets the result (new data where it is null).</summary>
		public bool openDlg(string objType, ref DataItem data)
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

		/// <summary>With no object: on the type's settings, which then go into the object presets.</summary>
		public bool openDlg(string objType)
		{
			AttributeMgr mgr = new AttributeMgr(objType);
			DataItem d = mgr.gen_from_cfg(true);
			if (!openDlg(objType, ref d)) return false;
			mgr.gen_to_cfg(d, true);
			Main.objPresetSync(mgr.gen_from_cfg(false), Main.cfgGet("*ATH_OBJ_PROP*"));
			return true;
		}
	}
}
