// Members of other areas of the core library's replacement that the files of the cplath branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
namespace Cpl_Net
{
	// area: object library
	public static partial class Main
	{
		/// <summary>
		/// Whether <paramref name="xref"/> names an object of the catalog's <paramref name="type"/>: a
		/// reference to it, or its name, which is then replaced by its reference.
		/// </summary>
		public static bool ateRefSearch(ref DataItem xref, string type)
		{
			string s = xref?.Value as string, r = null;
			string[] path = null;
			if (ateRefp(s)) return atePath(s, ref path) && cfgGet(path) != null;
			if (s == null || (r = FindRef(cfgGet("*ATE*"), new string[0], strLib(type, strLibName(s)), type)) == null) return false;
			xref = new DataItem();
			xref.set(null, r);
			return true;
		}

		/// <summary>The reference of the object keyed <paramref name="key"/> in the folder <paramref name="dir"/> at <paramref name="path"/> or below it; null where there is none.</summary>
		static string FindRef(DataItem dir, string[] path, string key, string type)
		{
			if (dir == null) return null;
			foreach (var e in dir.Entries)
			{
				if (!(e.Key is string k) || !e.Value.isDir()) continue;
				string[] p = new string[path.Length + 1];
				path.CopyTo(p, 0);
				p[path.Length] = k;
				if (k == key) return ateRef(type, p);
				if (k.StartsWith("FOLDER:") && (k = FindRef(e.Value, p, key, type)) != null) return k;
			}
			return null;
		}
	}
}
