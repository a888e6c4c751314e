// The named objects of the drawing (AutoCAD's named object dictionary): dictionaries and records,
// each an object of the drawing with a handle and a data tree whose ENTITY (the kind of CAD object)
// is "DICTIONARY" or "XRECORD". Which dictionary holds which object under which key is kept in the drawing file's
// entry "DICTS", one list a dictionary by its handle, 0 for the named object dictionary:
//   ("DICTS" (0 ("CPL_OBJ" . #e5)) (5 ("FOLDER:Profiles" . #e6)))
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		DataItem Dicts
		{
			get
			{
				if (_root.get("DICTS") == null) _root.set("DICTS", new DataItem());
				return _root.get("DICTS");
			}
		}

		static int Handle(Ename dict) { return dict == null ? 0 : (int)dict.e0; }

		/// <summary>The keys and objects of <paramref name="dict"/> (null: the named object dictionary), in order.</summary>
		public List<KeyValuePair<string, Ename>> Items(Ename dict)
		{
			var l = new List<KeyValuePair<string, Ename>>();
			var d = Dicts.get(new object[] { Handle(dict) });
			if (d != null)
				foreach (var e in d.Entries)
					if (e.Value.Value is Ename o && Data(o) != null) l.Add(new KeyValuePair<string, Ename>((string)e.Key, o));
			return l;
		}

		/// <summary>The object at the key path below the named object dictionary, or null; with <paramref name="create"/>, missing dictionaries are made on the way and a missing last object is a record.</summary>
		public Ename Find(object[] path, bool create = false)
		{
			Ename cur = null;
			for (int i = 0; i < path.Length; i++)
			{
				string key = System.Convert.ToString(path[i]);
				// "*U" asks for a new anonymous key: "*U1", "*U2", ...
				for (int n = 1; create && key.StartsWith("*U") && key.Length == 2; n++) if (!Items(cur).Exists(e => e.Key == "*U" + n)) key = "*U" + n;
				Ename next = Items(cur).Find(e => e.Key == key).Value;
				if (next == null)
				{
					if (!create) return null;
					next = NewObject(i < path.Length - 1 ? "DICTIONARY" : "XRECORD");
					Dicts.set(new object[] { Handle(cur), key }, next);
				}
				cur = next;
			}
			return cur;
		}

		/// <summary>A new object of the drawing of the kind <paramref name="entity"/>.</summary>
		public Ename NewObject(string entity)
		{
			int h = 0;
			foreach (var e in _root.Entries)
				if (e.Key is int k && k > h) h = k;
			_root.set(new object[] { h + 1, "ENTITY" }, entity);
			return new Ename(h + 1);
		}

		/// <summary>The dictionary that holds <paramref name="obj"/> (null: the named object dictionary) and its key there; false where no dictionary holds it.</summary>
		public bool Owner(Ename obj, out Ename dict, out string key)
		{
			foreach (var d in Dicts.Entries)
				foreach (var e in d.Value.Entries)
					if (obj.Equals(e.Value.Value))
					{
						dict = (int)d.Key == 0 ? null : new Ename((int)d.Key);
						key = (string)e.Key;
						return true;
					}
			dict = null; key = null;
			return false;
		}

		/// <summary>Gives the object under <paramref name="oldKey"/> in <paramref name="dict"/> the key <paramref name="newKey"/>; false where the old key is missing or the new one taken.</summary>
		public bool Rename(Ename dict, string oldKey, string newKey)
		{
			var items = Items(dict);
			Ename obj = items.Find(e => e.Key == oldKey).Value;
			if (obj == null || items.Exists(e => e.Key == newKey)) return false;
			Dicts.set(new object[] { Handle(dict), oldKey }, null);
			return Dicts.set(new object[] { Handle(dict), newKey }, obj);
		}

		/// <summary>Deletes <paramref name="obj"/> from the drawing, with the objects it holds as a dictionary.</summary>
		public void Delete(Ename obj)
		{
			foreach (var e in Items(obj)) Delete(e.Value);
			Dicts.set(new object[] { Handle(obj) }, null);
			if (Owner(obj, out Ename dict, out string key)) Dicts.set(new object[] { Handle(dict), key }, null);
			_root.set(new object[] { (int)obj.e0 }, null);
		}
	}
}
