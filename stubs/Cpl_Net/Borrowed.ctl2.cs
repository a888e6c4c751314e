// Members of other areas of the core library's replacement that the controls of branch ctl2 call,
// written here until those areas land (each names its area). The drawing keeps its CAD variables
// under ("VARS" ("dimstyle" . "ISO-25") …), its layers under ("LAYERS" ("0" ("COLOR" . 7)) …) and
// its named dictionaries under ("DICT" …).
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	internal sealed partial class Drawing
	{
		// area: dictionaries (logic)
		/// <summary>The node at <paramref name="path"/> of the drawing's own entries (VARS, LAYERS, DICT), or null.</summary>
		internal DataItem Own(params object[] path) { return _root.get(path); }

		internal void SetOwn(object[] path, object value) { _root.set(path, value); }

		/// <summary>Adds an entity of type <paramref name="type"/> under the next free handle.</summary>
		internal Ename NewEntity(string type)
		{
			int h = 0;
			foreach (var e in _root.Entries) if (e.Key is int k && k > h) h = k;
			var d = new DataItem();
			d.set("TYPE", type);
			_root.set(new object[] { h + 1 }, d);
			return new Ename(h + 1);
		}
	}

	public static partial class Main
	{
		// area: dictionaries (logic)
		/// <summary>The entry names of the drawing's named dictionary <paramref name="dict"/>.</summary>
		public static string[] dictDir(string dict)
		{
			string[] keys = new string[0];
			Drawing.Current.Own("DICT", dict)?.getKeyList(ref keys);
			return keys;
		}

		// area: dictionaries (logic)
		/// <summary>
		/// The record entity at <paramref name="path"/> (dictionary, entry) of the drawing's named
		/// dictionaries; where it is missing and <paramref name="create"/>, a new XRECORD entity is
		/// added there. False where there is none.
		/// </summary>
		public static bool dictXRec(ref Ename e, string[] path, bool create)
		{
			var p = new object[path.Length + 1];
			p[0] = "DICT";
			path.CopyTo(p, 1);
			var dw = Drawing.Current;
			if (dw.Own(p)?.Value is Ename n) { e = n; return true; }
			if (!create) return false;
			e = dw.NewEntity("XRECORD");
			dw.SetOwn(p, e);
			return true;
		}

		// area: CAD variables (cplath)
		static readonly Dictionary<string, object> VarDefaults = new Dictionary<string, object>
		{
			{ "dimstyle", "ISO-25" }, { "dimtxt", 2.5 }, { "dimscale", 1.0 }, { "dimanno", 0 }, { "dimclrt", 0 }, { "cannoscalevalue", 1.0 }
		};

		// area: CAD variables (cplath)
		/// <summary>The drawing's CAD variable <paramref name="name"/>; a new metric drawing's value where the drawing sets none; null for an unknown one.</summary>
		public static object acadGetVar(string name)
		{
			var v = Drawing.Current.Own("VARS", name.ToLowerInvariant());
			if (v != null) return v.Value;
			return VarDefaults.TryGetValue(name.ToLowerInvariant(), out object d) ? d : null;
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
