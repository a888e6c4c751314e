// Replacement of the core library's access to the drawing's named objects: dictionaries by key
// path below the named object dictionary, e.g. {"CPL_OBJ", "FOLDER:Profiles"} (see Drawing.Dict.cs).
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The keys of the dictionary at <paramref name="path"/> (null: the named object dictionary); empty where there is none.</summary>
		public static string[] dictDir(params string[] path)
		{
			var d = Drawing.Current;
			Ename dict = path == null || path.Length == 0 ? null : d.Find(path);
			if (path != null && path.Length > 0 && dict == null) return new string[0];
			return d.Items(dict).ConvertAll(e => e.Key).ToArray();
		}

		/// <summary>The object at the key path <paramref name="path"/>, or null.</summary>
		public static Ename dictObj(params string[] path) { return Drawing.Current.Find(path); }

		/// <summary>The objects of the dictionary at <paramref name="path"/>; empty where there is none.</summary>
		public static Ename[] objDictDir(params string[] path)
		{
			Ename dict = dictObj(path);
			return dict == null ? new Ename[0] : objDictDir(dict);
		}

		/// <summary>The objects of the dictionary <paramref name="dict"/>.</summary>
		public static Ename[] objDictDir(Ename dict)
		{
			return Drawing.Current.Items(dict).ConvertAll(e => e.Value).ToArray();
		}

		/// <summary>The key under which <paramref name="obj"/> is held, "BAR:R60" (with <paramref name="full"/> false: "R60"); "" where no dictionary holds it.</summary>
		public static string objDictName(Ename obj, bool full = true)
		{
			if (!Drawing.Current.Owner(obj, out Ename dict, out string key)) return "";
			return full ? key : strLibName(key);
		}

		/// <summary>
		/// The dictionary path of <paramref name="obj"/>: "NOD" (the named object dictionary), then
		/// the keys of the dictionaries down to the one holding it, and its own key where it is a
		/// dictionary itself. False where no dictionary holds it.
		/// </summary>
		public static bool objDictPath(Ename obj, ref string[] path)
		{
			var d = Drawing.Current;
			var l = new List<string>();
			string entity = "";
			Ename cur = obj;
			if (!(d.Data(obj)?.get("ENTITY", ref entity) == true && entity == "DICTIONARY") && !d.Owner(obj, out cur, out string k)) return false;
			while (cur != null && d.Owner(cur, out Ename owner, out string key))
			{
				l.Insert(0, key);
				cur = owner;
			}
			l.Insert(0, "NOD");
			path = l.ToArray();
			return true;
		}

		/// <summary>Gives the object under <paramref name="oldKey"/> in the dictionary <paramref name="dict"/> the key <paramref name="newKey"/>; false where the old key is missing or the new one taken.</summary>
		public static bool dictRename(Ename dict, string oldKey, string newKey)
		{
			return dict != null && Drawing.Current.Rename(dict, oldKey, newKey);
		}

		/// <summary>
		/// Reads into <paramref name="e"/> the record at the key path <paramref name="path"/> below the
		/// named object dictionary; where it is missing and <paramref name="create"/>, it is made (with
		/// the dictionaries on the way). False where there is none.
		/// </summary>
		public static bool dictXRec(ref Ename e, string[] path, bool create)
		{
			Ename r = Drawing.Current.Find(path, create);
			if (r == null) return false;
			e = r;
			return true;
		}
	}
}
