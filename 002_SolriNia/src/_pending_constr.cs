// PENDING (branch constr): minimal local versions of the controls and art that branches ctl1/ctl2
// bring in, only what the construction dialogs touch, so that they compile and run here. Dropped at merge.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Controls
{
	public class CplDisplayImage : PictureBox
	{
		Gdx m_gdx;
		public Gdx gdx() { return m_gdx ?? (m_gdx = new Gdx()); }
		public void zoomExtents() { Invalidate(); }
		double _s, _ox, _oy;
		void Fit()
		{
			Point3d a = null, b = null;
			gdx().extmaxGet(ref a, ref b);
			_s = Math.Min((Width - 8) / Math.Max(b.x - a.x, 1e-9), (Height - 8) / Math.Max(b.y - a.y, 1e-9));
			_ox = Width / 2.0 - _s * (a.x + b.x) / 2; _oy = Height / 2.0 + _s * (a.y + b.y) / 2;
		}
		public Point3d GetPoint(Point p0) { if (m_gdx == null) return null; Fit(); return new Point3d((p0.X - _ox) / _s, (_oy - p0.Y) / _s); }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_gdx == null) return;
			Fit();
			foreach (var it in m_gdx.getDisplayList())
			{
				var vls = new System.Collections.Generic.List<VertexArray>();
				if (it.type == 1) vls.Add(it.geomVl);
				else if (it.type == 3) for (int i = 0; i < it.geomReg.len(); i++) vls.Add(it.geomReg.getVertexArray(i));
				else if (it.type == 5) for (int i = 0; i < it.geomTxt.len(); i++) for (int j = 0; j < it.geomTxt.getVertex2Array(i).len(); j++) vls.Add(it.geomTxt.getVertex2Array(i).getVertexArray(j));
				foreach (var vl in vls)
					for (int i = 0; i < vl.len(); i++)
					{
						var p = new VertexArray(vl.getTransformedCopy(it.mtx).getVertex(i)).pts(true, Math.PI / 18);
						for (int k = 1; k < p.len(); k++)
							e.Graphics.DrawLine(Pens.Black, (float)(p.getPt(k - 1).x * _s + _ox), (float)(_oy - p.getPt(k - 1).y * _s), (float)(p.getPt(k).x * _s + _ox), (float)(_oy - p.getPt(k).y * _s));
					}
			}
		}
	}

	public class CplComboBox : ComboBox
	{
		public void addDataItemValues(DataItem data)
		{
			Items.Clear();
			object[] keys = new object[0];
			if (data != null) data.getKeyList(ref keys);
			foreach (object k in keys) { string v = ""; data.get(k, ref v); if (v.Length > 0) Items.Add(v); }
		}
		public void selectDataItemKey(object key, DataItem data)
		{
			object[] keys = new object[0];
			if (key != null && data != null && data.getKeyList(ref keys) && CplArray.Contains(keys, key)) SelectedIndex = CplArray.IndexOf(keys, key);
		}
	}

	public class CplCountryComboBox : ComboBox
	{
		string[] _codes = new string[0];
		protected override void OnCreateControl() { base.OnCreateControl(); init(); }
		public void init()
		{
			DataItem d = Dlg.countrys();
			Items.Clear();
			_codes = new string[0];
			if (d != null) d.getKeyList(ref _codes);
			foreach (string c in _codes) { string v = ""; d.get(c, ref v); Items.Add(v); }
		}
		public void selectCountry(string country) { if (!IsHandleCreated) init(); if (country == "") country = "49"; int i = Array.IndexOf(_codes, country); if (i >= 0) SelectedIndex = i; }
		public string getCountryCode(int index) { return index != -1 ? _codes[index] : ""; }
	}

	public class CplErrorMsg : UserControl { public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } } protected override void OnPaint(PaintEventArgs e) { e.Graphics.DrawString(Text, Font, Brushes.Red, 0, 0); } }

	public class CplLabelEditButton : Button { public string Clicked(string label, string country) { return ""; } }

	public class CplNameLabel : Label { public void setTxt(DtaFilePointer obj) { } }

	public class CplProdSysLabel : Label { public void setTxt(DtaFilePointer obj) { } }

	public class CplScrollLabel : TextBox { public CplScrollLabel() { ReadOnly = true; BorderStyle = BorderStyle.None; } }

	public class AthFavoritCtrl : UserControl
	{
		public string ObjType { get; set; }
		public Button SaveBtn { get; } = new Button();
		public Button RestoreBtn { get; } = new Button();
	}

	public class CplTxtgenButton : Button
	{
		public bool openDlg(string objType, ref DataItem data) { return false; }
		public bool openDlg(string objType) { return false; }
	}
	public class CplLayerButton : Button
	{
		public bool openDlg(string objType, ref DataItem data) { return false; }
		public bool openDlg(string objType) { return false; }
	}
	public class CplHatchButton : Button { public bool openDlg(string objType, ref DataItem data) { return false; } }

	public class cplTextBox : TextBox
	{
		public enum type { kString, kInt, kFloat, kAngle }
		type _t = type.kFloat; int _prec = 2;
		public void setEditFlags(cplEditProp p) { _t = p.type; _prec = p.prec; }
		public bool setEditFlags(AttributeMgr mgr, string clue) { return true; }
		public bool getVal(ref double val)
		{
			if (!double.TryParse(Text.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d)) return false;
			val = _t == type.kAngle ? Main.gRad(d) : d;
			return true;
		}
		public void setVal(double d) { Text = (_t == type.kAngle ? Main.gDeg(d) : d).ToString("0.##########".Substring(0, 2 + Math.Max(0, _prec)).TrimEnd('.'), System.Globalization.CultureInfo.InvariantCulture); }
	}
	public class CplLabelTextBox : cplTextBox
	{
		public void Validate(ref string label, string country) { Main.bezSet(ref label, Text.Trim(), country); Text = Main.bezGet(label, country); }
	}
	public class cplEditProp
	{
		public cplTextBox.type type = cplTextBox.type.kString;
		public lFormat format;
		public lUnit baseUnits = (lUnit)(-1);
		public int prec = 2, flag;
	}
}

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap annoscale => new Bitmap(16, 16);
		public static Bitmap label_settings => new Bitmap(32, 32);
		public static Bitmap layer_settings => new Bitmap(32, 32);
	}
}

namespace SolriNia
{
	public partial class cpl
	{
		public static double ldrTxtHeff(DataItem gen)
		{
			if (gen == null) return 0;
			int anno = 0;
			string dimstyle = "";
			gen.get("DIMSTYLE", ref dimstyle);
			double dimtxt = 0, scale = 0;
			if (!gen.get("DIMTXT", ref dimtxt)) dimtxt = Convert.ToDouble(Main.acadDimstyleGet(dimstyle, "DIMTXT", true));
			if (gen.get("ANNOSCALE", ref anno) && anno == 1) scale = 1.0 / Convert.ToDouble(Main.acadGetVar("cannoscalevalue"));
			else if (!gen.get("DIMSCALE", ref scale)) scale = Convert.ToDouble(Main.acadGetVar("dimscale"));
			return dimtxt * scale;
		}
	}
}

namespace SolriNia.Dialoge
{
	public class LdrScalesDlg { public static double[] menu(double[] scales, int init, string hlp) { return null; } }
	public class GridDlg { public static DataItem cpl_dim_init_new(string source) { throw new NotImplementedException("pending: GridDlg"); } }
}
