// Replacement of the core library's files and names: values of the registry, data files (DataText
// form) read and written, files found by a pattern or beside the active drawing, names cleaned of
// the characters that keys and file names cannot hold, and the file and folder dialogs.
using System;
using System.IO;
using System.Windows.Forms;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The value <paramref name="key"/> of the application <paramref name="app"/> in the registry (HKEY_CURRENT_USER\Software\app); empty where unset.</summary>
		public static string regRead(string app, string key)
		{
			return Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\" + app, key, "") as string ?? "";
		}

		/// <summary>The data of the file <paramref name="file"/> (DataText form), merged into <paramref name="into"/> where given; null where there is no such file.</summary>
		public static DataItem d_bread(DataItem into, string file)
		{
			if (!File.Exists(file)) return null;
			DataItem d = DataText.ReadFile(file);
			if (into == null) return d;
			into.mergeFrom(d, true);
			return into;
		}

		/// <summary>Writes <paramref name="data"/> (at <paramref name="key"/> where given) to the file <paramref name="file"/> (DataText form); false where there is nothing to write.</summary>
		public static bool d_bwrite(object key, string file, DataItem data)
		{
			DataItem d = key == null ? data : data?.get(key);
			if (d == null || string.IsNullOrEmpty(file)) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}

		/// <summary>
		/// Reads into <paramref name="files"/> the files that match <paramref name="pattern"/> (a folder
		/// and a name with * and ?), sorted; with <paramref name="flags"/> bit 1 as full paths, else as
		/// the pattern's folder names them. False where none matches.
		/// </summary>
		public static bool fileDir(ref string[] files, string pattern, int flags)
		{
			string dir = Path.GetDirectoryName(pattern), look = dir.Length > 0 ? dir : ".";
			if (!Directory.Exists(look)) return false;
			string[] f = Directory.GetFiles(look, Path.GetFileName(pattern));
			Array.Sort(f, StringComparer.Ordinal);
			for (int i = 0; i < f.Length; i++) f[i] = (flags & 1) != 0 ? Path.GetFullPath(f[i]) : Path.Combine(dir, Path.GetFileName(f[i]));
			if (f.Length == 0) return false;
			files = f;
			return true;
		}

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

		/// <summary>The name <paramref name="s"/> without blanks at its ends and without the characters that keys and file names cannot hold.</summary>
		public static string strName(string s)
		{
			foreach (char c in "<>/\\\":;?*|,=`") s = s.Replace(c.ToString(), "");
			return s.Trim();
		}

		/// <summary>Whether the file <paramref name="file"/> exists, as given or in the active drawing's folder; <paramref name="path"/> gets its full path.</summary>
		public static bool cpl_file_find(string file, ref string path)
		{
			foreach (string f in new[] { file, Path.Combine((string)acadGetVar("DWGPREFIX"), file) })
				if (File.Exists(f)) { path = Path.GetFullPath(f); return true; }
			return false;
		}

		/// <summary>
		/// A file dialog titled <paramref name="title"/> for the extensions <paramref name="ext"/>
		/// ("olb;olbx"), starting at <paramref name="path"/> (a folder or file); a save dialog where
		/// <paramref name="flags"/> has bit 1. Answers the chosen file, or nothing.
		/// </summary>
		public static string[] dlFileSelect(string title, string ext, string path, int flags)
		{
			string filter = "*." + ext.Replace(";", ";*.");
			using (FileDialog d = (flags & 1) != 0 ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				d.Title = title;
				d.Filter = filter + "|" + filter;
				if (path.Length > 0) d.InitialDirectory = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
				if (!Directory.Exists(path)) d.FileName = Path.GetFileName(path);
				return d.ShowDialog() == DialogResult.OK ? new[] { d.FileName } : new string[0];
			}
		}
	}
}
