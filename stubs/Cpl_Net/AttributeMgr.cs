// Replacement of the core library's AttributeMgr: the attributes of an object type (the settings that
// its dialog edits and the next object of that type is made with), kept in the configuration entry
// "*TYPE*", e.g. "*LOGI_ELEM*". Paths are a key, keys joined by '\' ("LABEL_BAR\ORDER"), or an
// object[] of keys.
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
	}
}
