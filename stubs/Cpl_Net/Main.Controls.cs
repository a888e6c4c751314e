// Replacement of the core library's helpers that the controls of SolriNia.Controls call beyond the
// other areas: the keys of an object's record directories, and the plain forms of DataItem and Ename
// that they use.

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The keys of the record directory at <paramref name="key"/> of the object open in <paramref name="fp"/>; false where there is none.</summary>
		public static bool xrDir<T>(DtaFilePointer fp, DataKey key, ref T[] keys) { return fp != null && fp.dir(key, ref keys); }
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

	public partial class Ename
	{
		/// <summary>True for null, for what is no entity name, and for the empty entity name.</summary>
		public static bool isNullOrEmpty(object e) { return !(e is Ename n) || n.isNullOrEmpty(); }
	}
}
