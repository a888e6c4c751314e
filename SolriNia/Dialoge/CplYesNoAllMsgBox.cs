using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// A message box with the buttons Yes, No, Yes to all and No to all; ShowDialog answers with the
	/// button pressed, Error where the box is closed without one.
	/// </summary>
	public class CplYesNoAllMsgBox : Form
	{
		readonly Label _message = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };
		readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
		MsgBoxResult _result = MsgBoxResult.Error;

		public CplYesNoAllMsgBox()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(460, 140);
			Controls.Add(_message);
			Controls.Add(_buttons);
			AddButton(MsgBoxResult.NoToAll, "Nein, alle");
			AddButton(MsgBoxResult.YesToAll, "Ja, alle");
			AddButton(MsgBoxResult.No, "Nein");
			AcceptButton = AddButton(MsgBoxResult.Yes, "Ja");
		}

		Button AddButton(MsgBoxResult result, string text)
		{
			var b = new Button { Text = text, Width = 100 };
			b.Click += (s, e) => { _result = result; Close(); };
			_buttons.Controls.Add(b);
			return b;
		}

		/// <summary>The text shown above the buttons.</summary>
		public string Message
		{
			get { return _message.Text; }
			set { _message.Text = value; }
		}

		/// <summary>Shows the box modally and answers with the button pressed.</summary>
		public new MsgBoxResult ShowDialog()
		{
			_result = MsgBoxResult.Error;
			base.ShowDialog();
			return _result;
		}
	}
}
