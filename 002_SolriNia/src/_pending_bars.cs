// PENDING (branch bars): minimal local versions of what other branches bring in (cpl.7: barparm),
// only what the bar dialogs touch, so that they compile and run here. Dropped at merge.
namespace SolriNia
{
	public partial class cpl
	{
		public static string str_path_display(string path) { return path.Replace("\\", "\\ ").Replace("/", "/ "); }
	}
}
