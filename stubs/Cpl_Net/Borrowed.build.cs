// Members of other areas of the core library's replacement that the building dialogs (project
// manager, import, renumbering) call, written here until those areas land (each names its area); at a
// merge one copy of each is kept.
using System;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: units and formats (cplath)
		/// <summary>The time of a CAD time stamp (CDATE form) in the long time form; false where it is none.</summary>
		public static bool strTime(ref string s, double date)
		{
			if (!Stamp(date, out DateTime t)) return false;
			s = t.ToLongTimeString();
			return true;
		}

		static bool Stamp(double date, out DateTime t)
		{
			t = DateTime.MinValue;
			long d = (long)Math.Floor(date), c = (long)Math.Round((date - d) * 1e6);
			if (d < 10101 || d % 100 < 1 || d % 100 > 31 || d / 100 % 100 < 1 || d / 100 % 100 > 12) return false;
			t = new DateTime((int)(d / 10000), (int)(d / 100 % 100), (int)(d % 100)).AddHours(c / 10000).AddMinutes(c / 100 % 100).AddSeconds(c % 100);
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>The lines of an object type's label that its label parts go to (the type's preset TXTLINE in *ATH_OBJ_PROP*, else one line each).</summary>
		public static int[] objTxtLine(string type)
		{
			int[] l = { 0, 1, 2, 3 };
			cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTLINE" }, ref l);
			return l;
		}

		// area: object/type helpers (cplath)
		/// <summary>The order of an object type's label parts by their TXTGEN bits (the type's preset TXTSEQU in *ATH_OBJ_PROP*, else type, dimensions, label, article).</summary>
		public static int[] objTxtSequ(string type)
		{
			int[] l = { 1, 2, 4, 8 };
			cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*", "TXTSEQU" }, ref l);
			return l;
		}
	}
}
