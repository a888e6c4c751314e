// Replacement of the core library's AttributeMgr: the attributes of an object type (the settings that
// its dialog edits and the next object of that type is made with), kept in the configuration entry
// "*TYPE*", e.g. "*LOGI_ELEM*". Paths are a key, keys joined by '\' ("LABEL_BAR\ORDER"), or an
// object[] of keys. Attributes that are the object's data have their place in it in
// ("*ATH_OBJ_ATT*" (TYPE (ATTR ("PATH" . "DATA\\ATTR") ("DEFAULT" . value)))): keys joined by '\', a
// leading one for the object's header "".
using System.Collections.Generic;

namespace Cpl_Net
{
	public partial class AttributeMgr
	{
		readonly string _entry;

		public AttributeMgr(string type) { _entry = "*" + type + "*"; }

		object[] PathOf(object path)
		{
			var keys = path is string ? new DataKey(path).Path : DataItem.PathOf(path);
			var p = new object[keys.Length + 1];
			p[0] = _entry;
			keys.CopyTo(p, 1);
			return p;
		}

		/// <summary>Reads the attribute at <paramref name="path"/>; false, and value unchanged, where it is missing or of another kind.</summary>
		public bool att_get<T>(object path, ref T value) { return Main.cfgGet(PathOf(path), ref value); }

		/// <summary>The attribute at <paramref name="path"/>, or null.</summary>
		public DataItem att_get(object path) { return Main.cfgGet(PathOf(path)); }

		/// <summary>Sets the attribute at <paramref name="path"/>; null removes it.</summary>
		public bool att_set(object path, object value) { return Main.cfgSet(PathOf(path), value); }

		/// <summary>Removes the attribute at <paramref name="path"/>.</summary>
		public bool att_remove(object path) { return Main.cfgSet(PathOf(path), null); }

		/// <summary>
		/// The object's generic data made from the attributes: a copy of them, null where the type has
		/// none. The replacement keeps all attributes in one tree, so the flags, which name the parts
		/// to take, take them all.
		/// </summary>
		public DataItem gen_from_cfg(bool full, bool all = false)
		{
			var d = Main.cfgGet(_entry);
			return d == null ? null : new DataItem(d);
		}

		/// <summary>The attributes that are object data, each with its place in the object.</summary>
		Dictionary<string, object[]> ObjPaths()
		{
			var r = new Dictionary<string, object[]>();
			DataItem att = Main.cfgGet(new object[] { "*ATH_OBJ_ATT*", _entry.Trim('*') });
			string[] keys = new string[0];
			att?.getKeyList(ref keys);
			foreach (string k in keys)
			{
				string path = null;
				if (att.get(new object[] { k, "PATH" }, ref path)) r[k] = path.Split('\\');
			}
			return r;
		}

		/// <summary>Writes the attributes that are object data into the object at <paramref name="fp"/>; one that is not set is removed there.</summary>
		public bool att_to_obj(ref DtaFilePointer fp)
		{
			if (fp == null) return false;
			foreach (var p in ObjPaths()) fp.set(p.Value, att_get(p.Key));
			return true;
		}

		/// <summary>Takes the object data of the object at <paramref name="fp"/> into the attributes; what the object does not hold stays.</summary>
		public bool att_from_obj(ref DtaFilePointer fp)
		{
			if (fp == null) return false;
			foreach (var p in ObjPaths())
			{
				DataItem v = fp.get(p.Value);
				if (v != null) att_set(p.Key, v);
			}
			return true;
		}

		/// <summary>The object's generic data: the header "" of the object at <paramref name="fp"/> with the attributes that are object data, and its TYPE.</summary>
		public DataItem gen(DtaFilePointer fp)
		{
			DataItem g = fp?.get("") ?? new DataItem();
			foreach (var p in ObjPaths()) if (att_get(p.Key) != null) g.set(p.Key, att_get(p.Key));
			g.set("TYPE", _entry.Trim('*'));
			return g;
		}

		/// <summary>Sets each attribute that has a default back to the type's preset (*ATH_OBJ_PROP*), else to its default.</summary>
		public void reset()
		{
			string type = _entry.Trim('*');
			DataItem att = Main.cfgGet(new object[] { "*ATH_OBJ_ATT*", type }), preset = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", _entry });
			string[] keys = new string[0];
			att?.getKeyList(ref keys);
			foreach (string k in keys)
			{
				DataItem v = preset?.get(k) ?? att.get(new object[] { k, "DEFAULT" });
				if (v != null) att_set(k, v);
			}
		}

		/// <summary>The same as reset.</summary>
		public void att_reset() { reset(); }

		/// <summary>Writes the generic data <paramref name="gen"/> into the object's own data (its entry ""), keeping the entries that gen does not hold.</summary>
		public bool gen_to_obj(DataItem gen, DtaFilePointer fp)
		{
			if (fp == null || gen == null) return false;
			var own = fp.get("") ?? new DataItem();
			own.mergeFrom(gen, true);
			return fp.set("", own);
		}

		/// <summary>Takes the object's own data (its entry "") as the attributes; false where the object has none.</summary>
		public bool gen_from_obj(DtaFilePointer fp)
		{
			var own = fp?.get("");
			return own != null && own.isDir() && Main.cfgSet(_entry, own);
		}

		/// <summary>Completes the attributes: the object TYPE, then each entry of the type's preset ("*ATH_OBJ_PROP*") that they lack.</summary>
		public void init()
		{
			var d = Main.cfgGet(_entry) ?? new DataItem();
			if (d.get("TYPE") == null) d.set("TYPE", _entry.Trim('*'));
			d.mergeFrom(Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", _entry }), false);
			Main.cfgSet(_entry, d);
		}

		/// <summary>The object's generic data made from all attributes (gen_from_cfg(true)).</summary>
		public DataItem gen_from_cfg() { return gen_from_cfg(true); }
	}
}
