// PENDING (branch exp): minimal local versions of members that other branches bring in (cpl.3:
// barparm), only what the annotation dialogs touch. Dropped at merge.
using System.Globalization;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static string acad_scale_search(double scale)
		{
			DataItem l = Main.acad_scale_list();
			object[] keys = new object[0];
			l.getKeyList(ref keys);
			double rndl = 0;
			Main.cfgGet("_RNDL", ref rndl);
			foreach (object k in keys) { double v = 0; string n = ""; if (l.get(new object[] { k, "SCALE" }, ref v) && scale > v - rndl && scale < v + rndl && l.get(new object[] { k, "NAME" }, ref n)) return n; }
			return "";
		}
		public static string str_fromscale(double m) { return m == 0 || m == 1 ? "1:1" : m > 1 ? "1:" + m.ToString("0.##", CultureInfo.InvariantCulture) : (1 / m).ToString("0.##", CultureInfo.InvariantCulture) + ":1"; }
	}
}
