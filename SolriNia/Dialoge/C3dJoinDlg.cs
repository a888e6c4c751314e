using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// The extended join dialog of the front's join page (FrontPlusDlg, "Erweitert..."): it shows the
	/// join that FrontPlusDlg handed over in the configuration's *C3D_JOIN*, which FrontPlusDlg takes
	/// back when the dialog is closed with OK.
	/// </summary>
	public class C3dJoinDlg : CplForm
	{
		readonly TextBox tb_join = new TextBox();

		public C3dJoinDlg()
		{
			tb_join.SetBounds(12, 12, 360, 200);
			tb_join.Multiline = tb_join.ReadOnly = true;
			tb_join.ScrollBars = ScrollBars.Both;
			tb_join.Text = (Cpl_Net.Main.cfgGet("*C3D_JOIN*")?.ToString() ?? "").Replace("\n", "\r\n");
			Controls.Add(tb_join);
			ClientSize = new Size(384, 256);
			panel4.Location = new Point(141, 222);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = btn_OK;
			CancelButton = btn_Cancel;
			Text = "Stoss";
		}

		/// <summary>Shows the dialog on the join in *C3D_JOIN*; true where it was closed with OK.</summary>
		public static bool joinMenu()
		{
			C3dJoinDlg dlg = new C3dJoinDlg();
			dlg.ShowDialog();
			return dlg.m_ret == (int)eRet.ok;
		}
	}
}
