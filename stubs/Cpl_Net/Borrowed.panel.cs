// Members of other areas of the core library's replacement that the panel dialogs (branch panel)
// call, each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
using System.Linq;

namespace Cpl_Net
{
	// area: units and formats (cplath)
	/// <summary>Input rules of a number box (the bits of cplTextBox): no negative, no zero, without trailing zeros.</summary>
	public enum lNumberFlag { LUNITS_F_NOZERO = 0x2, LUNITS_F_NEGATIVE = 0x4, LUNITS_F_ZERO_SUPPRESS = 0x20 }

	// area: units and formats (cplath)
	/// <summary>Input rules of an angle box: no zero; the forms in degrees and minutes (and seconds), which the box shows as decimal degrees.</summary>
	public enum lAngleFlag { ANGLE_F_NOZERO = 0x2, ANGLE_F_DEGREES_MINUTES = 0x100, ANGLE_F_DEGREES_MINUTES_SECONDS = 0x200 }

	// area: dialog helpers (logic)
	public static partial class Dlg
	{
		/// <summary>The first message number of an application's own (WM_USER); label bit 1024 (PREFIX) shares it.</summary>
		public const int WM_USER = 0x400;
	}

	public static partial class Main
	{
		// area: configuration (core)
		/// <summary>A copy of the configuration's node at the keys, or null.</summary>
		public static DataItem cfgGet(object k1, object k2) { return cfgGet(new[] { k1, k2 }); }
		public static bool cfgGet<T>(object k1, object k2, ref T value) { return cfgGet(new[] { k1, k2 }, ref value); }
		public static bool cfgGet<T>(object k1, object k2, object k3, object k4, object k5, object k6, ref T value) { return cfgGet(new[] { k1, k2, k3, k4, k5, k6 }, ref value); }
		public static bool cfgDir<T>(object k1, object k2, object k3, ref T[] keys) { return cfgDir(new[] { k1, k2, k3 }, ref keys); }
		public static bool cfgDir<T>(object k1, object k2, object k3, object k4, ref T[] keys) { return cfgDir(new[] { k1, k2, k3, k4 }, ref keys); }

		// area: messages (core)
		/// <summary>The catalog's text for <paramref name="key"/>, else <paramref name="defaultText"/>; the catalog holds the texts of one country, which <paramref name="country"/> does not change.</summary>
		public static string getMsg(string key, string defaultText, string country) { return getMsg(key, defaultText); }

		// area: labels (core)
		/// <summary>The text of a label to show: its text for <paramref name="country"/> (null: the first).</summary>
		public static string dLabel(string label, string country = null) { return bezGet(label, country ?? "-1"); }

		// area: units (cplath)
		/// <summary>Reads into <paramref name="v"/> a size that is <paramref name="mm"/> millimetres in a metric drawing and <paramref name="inch"/> inches in one in inches or feet, in the drawing's unit.</summary>
		public static bool acad_unit4_scale(double mm, double inch, out double v)
		{
			lUnit u = acadUnitGet();
			bool imperial = u == lUnit.INCH || u == lUnit.FEET || u == lUnit.FEET_INCH;
			v = imperial ? inch : mm;
			return acad_unit_cv(ref v, imperial ? lUnit.INCH : lUnit.MM, u) || u == lUnit.NONE;
		}

		// area: CAD tables (cplath)
		/// <summary>The names of the drawing's text styles (its table STYLE; <paramref name="all"/>: with those of attached drawings, which it has none of); a drawing has Standard.</summary>
		public static string[] acad_styles(bool all)
		{
			string[] names = new string[0];
			Drawing.Current.Own("STYLES")?.getKeyList(ref names);
			return names.Contains("Standard") ? names : new[] { "Standard" }.Concat(names).ToArray();
		}

		// area: materials (cplath)
		/// <summary>Whether material <paramref name="mat"/> has edges (IS_EDGE 2 on it or a material above it): a sheet that is bent and edged.</summary>
		public static bool matEdgeEnable(string mat)
		{
			var mgr = new MatMgr();
			MatProp p = null;
			return mgr.matPath(mat).Any(m => mgr.propGet(m, ref p) && p.is_edge == PropMode.ON);
		}
	}

	// area: materials (cplath)
	public partial class MatMgr
	{
		/// <summary>Reads into <paramref name="mats"/> the materials that are drawn: those with layers of their own (IS_LAY 2) or below one that has them; all of the table with <paramref name="all"/>.</summary>
		public void matDrawAll(ref string[] mats, bool all = false)
		{
			mats = matExAll().Where(m => all || matPath(m).Any(x => { MatProp p = null; return propGet(x, ref p) && p.is_lay == PropMode.ON; })).ToArray();
		}
	}

	// area: data (core)
	public partial class DataItem
	{
		public bool get<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		/// <summary>The node at the keys, or null.</summary>
		public DataItem get(object k1, object k2) { return get(new[] { k1, k2 }); }
		/// <summary>Sets three values below this directory: the keys <paramref name="k1"/>… to <paramref name="v1"/>…; null removes one.</summary>
		public void set(object k1, object v1, object k2, object v2, object k3, object v3) { set(k1, v1); set(k2, v2); set(k3, v3); }
		/// <summary>Sets three values below the entry <paramref name="dir"/>, as the pairs say.</summary>
		public void set(object dir, object k1, object v1, object k2, object v2, object k3, object v3) { set(dir, k1, v1); set(dir, k2, v2); set(dir, k3, v3); }
		/// <summary>Sorts the entries by key, in ascending order.</summary>
		public void sort() { sort(true); }
	}

	// area: data (core)
	public partial class DtaFilePointer
	{
		public bool get<T>(object k1, object k2, object k3, ref T value) { return get(new[] { k1, k2, k3 }, ref value); }
		public bool get<T>(object k1, object k2, object k3, object k4, ref T value) { return get(new[] { k1, k2, k3, k4 }, ref value); }
		public bool set(object k1, object k2, object k3, object value) { return set(new[] { k1, k2, k3 }, value); }
	}
}
