// PENDING (branch constr2): tiny local versions of the controls and classes that other branches bring
// in (ctl1, ctl2, constr), only what RegionDlg, PipeDlg, DrillDlg and ScordDlg touch. Dropped at merge.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	public class cplTextBox : TextBox
	{
		public enum type { kString, kInt, kFloat, kAngle }
		public enum flag { REQ = 0x1, NNEGV = 0x4, POSV = 0, NEGV = 0, INST = 0, NPOSV = 0, NOINCR = 0 }
		double m_Val;
		public void setEditFlags(cplEditProp prop) { }
		public void setFormat(lFormat f) { }
		public bool setLUnits(lUnit b, lUnit d) { return true; }
		public void setVal(double d) { m_Val = d; Text = d.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture); Modified = false; }
		public bool getVal(ref double val)
		{
			if (!Modified) { val = m_Val; return true; }
			if (!double.TryParse(Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v)) return false;
			val = m_Val = v;
			return true;
		}
	}
	public class cplEditProp { public cplTextBox.type type; public lFormat format; public lUnit baseUnits; public int prec = 2, flag; }
	public class CplLabelTextBox : cplTextBox { public void Validate(ref string label, string country) { Main.bezSet(ref label, Text, country); } }
	public class CplErrorMsg : Label { public AutoSizeMode AutoSizeMode { get; set; } }
	public class CplNameLabel : Label { public void setTxt(DtaFilePointer obj) { string s = ""; obj?.get(new object[] { "", "NAME" }, ref s); Text = s; } }
	public class CplProdSysLabel : Label { public void setTxt(DtaFilePointer obj) { Text = ""; } }
	public class CplLabelEditButton : Button { public string Clicked(string label, string country) { return ""; } }
	public class CplCountryComboBox : ComboBox
	{
		public CplCountryComboBox() { Items.AddRange(new object[] { "DE", "EN" }); }
		public void selectCountry(string c) { SelectedIndex = Items.IndexOf(c); }
		public string getCountryCode(int i) { return i < 0 ? "" : (string)Items[i]; }
	}
	public class CplComboBox : ComboBox
	{
		public void addDataItemValues(DataItem d) { Items.Clear(); object[] k = { }; d.getKeyList(ref k); foreach (var x in k) { string s = ""; d.get(x, ref s); Items.Add(s); } }
		public void selectDataItemKey(object key, DataItem d) { object[] k = { }; d.getKeyList(ref k); SelectedIndex = Array.IndexOf(k, key); }
	}
	public class CplListbox : ListBox { public void Insert(int i, object item, bool nullVisible) { Items.Insert(i, item); } }
	public class AthFavoritCtrl : UserControl
	{
		public string ObjType { get; set; }
		public Button SaveBtn { get; } = new Button();
		public Button RestoreBtn { get; } = new Button();
		public AthFavoritCtrl() { Controls.Add(SaveBtn); Controls.Add(RestoreBtn); }
	}
	public class CplDisplayImage : PictureBox
	{
		Gdx m_gdx = new Gdx();
		public Gdx gdx() { return m_gdx; }
		public void zoomExtents() { }
	}
	public class CplScrollLabel : TextBox { public CplScrollLabel() { ReadOnly = true; } }
	public class CplTxtgenButton : Button
	{
		public bool openDlg(string objType) { return false; }
		public bool openDlg(string objType, DtaFilePointer fp) { return false; }
	}
	public class CplLayerButton : CplTxtgenButton { }
	public class CplHatchButton : CplTxtgenButton { }
	public class CplModalPopup_Check : UserControl
	{
		public Button InternalButton { get; } = new Button();
		public CheckBox InternalCheckBox { get; } = new CheckBox();
		public GroupBox InternalGroupBox { get; } = new GroupBox();
		public CplModalPopup_Check() { Controls.Add(InternalButton); Controls.Add(InternalCheckBox); Controls.Add(InternalGroupBox); }
	}
	public class CplFlowLayoutForPopup : FlowLayoutPanel
	{
		public void UpdateView(CplModalPopup_Check p) { foreach (Control c in Controls) if (c is CplModalPopup_Check q) q.InternalGroupBox.Visible = q == p; }
		public void CloseAll() { UpdateView(null); }
	}
}

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap label_settings => new Bitmap(32, 32);
		public static Bitmap layer_settings => new Bitmap(32, 32);
	}
}

namespace SolriNia.Dialoge
{
	public class HoleDlg { public static string outlLabel(DataItem gen) { string t = ""; gen?.get("TYPE", ref t); return t; } }
}
