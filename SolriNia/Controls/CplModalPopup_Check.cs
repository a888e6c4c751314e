using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A CplModalPopup with a check box before its header button (InternalCheckBox), which switches
	/// the section's feature on or off; the dialog handles its CheckedChanged.
	/// </summary>
	public class CplModalPopup_Check : CplModalPopup
	{
		private readonly CheckBox m_checkBox = new CheckBox();

		public CplModalPopup_Check()
		{
			m_checkBox.Name = "InternalCheckBox";
			m_checkBox.Location = new Point(3, 5);
			m_checkBox.Size = new Size(15, 14);
			InternalButton.Location = new Point(24, 0);
			InternalButton.Size = new Size(302, 23);
			Controls.Add(m_checkBox);
			m_checkBox.BringToFront();
		}

		/// <summary>The check box before the header button.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CheckBox InternalCheckBox { get { return m_checkBox; } }
	}
}
