// Replacement of the core library's building project structure and of the drawings opened beside the
// active one. Projects, lots (sub-orders) and groups are records of the drawing, held in the
// dictionaries BUILD_PROJECT, BUILD_LOT and BUILD_GROUP of its named object dictionary. Each holds
// its NAME, OFFER, LABEL and TYPE; a lot or group its TOP (the record above it), a record its SUB
// (the lots below it).
// A drawing file opened by Main.dwgOpen is read into memory; the names of its entities carry its
// number in e1 (the active drawing's carry 1).
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		static readonly Dictionary<long, Drawing> _files = new Dictionary<long, Drawing>();
		static long _lastFile = 1;

		Drawing(DataItem root) { _root = root; }

		/// <summary>The drawing that holds <paramref name="e"/>: an opened drawing file where e1 names one, else this one.</summary>
		Drawing Of(Ename e) { return e.e1 > 1 && _files.TryGetValue(e.e1, out Drawing d) ? d : this; }

		/// <summary>Reads a drawing file and gives it the next number; its entity names get that number in e1.</summary>
		internal static long OpenFile(string path)
		{
			var d = new Drawing(DataText.ReadFile(path));
			Tag(d._root, ++_lastFile);
			_files[_lastFile] = d;
			return _lastFile;
		}

		internal static void CloseFile(long file) { _files.Remove(file); }

		/// <summary>A temporary object of the kind <paramref name="type"/> (its TYPE and header TYPE), alone in a drawing held in memory, never saved.</summary>
		internal static Ename NewTemp(string type)
		{
			var d = new Drawing(new DataItem());
			d._root.set(new object[] { 1, "TYPE" }, type);
			d._root.set(new object[] { 1, "", "TYPE" }, type);
			_files[++_lastFile] = d;
			return new Ename { e0 = 1, e1 = _lastFile };
		}

		internal static Drawing File(long file) { return _files.TryGetValue(file, out Drawing d) ? d : null; }

		static void Tag(DataItem d, long file)
		{
			foreach (var e in d.Entries)
			{
				if (e.Value.isDir()) Tag(e.Value, file);
				else if (e.Value.Value is Ename n) n.e1 = file;
				else if (e.Value.Value is System.Array a) foreach (var x in a) if (x is Ename m) m.e1 = file;
			}
		}
	}

	public static partial class Main
	{
		/// <summary>Opens a drawing file beside the active drawing, for reading; gives the number that names it.</summary>
		public static int dwgOpen(string fileName) { return (int)Drawing.OpenFile(fileName); }

		/// <summary>Closes a drawing file opened by dwgOpen.</summary>
		public static void dwgClose(int fileId) { Drawing.CloseFile(fileId); }

		/// <summary>The objects of the dictionary <paramref name="dictName"/> (of the named object dictionary) of the drawing file opened as <paramref name="fileId"/>.</summary>
		public static Ename[] dwgDictDir(int fileId, string dictName)
		{
			var d = Drawing.File(fileId);
			Ename dict = d?.Find(new object[] { dictName });
			return dict == null ? new Ename[0] : d.Items(dict).ConvertAll(e => e.Value).ToArray();
		}

		/// <summary>
		/// The project of a building object: the object at the top of its chain of TOP links (the
		/// object itself where it has no TOP); null where the object has no data.
		/// </summary>
		public static Ename buildObjProject(Ename obj)
		{
			var d = Drawing.Current.Data(obj);
			if (d == null) return null;
			Ename top = null;
			while (d.get("TOP", ref top) && Drawing.Current.Data(top) != null)
			{
				obj = top;
				d = Drawing.Current.Data(top);
			}
			return obj;
		}

		/// <summary>The groups of the drawing (the records of its dictionary BUILD_GROUP) by their NAME; null where it has none.</summary>
		public static DataItem frontNamesMap()
		{
			var map = new DataItem();
			Ename dict = Drawing.Current.Find(new object[] { "BUILD_GROUP" });
			if (dict != null)
				foreach (var g in Drawing.Current.Items(dict))
				{
					string name = g.Key;
					Drawing.Current.Data(g.Value).get("NAME", ref name);
					map.set(name, g.Value);
				}
			return map.Count > 0 ? map : null;
		}
	}
}
