using System.Drawing;
using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A preview picture of a choice among several (as in a list of pictures): a CplDisplayImage
	/// framed in the selection colour while Selected.
	/// </summary>
	public class CplDiaImage : CplDisplayImage
	{
		private bool m_selected;

		/// <summary>Whether the picture is the chosen one; setting it redraws the frame.</summary>
		public bool Selected
		{
			get { return m_selected; }
			set { m_selected = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (!m_selected) return;
			using (Pen pen = new Pen(SystemColors.Highlight, 3))
				pe.Graphics.DrawRectangle(pen, 1, 1, ClientSize.Width - 3, ClientSize.Height - 3);
		}
	}
}
