// PENDING (branch objlib): minimal local versions of classes that other branches bring in (ath and
// BarParmDlg: barparm), only what the object library's dialogs touch. Dropped at merge.
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia
{
	public partial class ath
	{
		public static bool objLibPiecesp(string typ) { return CplArray.Contains(new[] { "BAR", "SCORD", "BGR", "PANEL", "JOIN", "CSHEET", "ESHEET", "SECTION", "SURFACE", "FRAME", "RASTER", "EDGE", "WALL", "FRONT" }, typ); }
		public static bool bar_parmp(DtaFilePointer fp) { foreach (string k in new[] { "PLANANG", "PA", "GLAZING", "EXCHG", "STRUT", "STRETCH" }) if (fp != null && fp.get(new DataKey(k)) != null) return true; return false; }
	}
}

namespace SolriNia.Dialoge
{
	public class BarParmDlg { public static bool ath_bar_parm(object obj) { Main.cfgSet(new object[] { "*BAR_PARM*", "OBJ" }, obj); return false; } }
}
