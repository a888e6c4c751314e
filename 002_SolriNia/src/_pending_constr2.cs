// PENDING (branch constr2): tiny local versions of what other branches bring in (the favourites
// control; HoleDlg, AlphanumericComparer and LanlaVo.Ath's presets and article numbers, branch
// constr), only what RegionDlg, PipeDlg, DrillDlg and ScordDlg touch. Dropped at merge.
using System.Collections;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class AthFavoritCtrl : UserControl
	{
		public string ObjType { get; set; }
		public Button SaveBtn { get; } = new Button();
		public Button RestoreBtn { get; } = new Button();
		public AthFavoritCtrl() { Controls.Add(SaveBtn); Controls.Add(RestoreBtn); }
	}
	public static class PendingCplListbox { public static void Insert(this CplListbox lb, int i, object item, bool nullVisible) { lb.Items.Insert(i, item); } }
}

namespace SolriNia
{
	public class AlphanumericComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			string a = x.ToString(), b = y.ToString();
			return a.Length != b.Length && int.TryParse(a, out _) && int.TryParse(b, out _) ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
		}
	}
}

namespace SolriNia.Dialoge
{
	public class HoleDlg { public static string outlLabel(DataItem gen) { string t = ""; gen?.get("TYPE", ref t); return t; } }
}

namespace LanlaVo
{
	public partial class Ath
	{
		public static void ObjPresetSave(string type, DataItem gen) { Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, gen); }
		public static int ObjPresetRem(string type) { return Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, null) ? 1 : 0; }
		public static bool objOrderGet(string key, ref string order) { return Main.cfgGet(new object[] { "*ATH_OBJ_ORDER*", key ?? "" }, ref order); }
	}
}
