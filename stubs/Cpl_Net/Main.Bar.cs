// Replacement of the core library's bar parameter helpers: which parameter sections a bar offers
// (its entries PLANANG or PA, GLAZING, EXCHG, STRETCH and STRUT, the keys SolriNia.ath.bar_parmp
// tests), and the keys of the glazing depths in its GLAZING GD list: the depth as text, e.g. "24".
using System.Globalization;

namespace Cpl_Net
{
	public static partial class Main
	{
		static bool BarHas(DtaFilePointer fp, string key) { return fp != null && fp.get(key) != null; }

		/// <summary>Whether the bar offers a plane angle (entry PLANANG or PA).</summary>
		public static bool barPlanangp(DtaFilePointer fp) { return BarHas(fp, "PLANANG") || BarHas(fp, "PA"); }

		/// <summary>Whether the bar offers glazing depths (entry GLAZING).</summary>
		public static bool barGlazingp(DtaFilePointer fp) { return BarHas(fp, "GLAZING"); }

		/// <summary>Whether the bar offers variants of its parts (entry EXCHG).</summary>
		public static bool barExchgp(DtaFilePointer fp) { return BarHas(fp, "EXCHG"); }

		/// <summary>Whether the bar can be stretched (entry STRETCH).</summary>
		public static bool barStretchp(DtaFilePointer fp) { return BarHas(fp, "STRETCH"); }

		/// <summary>Whether the bar offers a strut construction (entry STRUT).</summary>
		public static bool barStrutp(DtaFilePointer fp) { return BarHas(fp, "STRUT"); }

		/// <summary>The key of the glazing depth <paramref name="gd"/>: 24.0 gives "24".</summary>
		public static string strGdKey(double gd) { return gd.ToString(CultureInfo.InvariantCulture); }

		/// <summary>The glazing depth of the key <paramref name="key"/>: "24" gives 24.0; 0 for a key that is no number.</summary>
		public static double strKeyGd(string key)
		{
			double gd;
			return double.TryParse(key, NumberStyles.Float, CultureInfo.InvariantCulture, out gd) ? gd : 0;
		}
	}
}
