// Members of other areas of the core library's replacement that the files of the cplath branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
// Object library as held here: the drawing's dictionaries are entities of TYPE DICTIONARY whose
// ENTRIES name entities; the named object dictionary, which holds the others, is the entity of handle
// 12 (C), as in the CAD system's drawings. A library object's data has the header "" with its TYPE.
// A key of the library tree is "TYPE:NAME"; a catalog object is referred to as "ATE:TYPE:Folder\…\Name",
// its data being the configuration's ("*ATE*" "FOLDER:Folder" … "TYPE:Name").
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	// area: data (DtaFilePointer)
	public partial class DtaFilePointer
	{
		/// <summary>An empty pointer: it reads nothing and writes nothing.</summary>
		public DtaFilePointer() : this(new DataItem(), kRead) { }

		// area: object library
		/// <summary>Opens a library object: an entity, a catalog reference, a DataItem holding one, or the object's data itself; null where there is none.</summary>
		public static DtaFilePointer lobjOpen(object target)
		{
			if (target is DataItem d && !d.isDir()) target = d.Value;
			string[] path = null;
			if (target is string s) target = Main.atePath(s, ref path) ? Main.cfgGet(path) : null;
			DataItem data = target is Ename e ? Drawing.Current.Data(e) : target as DataItem;
			return data == null ? null : new DtaFilePointer(data, kReadWrite);
		}
	}

	// area: object library
	public static partial class Main
	{
		/// <summary>The entity at the key path <paramref name="path"/> below the named object dictionary; null where there is none.</summary>
		public static Ename dictObj(params string[] path)
		{
			Ename e = new Ename(12);
			foreach (string k in path)
			{
				Ename next = null;
				DataItem entries = Drawing.Current.Data(e)?.get("ENTRIES");
				if (entries == null || !entries.get(new object[] { k }, ref next)) return null;
				e = next;
			}
			return e;
		}

		/// <summary>The keys of the dictionary at <paramref name="path"/>; empty where there is none.</summary>
		public static string[] dictDir(params string[] path)
		{
			string[] keys = new string[0];
			Drawing.Current.Data(dictObj(path))?.get("ENTRIES")?.getKeyList(ref keys);
			return keys;
		}

		/// <summary>The objects of the dictionary at <paramref name="path"/>; empty where there is none.</summary>
		public static Ename[] objDictDir(params string[] path) { return objDictDir(dictObj(path)); }

		/// <summary>The objects of the dictionary <paramref name="dict"/>.</summary>
		public static Ename[] objDictDir(Ename dict)
		{
			var objs = new List<Ename>();
			DataItem entries = Drawing.Current.Data(dict)?.get("ENTRIES");
			if (entries != null)
				foreach (var e in entries.Entries)
					if (e.Value.Value is Ename o) objs.Add(o);
			return objs.ToArray();
		}

		/// <summary>The dictionary of the drawing that holds the objects of <paramref name="type"/> outside the library tree, e.g. "ATH_BAR".</summary>
		public static string objDict(string type) { return "ATH_" + type; }

		/// <summary>Whether entity <paramref name="e"/> is a library object (its data has the header "" with a TYPE).</summary>
		public static bool lobjRefp(Ename e) { return Drawing.Current.Data(e)?.get(new object[] { "", "TYPE" }) != null; }

		/// <summary>Whether <paramref name="s"/> refers to a library or catalog object (not a plain name).</summary>
		public static bool lobjRefp(string s) { return libRefp(s) || ateRefp(s); }

		public static bool libRefp(string s) { return s != null && s.StartsWith("LIB:"); }
		public static bool ateRefp(string s) { return s != null && s.StartsWith("ATE:"); }

		/// <summary>The key of an object of <paramref name="type"/> named <paramref name="name"/>, e.g. "BAR:R60".</summary>
		public static string strLib(string type, string name) { return type + ":" + name; }

		/// <summary>The name part of a key ("BAR:R60" gives "R60"); a key without type is its own name.</summary>
		public static string strLibName(string key) { return key.Substring(key.IndexOf(':') + 1); }

		/// <summary>The reference of the catalog object (or folder) of <paramref name="type"/> at <paramref name="path"/> (names or keys); "" for an empty path.</summary>
		public static string ateRef(string type, string[] path)
		{
			return path == null || path.Length == 0 ? "" : "ATE:" + type + ":" + string.Join("\\", Array.ConvertAll(path, strLibName));
		}

		/// <summary>
		/// The configuration path of the catalog object <paramref name="r"/> refers to: "*ATE*", the
		/// folder keys and the object's key (with <paramref name="obj"/> false the last name is a
		/// folder too). False where <paramref name="r"/> is no catalog reference.
		/// </summary>
		public static bool atePath(string r, ref string[] path, bool obj = true)
		{
			string[] p = ateRefp(r) ? r.Split(new[] { ':' }, 3) : new string[0];
			if (p.Length < 3) return false;
			string[] names = p[2].Split('\\');
			path = new string[names.Length + 1];
			path[0] = "*ATE*";
			for (int i = 0; i < names.Length; i++) path[i + 1] = strLib(obj && i == names.Length - 1 ? p[1] : "FOLDER", names[i]);
			return true;
		}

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

		/// <summary>The object types of the library and catalog with their titles, from the configuration's "*ATE_TYPES*".</summary>
		public static DataItem atetypes() { return cfgGet("*ATE_TYPES*"); }
	}
}
