// PENDING (branch constr2): tiny local versions of the classes that other branches bring in (the
// favourites control; HoleDlg, branch constr), only what RegionDlg, PipeDlg, DrillDlg and ScordDlg
// touch. Dropped at merge.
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

namespace SolriNia.Dialoge
{
	public class HoleDlg { public static string outlLabel(DataItem gen) { string t = ""; gen?.get("TYPE", ref t); return t; } }
}
