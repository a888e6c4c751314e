namespace SolriNia.Basics
{
	/// <summary>The result codes in m_ret that callers compare: NONE (0, as Cancel leaves it), OK (1, as OK sets it) and CANCEL (2, a third answer of a dialog that has one).</summary>
	public enum DIALOG_RESULT { NONE = 0, OK = 1, CANCEL = 2 }

	/// <summary>Result codes in m_ret: eOk is what the OK button sets; eOkInit, put in before ShowDialog, is what stays where the window is closed without a button.</summary>
	public static class eDialogStatus
	{
		public const int eOk = (int)CplForm.eRet.ok;
		public const int eOkInit = -1;
	}
}
