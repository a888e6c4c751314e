// Members of other areas of the core library's replacement that the controls of branch ctl1 call,
// written here until those areas land (each names its area); at a merge one copy of each is kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Cpl_Net
{
	// area: dialogs (logic)
	/// <summary>The surroundings of a dialog of the core library.</summary>
	public partial class DlgEnv { }

	// area: dialogs (logic)
	public static partial class Dlg
	{
		/// <summary>How a dialog was closed.</summary>
		public enum RetVal { kCancel, kOk }

		/// <summary>
		/// The dialog that edits the label <paramref name="label"/> (one text a country, see
		/// Main.bezGet): a box for each country of countrys() (else for <paramref name="country"/>),
		/// that country's first. On OK <paramref name="text"/> gets the edited label.
		/// </summary>
		public static RetVal LabelEdit(DlgEnv env, ref string text, int label_id, string label, string country)
		{
			var codes = new List<string> { country ?? "-1" };
			object[] keys = new object[0];
			DataItem cs = countrys();
			if (cs != null) cs.getKeyList(ref keys);
			foreach (object k in keys) if (!codes.Contains(k.ToString())) codes.Add(k.ToString());
			if (keys.Length > 0 && !Array.Exists(keys, k => k.ToString() == country)) codes.RemoveAt(0);
			using (var f = new Form { Text = Main.getMsg("CPL_LABEL", "Bezeichnung"), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, ClientSize = new Size(330, codes.Count * 28 + 50) })
			{
				var boxes = new TextBox[codes.Count];
				for (int i = 0; i < codes.Count; i++)
				{
					string name = codes[i];
					if (cs != null) cs.get(codes[i], ref name);
					f.Controls.Add(new Label { Text = name, Location = new Point(8, 12 + i * 28), AutoSize = true });
					f.Controls.Add(boxes[i] = new TextBox { Text = Main.bezGet(label, codes[i]), Location = new Point(100, 8 + i * 28), Width = 220 });
				}
				var ok = new Button { Text = Main.getMsg("DLG_001", "Ok"), DialogResult = DialogResult.OK, Location = new Point(164, codes.Count * 28 + 16) };
				var cancel = new Button { Text = Main.getMsg("DLG_002", "Abbrechen"), DialogResult = DialogResult.Cancel, Location = new Point(245, codes.Count * 28 + 16) };
				f.Controls.Add(ok); f.Controls.Add(cancel);
				f.AcceptButton = ok; f.CancelButton = cancel;
				if (f.ShowDialog() != DialogResult.OK) return RetVal.kCancel;
				string result = label;
				for (int i = 0; i < codes.Count; i++) Main.bezSet(ref result, boxes[i].Text.Trim(), codes[i]);
				text = result;
				return RetVal.kOk;
			}
		}
	}

	// area: geometry (geo)
	public partial class Matrix3d
	{
		/// <summary>Sets this matrix to the coordinate system at <paramref name="origin"/> with the given axes (the images of the unit axes).</summary>
		public Matrix3d setCoordSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
		{
			setToIdentity();
			Vector3d[] c = { xAxis, yAxis, zAxis, origin.asVector() };
			for (int j = 0; j < 4; j++) { m[0, j] = c[j].x; m[1, j] = c[j].y; m[2, j] = c[j].z; }
			return this;
		}
	}

	public static partial class Main
	{
		// area: preview drawing (geo)
		/// <summary>
		/// Draws the display list of <paramref name="gd"/> as a picture of <paramref name="width"/>
		/// by <paramref name="height"/> pixels on white: its view (else its extents) fitted in, then
		/// its matrix; lines, region and text outlines and points, each in its colour (black for
		/// white), hidden items (flag 4) left out. The picture goes to <paramref name="file"/> (PNG),
		/// with no file to the clipboard.
		/// </summary>
		public static bool refreshWmf(GdxInterface gd, string file, int height, int width)
		{
			Point3d vMin = null, vMax = null, eMin = null, eMax = null;
			Matrix3d zoom = null;
			gd.getData(ref vMin, ref vMax, ref eMin, ref eMax, ref zoom);
			if (vMin.distanceTo(vMax) == 0) { vMin = eMin; vMax = eMax; }
			double dx = vMax.x - vMin.x, dy = vMax.y - vMin.y;
			double s = Math.Min(dx > 0 ? (width - 8) / dx : double.MaxValue, dy > 0 ? (height - 8) / dy : double.MaxValue);
			if (s == double.MaxValue || s <= 0) s = 1;
			Matrix3d view = zoom.multiply(new Matrix3d().setCoordSystem(new Point3d(width / 2.0 - s * (vMin.x + vMax.x) / 2, height / 2.0 + s * (vMin.y + vMax.y) / 2), new Vector3d(s, 0), new Vector3d(0, -s), new Vector3d(0, 0, s)));
			using (var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height)))
			{
				using (var g = Graphics.FromImage(bmp))
				{
					g.Clear(System.Drawing.Color.White);
					foreach (var it in gd.getDisplayList())
					{
						if ((it.flag & 4) != 0) continue;
						var vls = new List<VertexArray>();
						if (it.type == 1) vls.Add(it.geomVl);
						else if (it.type == 2) vls.Add(new VertexArray(new Vertex(it.geomPt, it.geomPt.move(new Vector3d(1 / s, 0)))));
						else if (it.type == 3) vls.AddRange(it.geomReg.L);
						else if (it.type == 5) foreach (var r in it.geomTxt.L) vls.AddRange(r.L);
						System.Drawing.Color c = it.color.asColor();
						using (var pen = new Pen(c.ToArgb() == System.Drawing.Color.White.ToArgb() ? System.Drawing.Color.Black : c))
							foreach (var vl in vls)
								foreach (var v in vl.getTransformedCopy(view.multiply(it.directionMtx.multiply(it.mtx))).V)
								{
									var p = new VertexArray(v).pts(true, Math.PI / 18).P.ConvertAll(q => new PointF((float)q.x, (float)q.y));
									g.DrawLines(pen, p.ToArray());
								}
					}
				}
				if (file == null) Clipboard.SetImage(bmp);
				else bmp.Save(file);
			}
			return true;
		}

		// area: units and formats (cplath)
		/// <summary>Converts <paramref name="val"/> from unit <paramref name="from"/> to the drawing's unit; false, and val unchanged, where either has no length.</summary>
		public static bool acad_unit_cv(ref double val, lUnit from) { return acad_unit_cv(ref val, from, acadUnitGet()); }

		// area: units and formats (cplath)
		/// <summary>
		/// The precision to show a value of <paramref name="unit"/> with: <paramref name="prec"/>
		/// decimals (for architectural and fractional forms the smallest fraction is 1/2^prec);
		/// where the unit is -1 (automatic), the drawing's LUPREC where it has one.
		/// </summary>
		public static int precision(int prec, lUnit unit, lFormat format)
		{
			object luprec = (int)unit == -1 ? acadGetVar("LUPREC") : null;
			if (luprec != null) prec = Convert.ToInt32(luprec);
			return Math.Max(0, prec);
		}

		// area: units and formats (cplath)
		/// <summary>
		/// The number that <paramref name="s"/> begins with, as cplRtoS writes it: a decimal (point or
		/// comma), a fraction "14 1/2", or feet and inches 1'-2 1/2" (in inches); what follows it,
		/// such as a degree sign, is ignored. 0 where it holds none.
		/// </summary>
		public static double cplAtoF(string s)
		{
			Match m = Regex.Match(s ?? "", @"^\s*(-)?\s*(?:(\d+(?:[.,]\d*)?)'\s*-?\s*)?(?:(\d+)/(\d+)|(\d+(?:[.,]\d*)?)(?:\s+(\d+)/(\d+))?)?");
			Func<int, double> num = i => m.Groups[i].Success ? double.Parse(m.Groups[i].Value.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
			Func<int, double> frac = i => m.Groups[i].Success && num(i + 1) != 0 ? num(i) / num(i + 1) : 0;
			double v = num(2) * 12 + num(5) + frac(3) + frac(6);
			return m.Groups[1].Success ? -v : v;
		}

		// area: object library (logic)
		/// <summary>The product and system that the library object open in <paramref name="obj"/> belongs to (its header's PROD and SYS) as a folder path, e.g. "R60\Fenster".</summary>
		public static string lobjProdSys(DtaFilePointer obj)
		{
			string prod = "", sys = "";
			if (obj == null) return "";
			obj.get(new object[] { "", "PROD" }, ref prod);
			obj.get(new object[] { "", "SYS" }, ref sys);
			return libFolderPath(Array.FindAll(new[] { prod, sys }, s => s.Length > 0));
		}

		// area: object/type helpers (cplath)
		/// <summary>
		/// Takes the values of the generic data <paramref name="gen"/> into its type's presets in
		/// <paramref name="props"/> (the configuration's *ATH_OBJ_PROP*, keyed "*TYPE*"): each preset
		/// that gen holds gets gen's value.
		/// </summary>
		public static void objPresetSync(DataItem gen, DataItem props)
		{
			string type = "";
			if (gen == null || props == null || !gen.get("TYPE", ref type)) return;
			DataItem preset = props.get("*" + type + "*");
			if (preset == null) return;
			object[] keys = new object[0];
			preset.getKeyList(ref keys);
			foreach (object k in keys)
				if (gen.get(new object[] { k }) != null) preset.set(new object[] { k }, gen.get(new object[] { k }));
		}
	}
}
