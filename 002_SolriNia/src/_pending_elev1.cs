// Local versions of classes that other issues bring in (ElemDlg, ElemCutDlg, DlDimsetOutlADlg), with
// what the elevation dialogs call, until they are on main (dropped at merge).
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	public class ElemDlg
	{
		/// <summary>The axis of field <paramref name="skey0"/> that <paramref name="px"/> lies on, -1 for none.</summary>
		public static int cpl_elem_img_get_axis(Vertex3ArrayEx erg, Point3d px, string skey0)
		{
			for (int i = 0; i < erg.len(); i++)
				for (int j = 0; j < erg.getVertex2ArrayEx(i).len(); j++)
				{
					var x = erg.getVertex2ArrayEx(i).getVertexArrayEx(j);
					if (x.getStr() == "AXIS\\" + skey0 && x.getVl().isPoint(px)) return x.getData();
				}
			return -1;
		}

		/// <summary>The field one level below <paramref name="stack0"/> whose area holds <paramref name="px"/>; none where no field does.</summary>
		public static string[] cpl_elem_img_get_field(Vertex3ArrayEx erg, Point3d px, string[] stack0)
		{
			string[] res = new string[0];
			for (int i = 0; i < erg.len(); i++)
				for (int j = 0; j < erg.getVertex2ArrayEx(i).len(); j++)
				{
					var x = erg.getVertex2ArrayEx(i).getVertexArrayEx(j);
					string[] f = x.getStr().Split('\\');
					if (f[0] == "FIELD" && f.Length == stack0.Length + 2 && Main.gVlPtInside(x.getVl(), px)) res = CplArray.RemoveAt(f, 0);
				}
			return res;
		}
	}

	public class ElemCutDlg : CplForm { }

	public class DlDimsetOutlADlg
	{
		public static void cpl_dl_dimset_outl_a(bool auto, string _appl, string _hlp) { }
	}
}
