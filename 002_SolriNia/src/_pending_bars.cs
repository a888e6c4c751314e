// PENDING (branch bars): minimal local versions of what other branches bring in (ath, cpl.3, cpl.7,
// BarParmDlg, BarAttachDlg: barparm; DlSlide9Dlg), only what the bar dialogs touch, so
// that they compile and run here. Dropped at merge.
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{
		public static string str_path_display(string path) { return path.Replace("\\", "\\ ").Replace("/", "/ "); }
		public static string[] dwg_bkr_layouts(string dwt)
		{
			object[] k = new object[0];
			Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT" })?.getKeyList(ref k);
			return System.Array.ConvertAll(System.Array.FindAll(k, x => (string)x != "Model"), x => (string)x);
		}
		public static void dwg_bkr_read(string dwt, string dwt_path) { if (Main.cfgGet(new object[] { "*DWT*", dwt }) == null) Main.cfgSet(new object[] { "*DWT*", dwt }, Main.dwgInfo(dwt_path)); }
	}

	public partial class ath
	{
		public static DataItem dim_pos_sym_lst(int n, string app)
		{
			var d = new DataItem();
			if (n == 0) return d;
			d.set(new object[] { "ATH_LDR_1", "LABEL" }, "Einzeilig");
			d.set(new object[] { "ATH_LDR_1", "ROWS" }, 1);
			d.set(new object[] { "ATH_LDR_1", "GEN", "FRAME" }, 0);
			return d;
		}
		public static string[] dim_pos_layer() { return Main.matLayerAll(); }
	}
}

namespace SolriNia.Basics
{
	public static class BarAttachDlg
	{
		public static void image_bar(Gdx gdx, DtaFilePointer obj, DtaFilePointer parm) { gdx.AddDisplayList(Main.gdx_image_bar(obj, parm)); }
	}
}

namespace SolriNia.Dialoge
{
	public class DlSlide9Dlg : Form { public DlSlide9Dlg(string titel, string source, int bit, string use, int pos, string hlp) { Text = titel; } }
}
