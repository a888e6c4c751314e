// PENDING (branch objlib): minimal local versions of classes that other branches bring in (controls:
// ctl1, ctl2; ath and BarParmDlg: barparm), only what the object library's dialogs touch. Dropped at merge.
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Controls
{
	public class CplScrollLabel : TextBox { public CplScrollLabel() { ReadOnly = true; BorderStyle = BorderStyle.None; BackColor = SystemColors.Control; TabStop = false; } }
	public class cplTextBox : TextBox { public enum type { kString, kInt, kFloat, kAngle } public void setEditFlags(cplEditProp prop) { } }
	public class cplEditProp { public cplTextBox.type type = cplTextBox.type.kString; public int flag = 0; }
	public class CplLabelTextBox : cplTextBox
	{
		public void Validate(ref string label, string country) { Main.bezSet(ref label, Text.Trim(), country); Text = Main.bezGet(label, country); }
	}
	public class CplLabelEditButton : Button { public string Clicked(string label, string country) { return ""; } }
	public class CplErrorMsg : UserControl { Label l = new Label { AutoSize = true }; public CplErrorMsg() { Controls.Add(l); } public override string Text { get => l.Text; set => l.Text = value; } }
	public class CplCountryComboBox : ComboBox
	{
		CplMap_Unsorted<string, string> m = new CplMap_Unsorted<string, string>();
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			object[] keys = new object[0];
			Dlg.countrys()?.getKeyList(ref keys);
			foreach (string c in keys) { m.Add(c, Dlg.countrys().get(c).Value as string); Items.Add(m[c]); }
		}
		public void selectCountry(string country) { if (country == "") country = "49"; if (m.ContainsKey(country)) SelectedIndex = m.IndexOfKey(country); }
		public string getCountryCode(int index) { return index != -1 ? m.Keys[index] : ""; }
	}
	public class CplDisplayImage : PictureBox
	{
		Gdx g;
		public Gdx gdx() { return g ?? (g = new Gdx()); }
		public void zoomExtents() { Invalidate(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			var gi = new GdxInterface();
			gi.setDisplayList(gdx().getDisplayList());
			Point3d a = null, b = null, lo = null, hi = null; Matrix3d m = null;
			gi.getData(ref a, ref b, ref lo, ref hi, ref m);
			double s = System.Math.Min((Width - 20) / System.Math.Max(hi.x - lo.x, 1e-9), (Height - 20) / System.Math.Max(hi.y - lo.y, 1e-9));
			foreach (var it in gi.getDisplayList())
				for (int i = 0; i < it.geomVl.len(); i++)
				{
					Vertex v = it.geomVl.getVertex(i);
					e.Graphics.DrawLine(Pens.Black, (float)(10 + s * (v.p1.x - lo.x)), (float)(Height - 10 - s * (v.p1.y - lo.y)), (float)(10 + s * (v.p2.x - lo.x)), (float)(Height - 10 - s * (v.p2.y - lo.y)));
				}
		}
	}
	public class AthListboxProp { public CplListbox.type type; public lFormat format; public lUnit baseUnits = (lUnit)(-1), dispUnits = (lUnit)(-1); public int prec = 2; }
}

namespace SolriNia
{
	public partial class ath
	{
		public static bool objLibPiecesp(string typ) { return CplArray.Contains(new[] { "BAR", "SCORD", "BGR", "PANEL", "JOIN", "CSHEET", "ESHEET", "SECTION", "SURFACE", "FRAME", "RASTER", "EDGE", "WALL", "FRONT" }, typ); }
		public static bool bar_parmp(DtaFilePointer fp) { foreach (string k in new[] { "PLANANG", "PA", "GLAZING", "EXCHG", "STRUT", "STRETCH" }) if (fp != null && fp.get(new DataKey(k)) != null) return true; return false; }
	}
}

namespace SolriNia.Dialoge
{
	public class BarParmDlg { public static bool ath_bar_parm(object obj) { Main.cfgSet(new object[] { "*BAR_PARM*", "OBJ" }, obj); return false; } }
}
