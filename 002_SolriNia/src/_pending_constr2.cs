// PENDING (branch constr2): what RegionDlg calls of CplListbox (AthFavoritCtrl.cs), whose local
// version in _pending_ctl2.cs lacks it. Dropped at merge.
namespace SolriNia.Controls
{
	public static class PendingCplListbox { public static void Insert(this CplListbox lb, int i, object item, bool nullVisible) { lb.Items.Insert(i, item); } }
}
