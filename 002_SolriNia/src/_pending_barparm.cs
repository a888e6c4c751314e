// Tiny local versions of the general controls that BarParmDlg uses, until branch ctl1 lands them on
// main (dropped at that merge).
using System.Globalization;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class cplTextBox : TextBox
	{
		public enum type { kString, kInt, kFloat, kAngle }
		type m_Type;
		int m_Prec = 2, m_Flags;
		double m_Val;

		public void setEditFlags(cplEditProp p) { m_Type = p.type; m_Prec = p.prec; m_Flags = p.flag; }

		public bool getVal(ref double val)
		{
			if (m_Type == type.kString) return false;
			if (!Modified) { val = m_Val; return true; }
			double.TryParse(Text.TrimEnd('°'), NumberStyles.Float, CultureInfo.InvariantCulture, out val);
			if (m_Type == type.kAngle && (m_Flags & 0x80) == 0) val = Main.gRad(val);
			return true;
		}

		public void setVal(double d)
		{
			m_Val = d;
			if (m_Type == type.kAngle && (m_Flags & 0x80) == 0) d = Main.gDeg(d);
			Text = System.Math.Round(d, m_Prec).ToString(CultureInfo.InvariantCulture) + (m_Type == type.kAngle ? "°" : "");
			Modified = false;
		}
	}

	public class cplEditProp
	{
		public cplTextBox.type type;
		public lFormat format;
		public lUnit baseUnits = (lUnit)(-1);
		public int prec = 2, flag;
	}

	public class CplModalPopup : UserControl
	{
		public Button InternalButton { get; } = new Button { Name = "InternalButton" };
		public GroupBox InternalGroupBox { get; } = new GroupBox { Name = "InternalGroupBox" };
		public CplModalPopup() { Controls.Add(InternalGroupBox); Controls.Add(InternalButton); }
	}

	public class CplFlowLayoutForPopup : FlowLayoutPanel
	{
		public void UpdateView(CplModalPopup popup)
		{
			foreach (Control c in Controls)
				if (c is CplModalPopup p) p.InternalGroupBox.Visible = p == popup;
		}
		public void CloseAll() { UpdateView(null); }
	}

	public class CplDisplayImage : PictureBox
	{
		readonly Gdx m_gdx = new Gdx();
		public Gdx gdx() { return m_gdx; }
		public void zoomExtents() { Invalidate(); }
	}
}
