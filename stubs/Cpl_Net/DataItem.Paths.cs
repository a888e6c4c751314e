// Replacement of the core library's call forms of DataItem, DataKey and DtaFilePointer that take a
// key path key by key (get(k1, k2, ref value), set(k1, k2, k3, value), lobjGet, lobjSet, …), each the
// call with one path of those keys, and the forms of DataItem that set three values at once.
using System;

namespace Cpl_Net
{
	public partial class DataItem
	{
		public DataItem get(params object[] path) { return get((object)path); }
		/// <summary>The node at the keys, or null.</summary>
		public DataItem get(object k1, object k2) { return get(new[] { k1, k2 }); }
		/// <summary>The node at the keys, or null.</summary>
		public DataItem get(object k1, object k2, params object[] more) { return get(Keys(k1, k2, more)); }
		public bool get<T>(object k1, object k2, ref T value) { return get(new[] { k1, k2 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, object k6, ref T value) { return get(new[] { k1, k2, k3, k4, k5, k6 }, ref value); }
		public bool set(object k1, object k2, object value) { return set(new[] { k1, k2 }, value); }
		public bool set(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
		public bool set(object k1, object k2, object k3, object k4, object value) { return set(new[] { k1, k2, k3, k4 }, value); }
		/// <summary>Sets three values below this directory: the keys <paramref name="k1"/>… to <paramref name="v1"/>…; null removes one.</summary>
		public void set(object k1, object v1, object k2, object v2, object k3, object v3) { set(k1, v1); set(k2, v2); set(k3, v3); }
		/// <summary>Sets three values below the entry <paramref name="dir"/>, as the pairs say.</summary>
		public void set(object dir, object k1, object v1, object k2, object v2, object k3, object v3) { set(dir, k1, v1); set(dir, k2, v2); set(dir, k3, v3); }
		public bool getKeyList<T>(ref T[] keys, object k1, object k2) { return getKeyList(ref keys, new[] { k1, k2 }); }

		internal static object[] Keys(object k1, object k2, object[] more)
		{
			var r = new object[more.Length + 2];
			r[0] = k1; r[1] = k2; more.CopyTo(r, 2);
			return r;
		}
	}

	public partial class DataKey
	{
		/// <summary>Sets the path to the keys given.</summary>
		public void set(object k1, object k2, params object[] more) { Path = DataItem.Keys(k1, k2, more); }
	}

	public partial class DtaFilePointer
	{
		/// <summary>Opens the part of the target's data at the keys <paramref name="k1"/>, <paramref name="k2"/> (see open).</summary>
		public static DtaFilePointer open(DtaType type, int mode, object target, object k1, object k2) { return open(type, mode, target, new[] { k1, k2 }); }
		public DataItem get(params object[] path) { return get((object)path); }
		/// <summary>A copy of the data at the keys, or null.</summary>
		public DataItem get(object k1, object k2, params object[] more) { return get(DataItem.Keys(k1, k2, more)); }
		public bool get<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		public bool set(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
		/// <summary>Sets the value (the last argument) at the keys before it.</summary>
		public bool set(object k1, object k2, object k3, object k4, params object[] more)
		{
			var all = DataItem.Keys(k1, k2, DataItem.Keys(k3, k4, more));
			var keys = new object[all.Length - 1];
			Array.Copy(all, keys, keys.Length);
			return set(keys, all[all.Length - 1]);
		}
		public bool set(object k1, object k2, object k3, object k4, object k5, object value) { return set(new[] { k1, k2, k3, k4, k5 }, value); }
		public bool lobjGet<T>(object k1, object k2, ref T value) { return get(new[] { k1, k2 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool lobjGet<T>(object k1, object k2, object k3, object k4, object k5, ref T value) { return get(new[] { k1, k2, k3, k4, k5 }, ref value); }
		public bool lobjSet(object k1, object k2, object value) { return set(new[] { k1, k2 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object value) { return set(new[] { k1, k2, k3, k4 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object k5, object value) { return set(new[] { k1, k2, k3, k4, k5 }, value); }
		public bool lobjSet(object k1, object k2, object k3, object k4, object k5, object k6, object value) { return set(new[] { k1, k2, k3, k4, k5, k6 }, value); }
		public bool dir<T>(object k1, object k2, object k3, ref T[] keys) { return dir(new[] { k1, k2, k3 }, ref keys); }
	}
}
