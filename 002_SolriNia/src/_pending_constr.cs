// PENDING (branch constr): minimal local versions of what other branches bring in, only what the
// construction dialogs touch, so that they compile and run here. Dropped at merge.
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public class GridDlg { public static DataItem cpl_dim_init_new(string source) { throw new NotImplementedException("pending: GridDlg"); } }
}
