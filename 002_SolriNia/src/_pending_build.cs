// PENDING (branch build): minimal local versions of classes that other branches write, only what the
// building dialogs touch, so that they compile here. Dropped at merge.
using System;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public class LogiElemOfferDlg
	{
		public static string ath_logi_object_libname(string offer, string order) { return (Main.strName(offer) + " " + Main.strName(order)).Trim(); }
	}

	public class LogiElemDlg
	{
		public static CplMap_Unsorted<int, String> ath_logi_object_positions(DtaFilePointer fp_obj)
		{
			var map = new CplMap_Unsorted<int, String>();
			object[] keys = new object[0];
			if (fp_obj != null) fp_obj.dir("ELEVATION", ref keys);
			foreach (object k in keys)
			{
				string pos = "";
				if (k is int i && fp_obj.lobjGet(new object[] { "ELEVATION", i, "NAME" }, ref pos)) map.Add(i, pos);
			}
			return map;
		}
	}
}
