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
	}

	public static partial class Main
	{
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
	}
}
