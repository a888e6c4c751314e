using System.Windows.Forms;
using Cpl_Net;
using LanlaVo;

namespace SolriNia.Controls
{
	/// <summary>
	/// The button that opens the hatch settings of an object type (MfcDlg.Hatch) and merges the
	/// chosen settings (*ATH_OBJ_HATCH* GEN) into the object's generic data. openDlg answers true
	/// where the dialog was confirmed.
	/// </summary>
	public class CplHatchButton : Button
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
			if (MfcDlg.Hatch(new AthDlgEnv { typ = objType, pCplEditData = data }) != 1) return false;
			if (data == null) data = new DataItem();
			data.mergeFrom(Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", "GEN" }), true);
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
