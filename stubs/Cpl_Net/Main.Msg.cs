// Replacement of the core library's message catalog: entries ("KEY" . "text") of a plain text file
// (DataText form) named by the environment variable CPL_MSG, else cpl.msg beside this assembly.
namespace Cpl_Net
{
	public static partial class Main
	{
		static DataItem _msg;

		/// <summary>The catalog's text for <paramref name="key"/>, else <paramref name="defaultText"/>.</summary>
		public static string getMsg(string key, string defaultText)
		{
			if (_msg == null) _msg = DataText.ReadFile(FileBeside("CPL_MSG", "cpl.msg"));
			string text = null;
			return key != null && _msg.get(new object[] { key }, ref text) ? text : defaultText;
		}
	}
}
