using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A section of a dialog that opens below its header button: InternalButton is the header,
	/// InternalGroupBox the section, shown by Expand and hidden by Collapse. The dialog handles the
	/// button's Click and opens its sections through CplFlowLayoutForPopup.UpdateView, which keeps
	/// one section of the flow layout open.
	/// </summary>
	public class CplModalPopup : UserControl
	{
		private readonly Button m_button = new Button();
		private readonly GroupBox m_groupBox = new GroupBox();
		private bool m_open;

		public CplModalPopup()
		{
			m_button.Name = "InternalButton";
			m_button.Location = new Point(3, 0);
			m_button.Size = new Size(323, 23);
			m_groupBox.Name = "InternalGroupBox";
			m_groupBox.Location = new Point(3, 26);
			m_groupBox.Size = new Size(323, 57);
			m_groupBox.Visible = false;
			Controls.Add(m_groupBox);
			Controls.Add(m_button);
		}

		/// <summary>The header button; its Click is the dialog's.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Button InternalButton { get { return m_button; } }

		/// <summary>The section that holds the popup's controls.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GroupBox InternalGroupBox { get { return m_groupBox; } }

		/// <summary>Opens the section.</summary>
		public void Expand() { m_open = true; m_groupBox.Visible = true; }

		/// <summary>Closes the section.</summary>
		public void Collapse() { m_open = false; m_groupBox.Visible = false; }

		/// <summary>
		/// With AutoSize, the popup keeps its width and reaches down to its button, or to its
		/// section while that is open.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			Control last = m_open ? (Control)m_groupBox : m_button;
			return new Size(Width, last.Bottom + last.Margin.Bottom + Padding.Bottom);
		}
	}
}
