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

	// area: colours (cplath)
	/// <summary>A colour of the CAD system by its index (1-255; 0 ByBlock, 256 ByLayer); a new one is 7.</summary>
	public partial class Color
	{
		int _index = 7;

		public void setColorIndex(int index) { _index = index; }

		/// <summary>The screen colour of the index (ByBlock and ByLayer show black): 1-9 the basic colours, 10-249 24 hues at five shades, full and half saturated, 250-255 greys.</summary>
		public System.Drawing.Color asColor()
		{
			int i = _index;
			if (i >= 1 && i <= 9) return System.Drawing.Color.FromArgb(unchecked((int)0xFF000000) | new[] { 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 }[i - 1]);
			if (i >= 250 && i <= 255) { int g = (int)(51 + (i - 250) * 40.8); return System.Drawing.Color.FromArgb(g, g, g); }
			if (i < 10 || i > 255) return System.Drawing.Color.Black;
			double h = (i / 10 - 1) * 15, v = new[] { 1, .8, .6, .5, .3 }[i % 10 / 2], s = i % 2 == 1 ? .5 : 1;
			Func<int, int> f = n => { double k = (n + h / 60) % 6; return (int)Math.Round(255 * (v - v * s * Math.Max(0, Math.Min(Math.Min(k, 4 - k), 1)))); };
			return System.Drawing.Color.FromArgb(f(5), f(3), f(1));
		}
	}

	// area: geometry (geo)
	/// <summary>A polyline's vertices.</summary>
	public partial class VertexArray
	{
		internal List<Point3d> P = new List<Point3d>();

		public VertexArray() { }
		public VertexArray(VertexArray other) { foreach (var p in other.P) P.Add(new Point3d(p)); }

		public int len() { return P.Count; }

		/// <summary>
		/// Offsets the polyline in place, segment i (vertex i to i+1) by <paramref name="dist"/>[i] to
		/// its left (in the XY plane); an inner vertex moves to where its two offset segments meet.
		/// </summary>
		public void offset(double[] dist)
		{
			int n = P.Count;
			if (n < 2) return;
			var a = new Point3d[n - 1]; var b = new Point3d[n - 1];
			for (int i = 0; i < n - 1; i++)
			{
				double dx = P[i + 1].x - P[i].x, dy = P[i + 1].y - P[i].y, l = Math.Sqrt(dx * dx + dy * dy), d = i < dist.Length ? dist[i] : 0;
				double ox = l == 0 ? 0 : -dy / l * d, oy = l == 0 ? 0 : dx / l * d;
				a[i] = new Point3d(P[i].x + ox, P[i].y + oy, P[i].z);
				b[i] = new Point3d(P[i + 1].x + ox, P[i + 1].y + oy, P[i + 1].z);
			}
			var r = new List<Point3d> { a[0] };
			for (int i = 1; i < n - 1; i++)
			{
				double d1x = b[i - 1].x - a[i - 1].x, d1y = b[i - 1].y - a[i - 1].y, d2x = b[i].x - a[i].x, d2y = b[i].y - a[i].y;
				double den = d1x * d2y - d1y * d2x;
				if (Math.Abs(den) < 1e-12) { r.Add(a[i]); continue; }
				double t = ((a[i].x - a[i - 1].x) * d2y - (a[i].y - a[i - 1].y) * d2x) / den;
				r.Add(new Point3d(a[i - 1].x + t * d1x, a[i - 1].y + t * d1y, P[i].z));
			}
			r.Add(b[n - 2]);
			P = r;
		}
	}
}
