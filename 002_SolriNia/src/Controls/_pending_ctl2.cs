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
			if (gen == null) return 0;
			int anno = 0; string style = ""; double txt = 0, scale = 0;
			gen.get("DIMSTYLE", ref style);
			if (!gen.get("DIMTXT", ref txt)) txt = Convert.ToDouble(Main.acadDimstyleGet(style, "DIMTXT", true));
			if (gen.get("ANNOSCALE", ref anno) && anno == 1) scale = 1 / Convert.ToDouble(Main.acadGetVar("cannoscalevalue"));
			else if (!gen.get("DIMSCALE", ref scale)) scale = Convert.ToDouble(Main.acadGetVar("dimscale"));
			return txt * scale;
		}
	}
}

namespace SolriNia.Dialoge
{
}
