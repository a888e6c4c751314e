// Replacement of the core library's helpers that the controls of SolriNia.Controls call beyond the
// other areas: the keys of an object's record directories, finding a file, and the plain forms of
// DataItem, DtaFilePointer and Ename that they use.
using System.IO;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The keys of the record directory at <paramref name="key"/> of the object open in <paramref name="fp"/>; false where there is none.</summary>
		public static bool xrDir<T>(DtaFilePointer fp, DataKey key, ref T[] keys) { return fp != null && fp.dir(key, ref keys); }

		/// <summary>
		/// Finds a file by its name: as given (absolute, or from the working folder), else beside the
		/// active drawing, else beside this library (the configuration's folder). Sets
		/// <paramref name="path"/> to its full path, "" where it is not found.
		/// </summary>
		public static bool cpl_file_find(string name, ref string path)
		{
			string found = "";
			if (!string.IsNullOrEmpty(name))
			{
				var doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
				foreach (string dir in new[] { "", doc == null ? null : Path.GetDirectoryName(doc.Name), Path.GetDirectoryName(typeof(Main).Assembly.Location) })
					if (dir != null && File.Exists(Path.Combine(dir, name))) { found = Path.GetFullPath(Path.Combine(dir, name)); break; }
			}
			path = found;
			return found.Length > 0;
		}
	}

	public partial class DataItem
	{
		/// <summary>The keys of the directory at <paramref name="path"/>; false where there is none.</summary>
		public bool getKeyList<T>(ref T[] keys, object path)
		{
			var node = get(path);
			return node != null && node.getKeyList(ref keys);
		}
	}

	public partial class DtaFilePointer
	{
		/// <summary>A pointer on empty data in memory (reads find nothing).</summary>
		public DtaFilePointer() : this(new DataItem(), kReadWrite) { }
	}

	public partial class Ename
	{
		/// <summary>True for null, for what is no entity name, and for the empty entity name.</summary>
		public static bool isNullOrEmpty(object e) { return !(e is Ename n) || n.isNullOrEmpty(); }
	}
}
