// Replacement of the core library's message catalog: entries ("KEY" . "text") of a plain text file
// (DataText form) named by the environment variable CPL_MSG, else cpl.msg beside this assembly.
// A key may carry a suffix after a backslash ("ATH_HLBZ_022\\ <"): the suffix follows the text.
namespace Cpl_Net
{
	public static partial class Main
	{
		static DataItem _msg;

		/// <summary>The catalog's text for <paramref name="key"/> (and its suffix), else <paramref name="defaultText"/>.</summary>
		public static string getMsg(string key, string defaultText)
		{
			if (_msg == null) _msg = DataText.ReadFile(FileBeside("CPL_MSG", "cpl.msg"));
			string text = null;
			int i = key == null ? -1 : key.IndexOf('\\');
			return key != null && _msg.get(new object[] { i < 0 ? key : key.Substring(0, i) }, ref text) ? text + (i < 0 ? "" : key.Substring(i + 1)) : defaultText;
		}

		/// <summary>The catalog's text for <paramref name="key"/>, else <paramref name="defaultText"/>; the catalog holds the texts of one country, which <paramref name="country"/> does not change.</summary>
		public static string getMsg(string key, string defaultText, string country) { return getMsg(key, defaultText); }
	}
}
