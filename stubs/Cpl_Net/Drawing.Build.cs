// Replacement of the core library's building project structure and of the drawings opened beside the
// active one. Projects, lots (sub-orders) and groups are entities of the drawing, listed in the
// drawing's named dictionaries BUILD_PROJECT, BUILD_LOT and BUILD_GROUP (entry name -> entity), kept
// in the drawing file under ("DICT" ("BUILD_PROJECT" ("P1" . #e3) …) …). Each holds its NAME, OFFER,
// LABEL and TYPE; a lot or group its TOP (the entity above it), an entity its SUB (the lots below).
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

		/// <summary>The named dictionary <paramref name="name"/> (entry name -> entity), or null.</summary>
		internal DataItem Dict(string name) { return _root.get(new object[] { "DICT", name }); }

		/// <summary>The entities listed in the named dictionary <paramref name="name"/>, in order.</summary>
		internal Ename[] DictEntities(string name)
		{
			var l = new List<Ename>();
			var dict = Dict(name);
			if (dict != null) foreach (var e in dict.Entries) if (e.Value.Value is Ename n) l.Add(n);
			return l.ToArray();
		}

		/// <summary>Reads a drawing file and gives it the next number; its entity names get that number in e1.</summary>
		internal static long OpenFile(string path)
		{
			var d = new Drawing(DataText.ReadFile(path));
			Tag(d._root, ++_lastFile);
			_files[_lastFile] = d;
			return _lastFile;
		}

		internal static void CloseFile(long file) { _files.Remove(file); }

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

		/// <summary>The entities listed in the named dictionary <paramref name="dictName"/> of the drawing file opened as <paramref name="fileId"/>.</summary>
		public static Ename[] dwgDictDir(int fileId, string dictName)
		{
			var d = Drawing.File(fileId);
			return d == null ? new Ename[0] : d.DictEntities(dictName);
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
	}
}
