using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A flow layout of CplModalPopup sections (and other controls) of which at most one is open;
	/// it scrolls where the open section does not fit.
	/// </summary>
	public class CplFlowLayoutForPopup : FlowLayoutPanel
	{
		public CplFlowLayoutForPopup()
		{
			AutoScroll = true;
		}

		/// <summary>Opens <paramref name="popup"/> and closes the other popups of the layout.</summary>
		public void UpdateView(CplModalPopup popup)
		{
			foreach (Control c in Controls)
			{
				CplModalPopup p = c as CplModalPopup;
				if (p == null) continue;
				if (p == popup) p.Expand();
				else p.Collapse();
			}
			if (popup != null && Controls.Contains(popup)) ScrollControlIntoView(popup);
		}

		/// <summary>Closes all popups of the layout.</summary>
		public void CloseAll()
		{
			UpdateView(null);
		}
	}
}
