// Replacement of the core library's dialog helpers (Cpl_Net.Dlg), as the plug-in calls them.
namespace Cpl_Net
{
	public static partial class Dlg
	{
		/// <summary>The countries that labels hold a text for: code, e.g. "49", and name; from the configuration's "*COUNTRYS*".</summary>
		public static DataItem countrys() { return Main.cfgGet("*COUNTRYS*"); }
	}
}
