// PENDING (branch ctl2): minimal local versions of classes that other branches write, only what the
// controls of ctl2 touch, so that they compile here. Dropped at merge.
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia
{
	public partial class ath { public static bool logiElemType(Ename e) { throw new NotImplementedException("pending"); } }
	public partial class cpl
	{
		public static double ldrTxtHeff(DataItem gen) { throw new NotImplementedException("pending"); }
	}
}

namespace SolriNia.Dialoge
{
}
