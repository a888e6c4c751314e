// Members of other areas of the core library's replacement that the files of the exp branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System.IO;
using System.Windows.Forms;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: names and files
		/// <summary>
		/// A folder dialog titled <paramref name="title"/>, starting at <paramref name="path"/>; where a
		/// folder is chosen, path becomes it with a closing separator (as DWGPREFIX) and the answer is true.
		/// </summary>
		public static bool dlFolder(ref string path, string title)
		{
			using (var d = new FolderBrowserDialog { Description = title, SelectedPath = path ?? "" })
			{
				if (d.ShowDialog() != DialogResult.OK) return false;
				path = d.SelectedPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				return true;
			}
		}
	}
}
