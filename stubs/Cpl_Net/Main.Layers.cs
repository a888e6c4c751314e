// Replacement of the core library's layers and line types. The drawing keeps its layers under
// ("LAYERS" ("0" ("COLOR" . 7) ("LTYPE" . "CONTINUOUS")) …) and its line types under ("LTYPES" (name
// ("PATTERN" . #(…)))); the dimension and leader layers are named by the configuration's "*LAYER*".
// The layer settings are the configuration's "*CPL_LAYER*": ("LAYER" (name . pen)) the layers' pens,
// and below a material its hatch ("*HATCH" (2 . pattern) (50 . angle) (40 . scale) (77 . crossed)).
// The layer dialog works on an object's layer settings in "*ATH_OBJ_LAY*".
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>Makes the layer in the drawing where it is missing, in the colour that the layer settings (*CPL_LAYER* LAYER) give it; false where it is there already.</summary>
		public static bool matLayerMake(string layer)
		{
			LayerProp p = new LayerProp();
			if (string.IsNullOrEmpty(layer) || tblsearch("LAYER", layer) != null) return false;
			new LayerMgr().physLayerPropGet(layer, ref p);
			DataItem d = null;
			p.toDataItem(ref d);
			tblSet("LAYER", layer, d);
			return true;
		}

		/// <summary>The layers of the drawing; false where it has none.</summary>
		public static bool layerGet(ref LayerProp[] layers)
		{
			var l = new List<LayerProp>();
			foreach (var e in Table("LAYER").Entries)
			{
				int i = 7;
				e.Value.get("COLOR", ref i);
				l.Add(new LayerProp(e.Key.ToString(), i));
			}
			layers = l.ToArray();
			return layers.Length > 0;
		}

		/// <summary>The dimension layer: the configuration's ("*LAYER*" "DIM"), else "DIM"; "_ANNO" added for annotative dimensions. Where <paramref name="create"/>, the layer is added to the drawing where missing.</summary>
		public static string dimLayer(bool create, bool anno) { return NamedLayer("DIM", create, anno); }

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

		/// <summary>Reads the drawing's layer <paramref name="layer"/> (its COLOR and line type LTYPE) into <paramref name="prop"/>; false where the drawing has no such layer.</summary>
		public static bool layerPropGet(string layer, ref LayerProp prop)
		{
			DataItem d = Drawing.Current.Own("LAYERS", layer ?? "");
			if (d == null) return false;
			int c = 7;
			string lt = "CONTINUOUS";
			d.get("COLOR", ref c);
			d.get("LTYPE", ref lt);
			prop = new LayerProp(layer, c) { LType = lt };
			return true;
		}

		/// <summary>Reads the dash pattern of the drawing's line type <paramref name="name"/> (its PATTERN: dash lengths, gaps negative) into <paramref name="pattern"/>; false, and no pattern, for a continuous or unknown one.</summary>
		public static bool lineTypeGet(string name, ref double[] pattern)
		{
			double[] p = null;
			DataItem d = Drawing.Current.Own("LTYPES", name ?? "");
			if (d == null || !d.get("PATTERN", ref p) || p.Length == 0) return false;
			pattern = p;
			return true;
		}

		/// <summary>Puts an object's layer settings (IS_LAY and its own layers) into the layer dialog's configuration "*ATH_OBJ_LAY*".</summary>
		public static void matObjLayerInit(DataItem gen)
		{
			int isLay = 2;
			if (gen != null && gen.get("IS_LAY", ref isLay)) cfgSet(new object[] { "*ATH_OBJ_LAY*", "IS_LAY" }, isLay);
			var own = new DataItem(gen ?? new DataItem());
			own.set("IS_LAY", null); own.set("TYPE", null);
			cfgSet(new object[] { "*ATH_OBJ_LAY*", "LAY_OWN" }, own);
		}
	}

	/// <summary>The properties of a layer: its name, colour and line type.</summary>
	public partial class LayerProp
	{
		string _name = "";
		readonly Color _color = new Color();
		internal string LType = "CONTINUOUS";

		public LayerProp() { _color.setColorIndex(7); }
		internal LayerProp(string name, int color) { _name = name; _color.setColorIndex(color); }

		public string name() { return _name; }
		public Color color() { return new Color(_color); }

		/// <summary>Writes the properties into <paramref name="d"/> (new data where it is null): NAME and COLOR.</summary>
		public void toDataItem(ref DataItem d)
		{
			if (d == null) d = new DataItem();
			d.set("NAME", _name);
			d.set("COLOR", _color.colorIndex());
		}

		/// <summary>The name of the layer's line type.</summary>
		public string lineType() { return LType; }
	}

	/// <summary>The layer settings of the configuration ("*CPL_LAYER*" ("LAYER" (name . pen))): a pen is the colour index, first of its parts joined by ','.</summary>
	public partial class LayerMgr
	{
		/// <summary>The properties that the layer settings give <paramref name="layer"/> (colour 7 where they name no pen); false where they hold none.</summary>
		public bool physLayerPropGet(string layer, ref LayerProp prop)
		{
			string pen = "";
			bool ok = Main.cfgGet(new object[] { "*CPL_LAYER*", "LAYER", layer ?? "" }, ref pen);
			int.TryParse(pen.Split(',')[0], out int c);
			prop = new LayerProp(layer ?? "", ok && c > 0 ? c : 7);
			return ok;
		}

		/// <summary>
		/// Reads the hatch of <paramref name="mat"/> into <paramref name="hp"/>; with
		/// <paramref name="own"/> false that of the nearest material above where it has none. Where
		/// there is none, no pattern and angle and scale -1 (not set), and false.
		/// </summary>
		public bool matHatchGet(string mat, ref HatchProp hp, bool own)
		{
			hp = new HatchProp();
			string[] path = own ? new[] { mat ?? "" } : new MatMgr().matPath(mat);
			foreach (string m in path)
			{
				DataItem h = Main.cfgGet(new object[] { "*CPL_LAYER*", m, "*HATCH" });
				string p = "";
				if (h == null || !h.get(2, ref p)) continue;
				double a = 0, s = 1;
				int c = 0;
				h.get(50, ref a); h.get(40, ref s); h.get(77, ref c);
				hp.patternSet(p); hp.angleSet(a); hp.scaleSet(s); hp._cross = c != 0;
				return true;
			}
			hp.angleSet(-1); hp.scaleSet(-1);
			return false;
		}

		/// <summary>Sets the hatch of <paramref name="mat"/>; false for no material.</summary>
		public bool matHatchSet(string mat, HatchProp hp)
		{
			if (string.IsNullOrEmpty(mat) || hp == null) return false;
			var h = new DataItem();
			h.set(2, hp.pattern()); h.set(50, hp.angle()); h.set(40, hp.scale());
			if (hp.cross()) h.set(77, 1);
			return Main.cfgSet(new object[] { "*CPL_LAYER*", mat, "*HATCH" }, h);
		}
	}

	/// <summary>A hatch: its pattern, angle (radians), scale and whether it is crossed.</summary>
	public partial class HatchProp
	{
		string _pattern = "";
		double _angle, _scale = 1;
		internal bool _cross;

		public string pattern() { return _pattern; }
		public void patternSet(string p) { _pattern = p ?? ""; }
		public double angle() { return _angle; }
		public void angleSet(double a) { _angle = a; }
		public double scale() { return _scale; }
		public void scaleSet(double s) { _scale = s; }
		public bool cross() { return _cross; }
	}
}
