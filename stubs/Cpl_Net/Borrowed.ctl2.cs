// Members of other areas of the core library's replacement that the controls of branch ctl2 call,
// written here until those areas land (each names its area); at a merge one copy of each is kept.
// The drawing keeps its layers under ("LAYERS" ("0" ("COLOR" . 7)) …).
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		// area: layers (cplath)
		/// <summary>The node at <paramref name="path"/> of the drawing's own entries (LAYERS), or null.</summary>
		internal DataItem Own(params object[] path) { return _root.get(path); }

		internal void SetOwn(object[] path, object value) { _root.set(path, value); }

		// area: dictionaries (logic), as in its Drawing.Dict.cs: which dictionary holds which object
		// under which key is kept in the drawing file's entry "DICTS", one list a dictionary by its
		// handle, 0 for the named object dictionary: ("DICTS" (0 ("BUILD_PROJECT" . #e5)) (5 ("P1" . #e6)))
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
	}

	public static partial class Main
	{
		// area: dictionaries (logic), as in its Main.Dict.cs
		/// <summary>The keys of the dictionary at <paramref name="path"/> (null: the named object dictionary); empty where there is none.</summary>
		public static string[] dictDir(params string[] path)
		{
			var d = Drawing.Current;
			Ename dict = path == null || path.Length == 0 ? null : d.Find(path);
			if (path != null && path.Length > 0 && dict == null) return new string[0];
			return d.Items(dict).ConvertAll(e => e.Key).ToArray();
		}

		// area: dictionaries (logic)
		/// <summary>
		/// Reads into <paramref name="e"/> the record at the key path <paramref name="path"/> below the
		/// named object dictionary; where it is missing and <paramref name="create"/>, it is made (with
		/// the dictionaries on the way). False where there is none.
		/// </summary>
		public static bool dictXRec(ref Ename e, string[] path, bool create)
		{
			Ename r = Drawing.Current.Find(path, create);
			if (r == null) return false;
			e = r;
			return true;
		}

		// area: CAD variables (cplath)
		static readonly Dictionary<string, object> VarStart = new Dictionary<string, object>
		{
			{ "DIMSTYLE", "ISO-25" }, { "DIMTXT", 2.5 }, { "DIMSCALE", 1.0 }, { "DIMANNO", 0 }, { "DIMCLRT", 0 }, { "CANNOSCALEVALUE", 1.0 }
		};

		// area: CAD variables (cplath)
		/// <summary>The CAD variable <paramref name="name"/> (any case), from the configuration's ("*ACAD*" ("VAR" (NAME . value) …)), else what a new metric drawing starts with; null for an unknown one.</summary>
		public static object acadGetVar(string name)
		{
			name = name.ToUpper();
			DataItem v = cfgGet(new object[] { "*ACAD*", "VAR", name });
			if (v != null) return v.Value;
			return VarStart.TryGetValue(name, out object start) ? start : null;
		}

		// area: dimension styles (cplath)
		/// <summary>The effective text height of dimensions: DIMTXT over CANNOSCALEVALUE where dimensions are annotative, else DIMTXT times DIMSCALE.</summary>
		public static double dim_htxt()
		{
			double txt = Convert.ToDouble(acadGetVar("dimtxt"));
			return Convert.ToInt32(acadGetVar("dimanno")) == 1 ? txt / Convert.ToDouble(acadGetVar("cannoscalevalue")) : txt * Convert.ToDouble(acadGetVar("dimscale"));
		}

		// area: layers (cplath)
		/// <summary>The dimension layer: the configuration's ("*LAYER*" "DIM"), else "DIM"; "_ANNO" added for annotative dimensions. Where <paramref name="create"/>, the layer is added to the drawing where missing.</summary>
		public static string dimLayer(bool create, bool anno) { return NamedLayer("DIM", create, anno); }

		// area: layers (cplath)
		/// <summary>The leader layer: the configuration's ("*LAYER*" "LDR"), else "LDR"; "_ANNO" added for annotative leaders. Where <paramref name="create"/>, the layer is added to the drawing where missing.</summary>
		public static string ldrLayer(bool create, bool anno) { return NamedLayer("LDR", create, anno); }

		static string NamedLayer(string kind, bool create, bool anno)
		{
			string name = kind;
			cfgGet(new object[] { "*LAYER*", kind }, ref name);
			if (anno) name += "_ANNO";
			var dw = Drawing.Current;
			if (create && dw.Own("LAYERS", name) == null) dw.SetOwn(new object[] { "LAYERS", name, "COLOR" }, 7);
			return name;
		}

		// area: layers, colours (cplath)
		/// <summary>Sets <paramref name="color"/> to the colour of the drawing's layer <paramref name="layer"/>; false, colour unchanged, where there is no such layer.</summary>
		public static bool layerColor(ref Color color, string layer)
		{
			int index = 0;
			var d = Drawing.Current.Own("LAYERS", layer ?? "");
			if (d == null || !d.get("COLOR", ref index)) return false;
			if (color == null) color = new Color();
			color.setColorIndex(index);
			return true;
		}

		// area: leaders (cplath)
		/// <summary>The leader subtypes (subtype -> SOURCE, the configuration entry of its settings), from the configuration's "*LDR_SUBTYPES*"; empty where there is none.</summary>
		public static DataItem ldrSubtypes() { return cfgGet("*LDR_SUBTYPES*") ?? new DataItem(); }
	}

	// area: units, formats (cplath)
	/// <summary>The form of a number's text.</summary>
	public enum lFormat { LF_DECIMAL }

	// area: units (cplath)
	/// <summary>A unit of length.</summary>
	public enum lUnit { }
}
