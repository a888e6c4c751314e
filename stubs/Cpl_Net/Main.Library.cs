// Replacement of the core library's object library. A library of one object type (BAR, BGR, …) is
// loaded into the configuration under ("*OBJ_LIB*" TYPE "LIB"), the catalog under "*ATE*"; both are
// trees of folders and objects keyed "TYPE:NAME" ("FOLDER:Profiles", "BAR:R60"), each with a header
// entry "" (TYPE, NAME, LABEL, CREATE, CHANGE) beside its data. A library file holds such a tree in
// the plain DataText form, with the file's own header "" (TYPE "LIBRARY", FORMAT, CREATE, CHANGE):
//   ("" ("TYPE" . "LIBRARY") ("FORMAT" . "2014"))
//   ("FOLDER:Profiles" ("" ("TYPE" . "FOLDER") ("LABEL" . "49\\Profile"))
//     ("BAR:R60" ("" ("TYPE" . "BAR") ("NAME" . "R60")) ("BT" …)))
// The current library file of a type is the configuration's ("*OBJ_LIB*" TYPE "LBR"). An object is
// referred to by a string: "LIB:TYPE:Folder\…\Name" in the loaded library, "ATE:TYPE:Folder\…\Name"
// in the catalog. In the drawing, library objects sit in the dictionary tree "CPL_OBJ" (same keys);
// a library object lists the inserts that show it in its REFS.
using System;
using System.Collections.Generic;
using System.IO;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The key of an object of <paramref name="type"/> named <paramref name="name"/>, e.g. "BAR:R60".</summary>
		public static string strLib(string type, string name) { return type + ":" + name; }

		/// <summary>The name part of a key ("BAR:R60" gives "R60"); a key without type is its own name.</summary>
		public static string strLibName(string key) { int i = key.IndexOf(':'); return i < 0 ? key : key.Substring(i + 1); }

		/// <summary>The type part of a key ("BAR:R60" gives "BAR"); null for a key without type.</summary>
		public static string strLibType(string key) { int i = key.IndexOf(':'); return i < 0 ? null : key.Substring(0, i); }

		static string Ref(string root, string type, string[] path)
		{
			if (path == null || path.Length == 0) return "";
			return root + ":" + type + ":" + string.Join("\\", Array.ConvertAll(path, strLibName));
		}

		/// <summary>The reference of the library object (or folder) of <paramref name="type"/> at the folder path <paramref name="path"/> (names or keys); "" for an empty path.</summary>
		public static string libRef(string type, string[] path) { return Ref("LIB", type, path); }

		/// <summary>The reference of the catalog object (or folder) of <paramref name="type"/> at <paramref name="path"/>; "" for an empty path.</summary>
		public static string ateRef(string type, string[] path) { return Ref("ATE", type, path); }

		public static bool libRefp(string s) { return s != null && s.StartsWith("LIB:"); }
		public static bool ateRefp(string s) { return s != null && s.StartsWith("ATE:"); }

		/// <summary>Whether <paramref name="s"/> refers to a library or catalog object (not a plain name).</summary>
		public static bool lobjRefp(string s) { return libRefp(s) || ateRefp(s); }

		/// <summary>Whether <paramref name="e"/> is a library object of the drawing (its data has a header with a TYPE).</summary>
		public static bool lobjRefp(Ename e)
		{
			var d = Drawing.Current.Data(e);
			return d != null && d.get(new object[] { "", "TYPE" }) != null;
		}

		static bool RefPath(string r, string root, ref string[] path, bool obj)
		{
			string[] p = r == null ? new string[0] : r.Split(new[] { ':' }, 3);
			if (p.Length < 3 || p[0] != root) return false;
			var l = new List<string>(root == "LIB" ? new[] { "*OBJ_LIB*", p[1], "LIB" } : new[] { "*ATE*" });
			string[] names = p[2].Split('\\');
			for (int i = 0; i < names.Length; i++)
				l.Add(strLib(obj && i == names.Length - 1 ? p[1] : "FOLDER", names[i]));
			path = l.ToArray();
			return true;
		}

		/// <summary>
		/// The configuration path of the library object <paramref name="r"/> refers to:
		/// "*OBJ_LIB*", TYPE, "LIB", the folder keys, and the object's key (with <paramref name="obj"/>
		/// false the last name is a folder too). False where <paramref name="r"/> is no library reference.
		/// </summary>
		public static bool libPath(string r, ref string[] path, bool obj = true)
		{
			return RefPath(r, "LIB", ref path, obj);
		}

		/// <summary>The configuration path of the catalog object <paramref name="r"/> refers to: "*ATE*", the folder keys and the object's key.</summary>
		public static bool atePath(string r, ref string[] path, bool obj = true)
		{
			return RefPath(r, "ATE", ref path, obj);
		}

		/// <summary>A folder path for display: the names of the keys joined by '\', e.g. "Profiles\R60".</summary>
		public static string libFolderPath(params string[] path)
		{
			return path == null ? "" : string.Join("\\", Array.ConvertAll(path, strLibName));
		}

		/// <summary>The object types of the library and catalog with their titles, from the configuration's "*ATE_TYPES*".</summary>
		public static DataItem atetypes() { return cfgGet("*ATE_TYPES*"); }

		/// <summary>The dictionary of the drawing that holds the objects of <paramref name="type"/> outside the library tree, e.g. "ATH_BAR".</summary>
		public static string objDict(string type) { return "ATH_" + type; }

		/// <summary>The keys of the library object's data at <paramref name="key"/>; empty where there are none.</summary>
		public static object[] lobjDir(DtaFilePointer obj, DataKey key)
		{
			object[] keys = new object[0];
			if (obj != null) obj.lobjDir(key, ref keys);
			return keys;
		}

		/// <summary>The label of a library object (an entity, a reference or its data): its NAME, followed by its LABEL's text for <paramref name="country"/> where it has one.</summary>
		public static string lobjLabel(object obj, string country)
		{
			var fp = DtaFilePointer.lobjOpen(obj);
			if (fp == null) return "";
			string name = "", label = "";
			fp.get(new object[] { "", "NAME" }, ref name);
			fp.get(new object[] { "", "LABEL" }, ref label);
			label = bezGet(label, country ?? "-1");
			return label.Length > 0 ? (name + " " + label).Trim() : name;
		}

		/// <summary>Prepares an object's data read from a library file: its header gets the NAME held by <paramref name="name"/> (a key or a name) and, where missing, the TYPE <paramref name="type"/>.</summary>
		public static bool libImportData(string type, DataItem name, DataItem data)
		{
			string n = "";
			if (data == null || name == null || !name.get(null, ref n)) return false;
			data.set(new object[] { "", "NAME" }, strLibName(n));
			if (data.get(new object[] { "", "TYPE" }) == null) data.set(new object[] { "", "TYPE" }, type);
			return true;
		}

		/// <summary>Reads the library file <paramref name="file"/> (DataText form) into the configuration at <paramref name="key"/>; false where there is no such file.</summary>
		public static bool cfgBread(string file, string key)
		{
			if (!File.Exists(file)) return false;
			return Cfg.set(key, DataText.ReadFile(file));
		}

		/// <summary>Writes the configuration's tree at <paramref name="key"/> to the file <paramref name="file"/> (DataText form).</summary>
		public static bool cfgBwrite(string file, string key)
		{
			var d = Cfg.get(key);
			if (d == null) return false;
			File.WriteAllText(file, DataText.Write(d));
			return true;
		}

		/// <summary>The unit of a library object's data: its header's UNIT, a unit's name such as "MM"; false, and unit unchanged, where it has none.</summary>
		public static bool lobjUnit(DataItem obj, ref lUnit unit)
		{
			string u = null;
			lUnit l;
			if (obj == null || !obj.get(new object[] { "", "UNIT" }, ref u) || !Enum.TryParse(u, out l)) return false;
			unit = l;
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

		/// <summary>The product and system that the library object open in <paramref name="obj"/> belongs to (its header's PROD and SYS) as a folder path, e.g. "R60\Fenster".</summary>
		public static string lobjProdSys(DtaFilePointer obj)
		{
			string prod = "", sys = "";
			if (obj == null) return "";
			obj.get(new object[] { "", "PROD" }, ref prod);
			obj.get(new object[] { "", "SYS" }, ref sys);
			return libFolderPath(Array.FindAll(new[] { prod, sys }, s => s.Length > 0));
		}

		/// <summary>Notes that the insert <paramref name="ins"/> shows the library object <paramref name="obj"/>: the object's REFS list gains it.</summary>
		public static bool lobjMapRef(Ename ins, Ename obj) { return MapRefs(ins, obj, true); }

		/// <summary>Takes the insert <paramref name="ins"/> off the REFS list of the library object <paramref name="obj"/>.</summary>
		public static bool lobjMapUnref(Ename ins, Ename obj) { return MapRefs(ins, obj, false); }

		static bool MapRefs(Ename ins, Ename obj, bool add)
		{
			DataItem d = Drawing.Current.Data(obj);
			if (d == null || ins == null) return false;
			Ename[] refs = new Ename[0];
			d.get("REFS", ref refs);
			var l = new List<Ename>(refs);
			l.RemoveAll(ins.Equals);
			if (add) l.Add(ins);
			return d.set("REFS", l.ToArray());
		}

		/// <summary>The library objects of <paramref name="type"/> that the drawing holds (its dictionary objDict(type), e.g. ATH_RASTER).</summary>
		public static List<Ename> libDwgObjects(string type)
		{
			return new List<Ename>(objDictDir(objDict(type)));
		}
	}
}
