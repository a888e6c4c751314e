// PENDING (branch exp): minimal local versions of classes that other branches bring in (controls:
// ctl1; images: ctl1, ctl2; cpl.3: barparm), only what the export and annotation dialogs touch.
// Dropped at merge.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class cplTextBox : TextBox
	{
		public enum type { kString, kInt, kFloat, kAngle }
		type m_Type;
		public void setEditFlags(cplEditProp p) { m_Type = p.type; }
		public void setFormat(lFormat f) { }
		public bool getVal(ref double v) { double d; if (m_Type == type.kString || !double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false; v = d; return true; }
		public void setVal(double d) { Text = d.ToString("0.##", CultureInfo.InvariantCulture); }
	}
	public class cplEditProp { public cplTextBox.type type; public lFormat format; public lUnit baseUnits = (lUnit)(-1), dispUnits = (lUnit)(-1); public int prec = 2, flag; }
	public class CplLabelTextBox : cplTextBox { }
	public class CplScrollLabel : TextBox { public CplScrollLabel() { ReadOnly = true; BorderStyle = BorderStyle.None; BackColor = SystemColors.Control; TabStop = false; } }
	public class CplColumnProp { public CplDataGridView.DataType type; public lFormat format; public int flag; }
	public class CplDataGridView : DataGridView
	{
		public enum ColumnType { kTextbox }
		public enum DataType { kString }
		public CplDataGridView() { AllowUserToAddRows = false; RowHeadersVisible = false; }
		public void InsertColumn(string header, object width, ColumnType t, object[] param, CplColumnProp p) { Columns[Columns.Add("c" + Columns.Count, header)].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; }
		public bool UpdateLine(int i, object[] line) { if (i == RowCount) Rows.Add(line); else Rows[i].SetValues(line); return true; }
		public bool RemoveLinesFrom(int n) { while (RowCount > n) Rows.RemoveAt(n); return true; }
		public new void Clear() { Columns.Clear(); }
	}
	public class CplModalPopup : UserControl
	{
		public CplModalPopup() { InternalGroupBox.Visible = false; Controls.Add(InternalGroupBox); Controls.Add(InternalButton); }
		public Button InternalButton { get; } = new Button();
		public GroupBox InternalGroupBox { get; } = new GroupBox();
		public void Expand() { InternalGroupBox.Visible = true; }
		public void Collapse() { InternalGroupBox.Visible = false; }
	}
	public class CplFlowLayoutForPopup : FlowLayoutPanel
	{
		public void UpdateView(CplModalPopup popup) { foreach (Control c in Controls) if (c is CplModalPopup p) { if (p == popup) p.Expand(); else p.Collapse(); } }
		public void CloseAll() { UpdateView(null); }
	}
	public class CplTxtgenButton : Button { public bool openDlg(string objType, DtaFilePointer objFP) { return false; } }
}

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap annoscale => new Bitmap(16, 16);
		public static Bitmap label_settings => new Bitmap(32, 32);
		public static Bitmap attention => new Bitmap(14, 14);
	}
}

namespace SolriNia
{
	public partial class cpl
	{
		public static string acad_scale_search(double scale)
		{
			DataItem l = Main.acad_scale_list();
			object[] keys = new object[0];
			l.getKeyList(ref keys);
			double rndl = 0;
			Main.cfgGet("_RNDL", ref rndl);
			foreach (object k in keys) { double v = 0; string n = ""; if (l.get(new object[] { k, "SCALE" }, ref v) && scale > v - rndl && scale < v + rndl && l.get(new object[] { k, "NAME" }, ref n)) return n; }
			return "";
		}
		public static string str_fromscale(double m) { return m == 0 || m == 1 ? "1:1" : m > 1 ? "1:" + m.ToString("0.##", CultureInfo.InvariantCulture) : (1 / m).ToString("0.##", CultureInfo.InvariantCulture) + ":1"; }
	}
}
