// Replacement of the core library's DtaFilePointer: an open handle on an object's data, read and
// written by key paths. It opens an entity of the drawing (its data tree) or a DataItem in memory.
using System;

namespace Cpl_Net
{
	public partial class DtaFilePointer : IDisposable
	{
		public const int kRead = 0, kReadWrite = 1, kReadOnly = 2;

		internal readonly DataItem Data;
		internal readonly int Mode;
		/// <summary>True where the pointer is on an object's building record (BUILD), which lies over its data.</summary>
		bool Build;
		DataItem Rec => Build ? Data.get("OBJ_PROP") : null;
		/// <summary>Where <paramref name="path"/> is: the building record where it holds it, else the object's data.</summary>
		DataItem Over(object path) => Rec?.get(path) != null ? Rec : Data;

		internal DtaFilePointer(DataItem data, int mode) { Data = data; Mode = mode; }

		/// <summary>Opens the data of <paramref name="target"/> (an entity name, a DataItem, or the name of a configuration entry, which a writable open creates where missing), or with a key path as <paramref name="extra"/> the part of it there; null where there is none.</summary>
		public static DtaFilePointer open(DtaType type, int mode, object target, object extra = null)
		{
			DataItem data = null;
			if (target is DataItem d) data = d;
			else if (target is Ename e) data = Drawing.Current.Data(e);
			else if (target is string s && (Main.cfgGet(s) != null || mode == kReadWrite && Main.cfgSet(s, new DataItem()))) data = Main.CfgNode(s);
			// An object's property record (OBJ_PROP: its label settings) is a store of its own beside its data.
			if (target is Ename && data != null && type == DtaType.OBJ_PROP && (data.get("OBJ_PROP") != null || mode == kReadWrite && data.set("OBJ_PROP", new DataItem()))) data = data.get("OBJ_PROP");
			// An insert of an object (kObject on an entity naming its OBJECT, as a logical element names its offer) opens that object's data.
			Ename obj = null;
			if (target is Ename && data != null && type == DtaType.kObject && data.get("OBJECT", ref obj) && Drawing.Current.Data(obj) != null) data = Drawing.Current.Data(obj);
			if (extra is object[] sub && data != null && (data.get(sub) != null || mode == kReadWrite && data.set(sub, new DataItem()))) data = data.get(sub);
			// The building record (BUILD: the text settings that BuildObjNewDlg writes as OBJ_PROP, and the values that
			// BuildAdminDlg caches, inherited ones too) is that record as a whole; a key it lacks is the object's own.
			return data == null ? null : new DtaFilePointer(data, mode) { Build = target is Ename && type == DtaType.BUILD };
		}

		public static void close(ref DtaFilePointer fp) { fp = null; }

		public void Dispose() { }

		/// <summary>A copy of the data at <paramref name="path"/>, or null.</summary>
		public DataItem get(object path) { var d = Build && DataItem.PathOf(path).Length == 0 ? Rec : Over(path).get(path); return d == null ? null : new DataItem(d); }
		public bool get<T>(object path, ref T value) { return Over(path).get(path, ref value); }
		/// <summary>Sets the data at <paramref name="path"/>; all of it for an empty path, where the object keeps its own entry "" (its type) and ENTITY (its kind of CAD object) that the new data lacks.</summary>
		public bool set(object path, object value)
		{
			if (Mode == kRead || Mode == kReadOnly) return false;
			if (Build && DataItem.PathOf(path).Length == 0) return Data.set("OBJ_PROP", value);
			if (DataItem.PathOf(path).Length > 0 || !(value is DataItem d)) return Over(path).set(path, value);
			DataItem own = new DataItem(Data), all = new DataItem(d);
			foreach (string k in new[] { "", "ENTITY" }) if (all.get(k) == null && own.get(k) != null) all.set(k, own.get(k));
			return Data.set(null, all);
		}

		public bool lobjGet<T>(object path, ref T value) { return get(path, ref value); }
		public bool lobjSet(object path, object value) { return set(path, value); }

		/// <summary>The keys of the directory at <paramref name="path"/>; false where there is none.</summary>
		public bool dir<T>(object path, ref T[] keys)
		{
			var node = Over(path).get(path);
			return node != null && node.getKeyList(ref keys);
		}

		public bool lobjDir<T>(object path, ref T[] keys) { return dir(path, ref keys); }

		/// <summary>A pointer on the configuration's node at <paramref name="key"/>; null where there is none.</summary>
		public static DtaFilePointer open(DtaType type, int mode, DataKey key) { return open(type, mode, (object)Main.cfgGet(key)); }

		/// <summary>Opens new, empty data of the kind <paramref name="type"/> in memory (a temporary object).</summary>
		public static DtaFilePointer open(DtaType type, int mode) { return new DtaFilePointer(new DataItem(), mode); }

		/// <summary>Removes the entry at <paramref name="path"/>.</summary>
		public bool lobjSet(object path) { return set(path, null); }

		/// <summary>The whole data of the object.</summary>
		public DataItem get() { return Data; }
	}
}
