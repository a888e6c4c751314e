using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// Asks how a front with attachments is reset: m_ret 1 resets the whole front, 2 only its
	/// attachments (the joints of its bars), 0 is Cancel.
	/// </summary>
	public class FrontResetDlg : CplForm
	{
		readonly RadioButton radio_all = new RadioButton(), radio_attach = new RadioButton();

		public FrontResetDlg()
		{
			radio_all.SetBounds(12, 12, 260, 20);
			radio_attach.SetBounds(12, 36, 260, 20);
			radio_all.Checked = true;
			Controls.Add(radio_all);
			Controls.Add(radio_attach);
			ClientSize = new Size(284, 100);
			panel4.Location = new Point(41, 66);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = btn_OK;
			CancelButton = btn_Cancel;
			btn_OK.Click += (s, e) => m_ret = radio_all.Checked ? 1 : 2;
			radio_all.Text = "Alles zurücksetzen";
			radio_attach.Text = "Nur Anschlüsse zurücksetzen";
			setFormText("ATH_FRONT_CS_034", "Fassadenelement");
		}
	}
}
