using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A label for texts that may be longer than the label: a read-only text box without border or
	/// tab stop, in which a long text can be scrolled with the mouse or the cursor keys.
	/// </summary>
	public class CplScrollLabel : TextBox
	{
		public CplScrollLabel()
		{
			ReadOnly = true;
			BorderStyle = BorderStyle.None;
			BackColor = SystemColors.Control;
			TabStop = false;
		}
	}
}
