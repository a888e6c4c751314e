// Replacement of the core library's side of the dialogs' preview drawing: colours (CAD colour
// index or true colour), hatch settings, the display list as it passes between graphics
// (GdxInterface, DisplayItemInterface) and its drawing as a picture (refreshWmf), the host's
// background colour (AppPtr), colours' names, colours as data, and the conversion of text to geometry.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cpl_Net
{
	/// <summary>A colour: a CAD colour index (1-255; 0 by block, 256 by layer, -1 none) or a true colour.</summary>
	public partial class Color
	{
		int _index = -1, _rgb = -1;

		public Color() { }
		public Color(Color o) { _index = o._index; _rgb = o._rgb; }

		/// <summary>The colour index; for a true colour the nearest index.</summary>
		public int colorIndex() { return _index; }
		public void setColorIndex(int i) { _index = i; _rgb = -1; }
		/// <summary>Sets a true colour given as an OLE colour (0x00BBGGRR).</summary>
		public void setOleColor(int ole) { SetRgb(((ole & 0xFF) << 16) | (ole & 0xFF00) | ((ole >> 16) & 0xFF)); }
		/// <summary>Turns the colour into its complement (as a true colour).</summary>
		public void invert() { SetRgb(~Rgb & 0xFFFFFF); }
		/// <summary>The colour to draw with; no index, by block and by layer draw as index 7.</summary>
		public System.Drawing.Color asColor() { return System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(Rgb)); }

		int Rgb => _rgb >= 0 ? _rgb : Aci(_index >= 1 && _index <= 255 ? _index : 7);

		void SetRgb(int rgb)
		{
			_rgb = rgb;
			int best = int.MaxValue;
			for (int i = 1; i <= 255; i++)
			{
				int a = Aci(i), d = Sq((a >> 16) - (rgb >> 16)) + Sq((a >> 8 & 255) - (rgb >> 8 & 255)) + Sq((a & 255) - (rgb & 255));
				if (d < best) { best = d; _index = i; }
			}
		}

		static int Sq(int v) { return v * v; }

		/// <summary>The RGB value of a CAD colour index: 1-9 fixed, 10-249 24 hues in 5 shades each full and half saturated, 250-255 greys.</summary>
		static int Aci(int i)
		{
			if (i < 10) return new[] { 0, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 }[i];
			if (i >= 250) { int g = (int)(51 + (i - 250) * 40.8); return g << 16 | g << 8 | g; }
			double v = new[] { 255, 165, 127, 76, 38 }[i % 10 / 2], c = v * (i % 2 == 1 ? 0.5 : 1), h = (i / 10 - 1) * 15 / 60.0;
			double x = c * (1 - Math.Abs(h % 2 - 1)), m = v - c;
			double[] rgb = h < 1 ? new[] { c, x, 0 } : h < 2 ? new[] { x, c, 0 } : h < 3 ? new[] { 0, c, x } : h < 4 ? new[] { 0, x, c } : h < 5 ? new[] { x, 0, c } : new[] { c, 0, x };
			return (int)(rgb[0] + m) << 16 | (int)(rgb[1] + m) << 8 | (int)(rgb[2] + m);
		}

		internal int TrueRgb => _rgb;

		/// <summary>The colour as text: its index, or "r,g,b" for a true colour.</summary>
		public override string ToString() { return _rgb >= 0 ? (_rgb >> 16) + "," + (_rgb >> 8 & 255) + "," + (_rgb & 255) : _index.ToString(); }

		/// <summary>Sets a true colour given as 0xRRGGBB.</summary>
		public void setColor(int rgb) { SetRgb(rgb & 0xFFFFFF); }
	}

	/// <summary>A hatch: pattern name, angle, scale and whether it is crossed.</summary>
	public partial class HatchPropGdx
	{
		public string pattern = "";
		public double angle, scale = 1;
		public bool cross;

		public HatchPropGdx() { }
		public HatchPropGdx(HatchPropGdx o) : this(o.pattern, o.angle, o.scale, o.cross) { }
		public HatchPropGdx(string pattern, double angle, double scale, bool cross) { this.pattern = pattern ?? ""; this.angle = angle; this.scale = scale; this.cross = cross; }
	}

	/// <summary>One display list item as it passes between graphics; unset values read as their defaults (null sets the default).</summary>
	public partial class DisplayItemInterface
	{
		public int type;
		public uint flag, l_thickn;
		public double[] line_type;
		public double lt_scale = 1, pdSize, hpAng, hpSpace = 1;
		public int pdMode = -1;
		public bool hpDouble;

		int[] _stack = new int[0];
		Matrix3d _mtx = new Matrix3d(), _dmtx = new Matrix3d();
		string _hp = "", _dv = "", _txt = "", _align = "";
		Vector3d _hvc = new Vector3d();
		Point3d _pt = new Point3d();
		VertexArray _vl = new VertexArray();
		Vertex2Array _reg = new Vertex2Array();
		Vertex3Array _regl = new Vertex3Array();
		Color _col = new Color(), _fcol = new Color();

		public int[] stack { get => _stack; set => _stack = value ?? new int[0]; }
		public Matrix3d mtx { get => _mtx; set => _mtx = value ?? new Matrix3d(); }
		public Matrix3d directionMtx { get => _dmtx; set => _dmtx = value ?? new Matrix3d(); }
		public string hpMode { get => _hp; set => _hp = value ?? ""; }
		public string directionView { get => _dv; set => _dv = value ?? ""; }
		public string txt { get => _txt; set => _txt = value ?? ""; }
		public string txtAlign { get => _align; set => _align = value ?? ""; }
		public Vector3d directionHvc { get => _hvc; set => _hvc = value ?? new Vector3d(); }
		public Point3d geomPt { get => _pt; set => _pt = value ?? new Point3d(); }
		public VertexArray geomVl { get => _vl; set => _vl = value ?? new VertexArray(); }
		public Vertex2Array geomReg { get => _reg; set => _reg = value ?? new Vertex2Array(); }
		public Vertex3Array geomTxt { get => _regl; set => _regl = value ?? new Vertex3Array(); }
		public Color color { get => _col; set => _col = value ?? new Color(); }
		public Color fcolor { get => _fcol; set => _fcol = value ?? new Color(); }
	}

	/// <summary>A display list passed between graphics, with the view extents and matrix of the graphic it came from.</summary>
	public partial class GdxInterface
	{
		List<DisplayItemInterface> _list = new List<DisplayItemInterface>();
		Point3d _min = new Point3d(), _max = new Point3d();
		Matrix3d _mtx = new Matrix3d();

		public void setDisplayList(List<DisplayItemInterface> l) { _list = new List<DisplayItemInterface>(l ?? new List<DisplayItemInterface>()); }
		public List<DisplayItemInterface> getDisplayList() { return new List<DisplayItemInterface>(_list); }

		public void setData(Point3d viewMin, Point3d viewMax, Matrix3d mtx) { _min = new Point3d(viewMin); _max = new Point3d(viewMax); _mtx = new Matrix3d(mtx); }

		/// <summary>
		/// The view extents and matrix given by setData, and the extents of the items' geometry
		/// (lines, points, region borders, text outlines, each through its matrix and direction
		/// matrix; items flagged not to count, 8, left out).
		/// </summary>
		public void getData(ref Point3d viewMin, ref Point3d viewMax, ref Point3d extMin, ref Point3d extMax, ref Matrix3d mtx)
		{
			viewMin = new Point3d(_min); viewMax = new Point3d(_max); mtx = new Matrix3d(_mtx);
			Point3d a = null, b = null;
			foreach (var it in _list)
			{
				if ((it.flag & 8) != 0) continue;
				var vls = new List<VertexArray>();
				if (it.type == 1) vls.Add(it.geomVl);
				else if (it.type == 2) vls.Add(new VertexArray(new Vertex(it.geomPt, it.geomPt)));
				else if (it.type == 3 && it.geomReg.len() > 0) vls.Add(it.geomReg.getVertexArray(0));
				else if (it.type == 5) foreach (var r in it.geomTxt.L) if (r.len() > 0) vls.Add(r.getVertexArray(0));
				foreach (var vl in vls)
					foreach (var v in vl.getTransformedCopy(it.directionMtx.multiply(it.mtx)).V) v.Extend(ref a, ref b);
			}
			extMin = a ?? new Point3d(); extMax = b ?? new Point3d();
		}
	}

	/// <summary>The host application as the preview drawing sees it.</summary>
	public static class AppPtr
	{
		/// <summary>The background colour of the host's drawing window as an OLE colour; the stand-in host has none, so the system's window colour.</summary>
		public static int BgColor() { return ColorTranslator.ToOle(SystemColors.Window); }
	}

	public static partial class Main
	{
		/// <summary>Reads a colour from data: a colour index, or a true colour as three numbers red, green, blue.</summary>
		public static bool colorFromData(ref Color c, DataItem d)
		{
			int i = 0; double[] rgb = null;
			if (d == null) return false;
			if (d.get(null, ref i)) { c.setColorIndex(i); return true; }
			if (!d.get(null, ref rgb) || rgb.Length != 3) return false;
			c.setOleColor((int)rgb[0] | (int)rgb[1] << 8 | (int)rgb[2] << 16);
			return true;
		}

		/// <summary>
		/// The outlines of a text as regions (letters with their holes): the text "TXT" of
		/// <paramref name="obj"/> at "P0", "HTXT" high, turned by "ANG", in the system's sans-serif
		/// font; curves are flattened to a height / <paramref name="fuzz"/> tolerance. False where
		/// there is no text or no font.
		/// </summary>
		public static bool text_to_regl(DataItem obj, ref Vertex3Array regl, double fuzz)
		{
			string txt = null; Point3d p0 = new Point3d(); double h = 1, ang = 0;
			if (obj == null || !obj.get("TXT", ref txt) || string.IsNullOrEmpty(txt)) return false;
			obj.get("P0", ref p0); obj.get("HTXT", ref h); obj.get("ANG", ref ang);
			var c = new Vertex2Array();
			try
			{
				using (var path = new GraphicsPath())
				{
					var ff = FontFamily.GenericSansSerif;
					path.AddString(txt, ff, 0, 100f, new PointF(0, 0), StringFormat.GenericTypographic);
					path.Flatten(null, (float)(100 / Math.Max(1, fuzz)));
					PointF[] pts = path.PathPoints; byte[] types = path.PathTypes;
					double f = h / 100, asc = 100.0 * ff.GetCellAscent(0) / ff.GetEmHeight(0);
					VertexArray vl = null; Point3d last = null, first = null;
					for (int i = 0; i < pts.Length; i++)
					{
						var p = new Point3d(pts[i].X * f, (asc - pts[i].Y) * f);
						if ((types[i] & 7) == 0) { vl = new VertexArray(); c.L.Add(vl); first = p; }
						else if (!p.Same(last)) vl.V.Add(new Vertex(last, p));
						last = p;
						if ((types[i] & 0x80) != 0 && !p.Same(first)) vl.V.Add(new Vertex(p, first));
					}
				}
			}
			catch (ArgumentException) { return false; }
			c.L.RemoveAll(vl => vl.len() < 3);
			var m = Matrix3d.Rotation(ang).setTranslation(p0.asVector());
			c.transformBy(m);
			gVllOrientSet(ref c);
			regl = Group(c.L);
			return regl.len() > 0;
		}

		/// <summary>The name of the colour: ByBlock, ByLayer, the name of the first seven indexes, "Farbe n", or "r,g,b" for a true colour.</summary>
		public static string colorTxt(Color c, string country)
		{
			if (c.TrueRgb >= 0) return c.ToString();
			int i = c.colorIndex();
			if (i == 0) return getMsg("CPL_COLOR_000", "VonBlock");
			if (i == 256 || i < 0) return getMsg("CPL_COLOR_256", "VonLayer");
			string[] names = { "rot", "gelb", "grün", "cyan", "blau", "magenta", "weiß" };
			return i <= 7 ? getMsg("CPL_COLOR_00" + i, names[i - 1]) : getMsg("CPL_COLOR", "Farbe") + " " + i;
		}

		/// <summary>Writes the colour as data, as colorFromData reads it: a colour index, or red, green, blue for a true colour.</summary>
		public static void colorToData(Color c, ref DataItem d)
		{
			d = new DataItem();
			if (c.TrueRgb >= 0) d.set(null, new double[] { c.TrueRgb >> 16, c.TrueRgb >> 8 & 255, c.TrueRgb & 255 });
			else d.set(null, c.colorIndex());
		}

		/// <summary>The CAD side's colour dialog; 1 where a colour was chosen. The CAD side is not here: nothing is chosen.</summary>
		public static int acadTruecolorDlg(ref Color c) { return 0; }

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
	}
}
