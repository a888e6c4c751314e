// PENDING (branch ctl2): minimal local versions of classes that other branches write, only what the
// controls of ctl2 touch, so that they compile here. Dropped at merge.
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class CplListbox : ListBox { public enum type { kString, kFloat, kAngle, kInt } }
}

namespace SolriNia.Dialoge
{
	public class LogiElemLabelBarDlg { public void menu() { throw new NotImplementedException("pending"); } }
	public class BuildAdminDlg { public static Ename[] cpl_build_obj_lots(Ename obj_ename) { throw new NotImplementedException("pending"); } }
}
