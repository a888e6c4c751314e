// PENDING (branch elev2): minimal local versions of classes that other branches bring in (the dialogs: their
// own branches), only what the elevation dialogs touch. Dropped at merge.
using System;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public class LogiOfferRestoreDlg
	{
		public static string ath_logi_object_txt(Ename e)
		{
			DtaFilePointer kn = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, e, null);
			string job = "", offer = "", objs = "";
			kn.lobjGet("JOB", ref job); kn.lobjGet("OFFER", ref offer); kn.lobjGet("OBJECT", ref objs);
			return job + "\t" + offer + "\t" + objs;
		}
	}
}
