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
		public static double ldrTxtHeff(DataItem gen)
		{
			if (gen == null) return 0.0;
			int annoscale = 0;
			string dimstyle = "";
			double dimtxt = 0.0, scale = 0.0;
			gen.get("DIMSTYLE", ref dimstyle);
			if (!gen.get("DIMTXT", ref dimtxt)) dimtxt = (double)Main.acadDimstyleGet(dimstyle, "DIMTXT", true);
			if (gen.get("ANNOSCALE", ref annoscale) && annoscale == 1) scale = 1.0 / (double)Main.acadGetVar("cannoscalevalue");
			else if (!gen.get("DIMSCALE", ref scale)) scale = (double)Main.acadGetVar("dimscale");
			return dimtxt * scale;
		}
	}
}

namespace SolriNia.Dialoge
{
}
