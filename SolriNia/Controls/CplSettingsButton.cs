using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	/// <summary>
	/// A button that opens settings of an object type in a dialog of the CAD side and takes the
	/// chosen settings into the object's generic data (openDlg on a ref DataItem, which each button
	/// writes); openDlg answers true where the dialog was confirmed.
	/// </summary>
	public abstract class CplSettingsButton : Button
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
		public abstract bool openDlg(string objType, ref DataItem data);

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
