// Replacement of the core library's DataItem: a tree of keyed values, as the plug-in calls it.
// A node is either a directory (ordered entries, keyed by strings or numbers) or a leaf that holds a
// number, a string, a point, an entity name or an array of these. Paths are a key, an object[] of
// keys, or a DataKey. Setting null removes an entry; an enum value is kept as its number.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	public partial class DataItem : IDisposable
	{
		List<KeyValuePair<object, DataItem>> _entries;
		object _value;

		/// <summary>An empty directory.</summary>
		public DataItem() { _entries = new List<KeyValuePair<object, DataItem>>(); }

		/// <summary>A deep copy of <paramref name="other"/> (an empty directory for null).</summary>
		public DataItem(DataItem other) : this()
		{
			if (other == null) return;
			if (other.isDir()) foreach (var e in other._entries) _entries.Add(new KeyValuePair<object, DataItem>(e.Key, new DataItem(e.Value)));
			else { _entries = null; _value = CopyValue(other._value); }
		}

		internal static DataItem Leaf(object value)
		{
			if (value is DataItem d) return new DataItem(d);
			return new DataItem { _entries = null, _value = value is Enum ? Convert.ToInt32(value) : CopyValue(value) };
		}

		/// <summary>
		/// A copy of a value that could be changed where it is held (arrays; points, vectors,
		/// matrices, vertices and their plain arrays), so that a value set or read stays apart from
		/// the caller's; other values as they are.
		/// </summary>
		internal static object CopyValue(object v)
		{
			switch (v)
			{
				case Array a: return a.Clone();
				case Point3d p: return new Point3d(p);
				case Vector3d x: return new Vector3d(x);
				case Matrix3d m: return new Matrix3d(m);
				case Vertex x: return new Vertex(x);
				case VertexArray l when l.GetType() == typeof(VertexArray): return new VertexArray(l);
				case Vertex2Array l when l.GetType() == typeof(Vertex2Array): return new Vertex2Array(l);
				case Vertex3Array l: return new Vertex3Array(l);
				case Point3dArray l: var c = new Point3dArray(); foreach (var q in l.P) c.append(q); return c;
				default: return v;
			}
		}

		public bool isDir() { return _entries != null; }

		/// <summary>The value of a leaf; null for a directory.</summary>
		public object Value => _entries == null ? _value : null;

		public int Count => _entries?.Count ?? 0;

		public void Dispose() { }

		// ---- paths and keys ----

		internal static object[] PathOf(object path)
		{
			switch (path)
			{
				case null: return new object[0];
				case DataKey k: return k.Path;
				case string s: return new object[] { s };
				case object[] a: return a;
				case IEnumerable e:
					var l = new List<object>();
					foreach (var x in e) l.Add(x);
					return l.ToArray();
				default: return new object[] { path };
			}
		}

		internal static bool KeyEquals(object a, object b)
		{
			if (a is string sa) return b is string sb && sa == sb;
			if (b is string || a == null || b == null) return Equals(a, b);
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		internal static bool IsNumber(object o) => o is int || o is double || o is short || o is long || o is float || o is decimal || o is byte;

		int IndexOf(object key)
		{
			for (int i = 0; i < _entries.Count; i++)
				if (KeyEquals(_entries[i].Key, key)) return i;
			return -1;
		}

		DataItem Child(object key)
		{
			if (_entries == null) return null;
			int i = IndexOf(key);
			return i < 0 ? null : _entries[i].Value;
		}

		/// <summary>The node at <paramref name="path"/>, or null; the empty path gives this node.</summary>
		public DataItem get(object path)
		{
			DataItem node = this;
			foreach (var k in PathOf(path))
			{
				node = node.Child(k);
				if (node == null) return null;
			}
			return node;
		}

		/// <summary>Reads the value at <paramref name="path"/> into <paramref name="value"/>; false, and value unchanged, where it is missing or of another kind.</summary>
		public bool get<T>(object path, ref T value)
		{
			var node = get(path);
			if (node == null || !TryConvert(node, typeof(T), out object r)) return false;
			value = (T)r;
			return true;
		}

		/// <summary>Sets the value at <paramref name="path"/>, creating the directories on the way; null removes the entry.</summary>
		public bool set(object path, object value)
		{
			var keys = PathOf(path);
			if (keys.Length == 0)
			{
				var src = value is DataItem d ? new DataItem(d) : Leaf(value);
				_entries = src._entries; _value = src._value;
				return true;
			}
			DataItem node = this;
			for (int i = 0; i < keys.Length - 1; i++)
			{
				var next = node.Child(keys[i]);
				if (next == null || !next.isDir())
				{
					if (value == null) return false;
					next = new DataItem();
					node.Put(keys[i], next);
				}
				node = next;
			}
			var last = keys[keys.Length - 1];
			if (value == null)
			{
				if (node._entries == null) return false;
				int i = node.IndexOf(last);
				if (i >= 0) node._entries.RemoveAt(i);
				return i >= 0;
			}
			node.Put(last, value is DataItem di ? new DataItem(di) : Leaf(value));
			return true;
		}

		void Put(object key, DataItem item)
		{
			if (_entries == null) { _entries = new List<KeyValuePair<object, DataItem>>(); _value = null; }
			int i = IndexOf(key);
			var e = new KeyValuePair<object, DataItem>(key, item);
			if (i >= 0) _entries[i] = e; else _entries.Add(e);
		}

		/// <summary>The keys of this directory, in order; false for a leaf.</summary>
		public bool getKeyList<T>(ref T[] keys)
		{
			if (_entries == null) return false;
			var l = new List<T>();
			foreach (var e in _entries)
				if (TryConvertValue(e.Key, typeof(T), out object k)) l.Add((T)k);
			keys = l.ToArray();
			return true;
		}

		/// <summary>Copies the entries of <paramref name="other"/> into this directory; an existing entry is replaced only where <paramref name="overwrite"/>.</summary>
		public void mergeFrom(DataItem other, bool overwrite)
		{
			if (other == null || !other.isDir()) return;
			if (_entries == null) { _entries = new List<KeyValuePair<object, DataItem>>(); _value = null; }
			foreach (var e in other._entries)
			{
				var mine = Child(e.Key);
				if (mine != null && mine.isDir() && e.Value.isDir()) mine.mergeFrom(e.Value, overwrite);
				else if (mine == null || overwrite) Put(e.Key, new DataItem(e.Value));
			}
		}

		internal IEnumerable<KeyValuePair<object, DataItem>> Entries => _entries ?? new List<KeyValuePair<object, DataItem>>();

		// ---- conversions ----

		internal static bool TryConvert(DataItem node, Type t, out object result)
		{
			result = null;
			if (t == typeof(DataItem)) { result = node; return true; }
			if (node.isDir())
			{
				if (t == typeof(object)) { result = node; return true; }
				if (!t.IsArray) return false;
				var et = t.GetElementType();
				var arr = Array.CreateInstance(et, node._entries.Count);
				for (int i = 0; i < arr.Length; i++)
				{
					if (!TryConvert(node._entries[i].Value, et, out object x)) return false;
					arr.SetValue(x, i);
				}
				result = arr;
				return true;
			}
			return TryConvertValue(node._value, t, out result);
		}

		internal static bool TryConvertValue(object v, Type t, out object result)
		{
			result = null;
			if (v == null) return false;
			if (t.IsInstanceOfType(v)) { result = CopyValue(v); return true; }
			if (t.IsArray && v is Array src)
			{
				var et = t.GetElementType();
				var arr = Array.CreateInstance(et, src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					if (!TryConvertValue(src.GetValue(i), et, out object x)) return false;
					arr.SetValue(x, i);
				}
				result = arr;
				return true;
			}
			if (t == typeof(bool) && IsNumber(v)) { result = Convert.ToDouble(v) != 0; return true; }
			if (t.IsEnum && v is int) { result = Enum.ToObject(t, v); return true; }
			if (v is bool b && (t == typeof(int) || t == typeof(double) || t == typeof(short) || t == typeof(long))) { result = Convert.ChangeType(b ? 1 : 0, t); return true; }
			if (IsNumber(v) && (t == typeof(int) || t == typeof(double) || t == typeof(short) || t == typeof(long) || t == typeof(float)))
			{
				if (t != typeof(double) && t != typeof(float) && Convert.ToDouble(v) != Math.Truncate(Convert.ToDouble(v))) return false;
				result = Convert.ChangeType(v, t);
				return true;
			}
			return false;
		}

		public override string ToString() { return DataText.Write(this); }

		/// <summary>Sorts the entries of this directory by key, numbers (by value) before texts; descending where not <paramref name="ascending"/>.</summary>
		public void sort(bool ascending)
		{
			_entries?.Sort((a, b) =>
			{
				bool na = IsNumber(a.Key), nb = IsNumber(b.Key);
				int c = na && nb ? Convert.ToDouble(a.Key).CompareTo(Convert.ToDouble(b.Key)) : na != nb ? (na ? -1 : 1) : string.CompareOrdinal(Convert.ToString(a.Key), Convert.ToString(b.Key));
				return ascending ? c : -c;
			});
		}

		/// <summary>Sorts the entries by key, in ascending order.</summary>
		public void sort() { sort(true); }
	}

	/// <summary>A path of keys into a DataItem.</summary>
	public partial class DataKey
	{
		internal object[] Path = new object[0];
		public DataKey() { }
		public DataKey(object path) { set(path); }
		/// <summary>Sets the path: keys, or a string of keys joined by '\', e.g. "LABEL_BAR\ORDER" or "\TYPE".</summary>
		public void set(object path) { Path = path is string s ? s.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries) : DataItem.PathOf(path); }
	}
}
