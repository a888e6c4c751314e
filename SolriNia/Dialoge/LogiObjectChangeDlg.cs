using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	/// <summary>Asks what becomes of the insertion prefix of an offer whose offer or job number was changed.</summary>
	public static class LogiObjectChangeDlg
	{
		/// <summary>The answer: OK renames the prefix, CANCEL makes the new one as a copy of it, NONE changes nothing.</summary>
		public static int ath_logi_object_change()
		{
			DialogResult r = MessageBox.Show(Main.getMsg("ATH_LOGI_158", "Einfügepräfix umbenennen (Ja) oder als Kopie anlegen (Nein)?"), Main.getMsg("ATH_LOGI_141", "Projekt"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			return (int)(r == DialogResult.Yes ? DIALOG_RESULT.OK : r == DialogResult.No ? DIALOG_RESULT.CANCEL : DIALOG_RESULT.NONE);
		}
	}
}
