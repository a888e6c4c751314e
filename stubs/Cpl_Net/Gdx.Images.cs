// Replacement of the core library's preview images of objects (the display lists that the dialogs
// show): a region, a drill and a screw connection, each in the view the dialog asks for (VIEW 1 top,
// 33 bottom, 0/32 left/right, 2/34 front/back, 3 isometric). Lines are items of type 1, regions of
// type 3 (flag 1 filled, 2 hatched); the active part is drawn in colour 1 (red), the rest in 7, axes
// in 5. Besides, the sections of a bar and a panel placed by the parameters' MTX, and the previews of
// an arrangement ("*RASTER_PARM*") and of its bar.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		static void Item(List<DisplayItemInterface> l, VertexArray vl, int col, Matrix3d mtx = null)
		{
			var it = new DisplayItemInterface { type = 1, geomVl = vl, mtx = mtx };
			it.color.setColorIndex(col);
			l.Add(it);
		}

		static void Line(List<DisplayItemInterface> l, double x1, double y1, double x2, double y2, int col, Matrix3d mtx = null)
		{
			Item(l, new VertexArray(new Vertex(new Point3d(x1, y1), new Point3d(x2, y2))), col, mtx);
		}

		static GdxInterface Image(List<DisplayItemInterface> l)
		{
			var g = new GdxInterface();
			g.setDisplayList(l);
			return g;
		}

		/// <summary>The matrix of a view of a flat object: bottom mirrored, isometric turned and tilted (x-y, (x+y)/2).</summary>
		static Matrix3d ViewMtx(int view)
		{
			var m = new Matrix3d();
			if (view == 33) m = Matrix3d.Scaling(new Vector3d(-1, 1, 1));
			if (view == 3) m = Matrix3d.Scaling(new Vector3d(Math.Cos(Math.PI / 6), Math.Sin(Math.PI / 6), 1)).multiply(Matrix3d.Rotation(Math.PI / 4));
			return m;
		}

		/// <summary>
		/// The image of a region object (its REG, see regionVll) in parm's VIEW: from above or below its contours, the
		/// contour of parm's ACT in red, and with DRAW F or S its region filled or hatched; from a side the edge it shows.
		/// </summary>
		static GdxInterface RegionImage(DataItem obj, DataItem parm)
		{
			var l = new List<DisplayItemInterface>();
			DataItem reg = obj?.get("REG");
			if (reg == null) return Image(l);
			int view = 1;
			string act = "", draw = "";
			parm?.get("VIEW", ref view); parm?.get("ACT", ref act); obj.get("DRAW", ref draw);
			var va = regionVll(reg);
			var keys = new List<object>();
			foreach (var e in reg.Entries) keys.Add(e.Key);
			keys.Sort((a, b) => string.CompareOrdinal(Convert.ToString(a).PadLeft(9), Convert.ToString(b).PadLeft(9)));
			if (view == 0 || view == 32 || view == 2 || view == 34)
			{
				var ext = gVllExtmax(va);
				if (ext.Count > 0)
				{
					Point3d a = (Point3d)ext[0], b = (Point3d)ext[1];
					double w = view == 2 || view == 34 ? b.x - a.x : b.y - a.y;
					Line(l, 0, 0, w, 0, 7);
				}
				return Image(l);
			}
			var m = ViewMtx(view);
			var valid = gVllRegionsPrepare(ref va);
			var regs = gVllRegions(ref valid);
			if ((draw == "F" || draw == "S") && regs.len() > 0)
			{
				var r = new DisplayItemInterface { type = 3, flag = draw == "S" ? 2u : 1u, geomReg = regs.getVertex2Array(0).transformBy(m), hpMode = draw == "S" ? "ANSI31" : "" };
				r.color.setColorIndex(7); r.fcolor.setColorIndex(8);
				l.Add(r);
			}
			for (int i = 0; i < va.len(); i++)
				Item(l, va.getVertexArray(i).transformBy(m), Convert.ToString(keys[i]) == act ? 1 : 7);
			return Image(l);
		}

		/// <summary>
		/// The image of a drill (the data in <paramref name="fp"/>; COORD and MTX, the matrix it is drawn with, in
		/// <paramref name="prof"/>): from above its outline (see DrillOutline), the thread and the sinks as circles; from a
		/// side its section with depth Y along X, the tip of a blind hole, the thread to YG and the sinks (see SinkDia); the axes where AXIS.
		/// </summary>
		public static GdxInterface gdx_image_drill(DtaFilePointer fp, DtaFilePointer prof)
		{
			var l = new List<DisplayItemInterface>();
			DataItem d = fp?.get(null);
			if (d == null) return Image(l);
			var m = new Matrix3d();
			prof?.get("MTX", ref m);
			int view = 1, axis = 0;
			string cons = "", top = "", bot = "";
			double dia = 0, d1 = 0, y = 0, yg = 0, td = 0, ty = 0, ta = Math.PI / 2, bd = 0, by = 0, ba = Math.PI / 2;
			d.get("VIEW", ref view); d.get("AXIS", ref axis); d.get("CONS", ref cons); d.get("TOP_NRM", ref top); d.get("BOT_NRM", ref bot);
			d.get("D", ref dia); d.get("D1", ref d1); d.get("Y", ref y); d.get("YG", ref yg);
			d.get("TOP_D", ref td); d.get("TOP_Y", ref ty); d.get("TOP_A", ref ta); d.get("BOT_D", ref bd); d.get("BOT_Y", ref by); d.get("BOT_A", ref ba);
			if (ty == double.MaxValue) ty = 0;
			if (by == double.MaxValue) by = 0;
			td = SinkDia(top, d, td); bd = SinkDia(bot, d, bd);
			double r = dia / 2;
			if (view == 0 || view == 32 || view == 2 || view == 34)
			{
				double tip = cons == "G" ? r / Math.Tan(Main.gRad(59)) : 0;
				foreach (int s in new[] { -1, 1 })
				{
					Line(l, 0, s * r, y, s * r, 7, m);
					if (d1 > dia) Line(l, 0, s * d1 / 2, cons == "G" ? Math.Min(yg, y) : y, s * d1 / 2, 7, m);
					if (tip > 0) Line(l, y, s * r, y + tip, 0, 7, m);
					if (top.Length > 0) Sink(l, m, s, 0, 1, top, td / 2, r, ty, ta);
					if (bot.Length > 0 && cons != "G") Sink(l, m, s, y, -1, bot, bd / 2, r, by, ba);
				}
				if (axis == 1) Line(l, -r / 2, 0, y + tip + r / 2, 0, 5, m);
				return Image(l);
			}
			Item(l, DrillOutline(d), 7, m);
			if (d1 > dia) Item(l, gOutline(0x16, new Vector3d(), d1 / 2), 7, m);
			if (top.Length > 0 && td > dia) Item(l, gOutline(0x16, new Vector3d(), td / 2), 7, m);
			if (axis == 1)
			{
				double b = 0, h;
				d.get("B", ref b);
				h = Math.Max(b, dia) / 2 + r / 2;
				Line(l, -h, 0, h, 0, 5, m); Line(l, 0, -r * 1.5, 0, r * 1.5, 5, m);
			}
			return Image(l);
		}

		/// <summary>The diameter of a sink: for one of a norm (not CYL or CON) the first of its norm object's DATA for the drill's size ND, else <paramref name="dia"/>.</summary>
		static double SinkDia(string nrm, DataItem drill, double dia)
		{
			string[] path = null;
			double[] data = null;
			var part = new DataItem();
			part.set("GRP", "DIN00074"); part.set("NAM", nrm);
			if (nrm == "CYL" || nrm == "CON" || !normObjStack(part, ref path)) return dia;
			var p = new List<object>(path) { drill.get("ND")?.Value ?? "", "DATA" };
			return normGet(p.ToArray()) != null && normGet(p.ToArray()).get(null, ref data) && data.Length > 0 ? data[0] : dia;
		}

		/// <summary>One side of a sink at depth <paramref name="x0"/>, going into the part in direction <paramref name="dir"/>: a cylinder (CYL) of radius rs and depth t, else a cone of angle a from rs down to the hole's radius r.</summary>
		static void Sink(List<DisplayItemInterface> l, Matrix3d m, int s, double x0, int dir, string kind, double rs, double r, double t, double a)
		{
			if (rs <= r) return;
			if (kind == "CYL") { Line(l, x0, s * rs, x0 + dir * t, s * rs, 7, m); Line(l, x0 + dir * t, s * rs, x0 + dir * t, s * r, 7, m); }
			else Line(l, x0, s * rs, x0 + dir * (rs - r) / Math.Tan(a / 2), s * r, 7, m);
		}

		/// <summary>
		/// The image of a screw connection (the object's data in <paramref name="obj"/>, VIEW and ACT in
		/// <paramref name="parm"/>): from a side its parts stacked downward in order — a part with a length L as head (S by
		/// K) above and shaft (D by L) below the top, a clamping length DX as plate three times the first part's D wide,
		/// any other part as its width (S, D2 or D) by its height (H, M or Y) — from above the parts as circles.
		/// </summary>
		public static GdxInterface gdx_image_scord(DtaFilePointer obj, DtaFilePointer parm)
		{
			var l = new List<DisplayItemInterface>();
			DataItem bt = obj?.get("BT");
			if (bt == null) return Image(l);
			int view = 1, act = int.MaxValue;
			parm?.get("VIEW", ref view); parm?.get("ACT", ref act);
			bool side = view == 0 || view == 32 || view == 2 || view == 34;
			double d0 = 0, ytop = 0;
			bt.get(new object[] { 0, "BT", "D" }, ref d0);
			object[] keys = new object[0];
			bt.getKeyList(ref keys);
			foreach (object k in keys)
			{
				DataItem p = bt.get(new object[] { k, "BT" });
				int col = k is int i && i == act ? 1 : 7;
				double dx = 0, w = 0, h = 0, dd = 0, len = 0, kk = 0;
				if (p == null)
				{
					if (!bt.get(new object[] { k, "DX" }, ref dx) || dx <= 0) continue;
					if (side) Item(l, gOutline(0x01, new Vector3d(-1.5 * d0, ytop - dx), 3 * d0, dx), col);
					ytop -= dx;
					continue;
				}
				p.get("D", ref dd); p.get("L", ref len); p.get("K", ref kk);
				if (!p.get("S", ref w) && !p.get("D2", ref w)) w = dd;
				if (!p.get("H", ref h) && !p.get("M", ref h)) p.get("Y", ref h);
				if (!side) { if (w > 0) Item(l, gOutline(0x16, new Vector3d(), w / 2), col); continue; }
				if (len > 0)
				{
					Item(l, gOutline(0x01, new Vector3d(-w / 2, ytop), w, kk), col);
					Item(l, gOutline(0x01, new Vector3d(-dd / 2, ytop - len), dd, len), col);
					continue;
				}
				Item(l, gOutline(0x01, new Vector3d(-w / 2, ytop - h), w, h), col);
				ytop -= h;
			}
			return Image(l);
		}

		/// <summary>
		/// The section of a bar as display items: the outlines of its part "BT" "1" (REGL, else VL) as
		/// lines, placed by the parameters' MTX; CMODE 1 draws them in the highlight colour class.
		/// </summary>
		public static GdxInterface gdx_image_bar(DtaFilePointer obj, DtaFilePointer parm)
		{
			var regl = new Vertex3Array();
			var vl = new Vertex2Array();
			if (!obj.get(new object[] { "BT", "1", "REGL" }, ref regl) && obj.get(new object[] { "BT", "1", "VL" }, ref vl)) regl = new Vertex3Array(vl);
			var items = new List<DisplayItemInterface>();
			foreach (var r in regl.L) foreach (var l in r.L) items.Add(Item(l, parm));
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}

		/// <summary>The section of a panel as display items: a rectangle of its length L (parameters) by its thickness D, placed by the parameters' MTX.</summary>
		public static GdxInterface gdx_image_panel(DtaFilePointer obj, DtaFilePointer parm)
		{
			double d = 0, l = 0;
			obj.get("D", ref d);
			parm?.get("L", ref l);
			var g = new GdxInterface();
			g.setDisplayList(new List<DisplayItemInterface> { Item(gOutline(1, new Vector3d(), l, d), parm) });
			return g;
		}

		static DisplayItemInterface Item(VertexArray vl, DtaFilePointer parm)
		{
			var m = new Matrix3d();
			int cmode = 0;
			parm?.get("MTX", ref m);
			parm?.get("CMODE", ref cmode);
			return new DisplayItemInterface { type = 1, geomVl = vl, mtx = m, flag = (uint)(cmode == 1 ? 1 << 8 : 0) };
		}

		/// <summary>The preview of the arrangement in the configuration's ("*RASTER_PARM*" "OBJ"): every outline (VL) it holds, seen from the top.</summary>
		public static GdxInterface gdx_image_raster()
		{
			var items = new List<DisplayItemInterface>();
			DataItem obj = cfgGet(new object[] { "*RASTER_PARM*", "OBJ" });
			if (obj != null) Outlines(obj, "0", items);
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}

		/// <summary>
		/// The preview of the arrangement's bar: the section of the bar in ("*RASTER_PARM*" "PARM" "BAR")
		/// with the outlines of the arrangement's bar group (its BGR, an object or its data).
		/// </summary>
		public static GdxInterface gdx_image_raster_bar()
		{
			Ename bar = new Ename();
			cfgGet(new object[] { "*RASTER_PARM*", "PARM", "BAR" }, ref bar);
			DtaFilePointer lobj = Ename.isNullOrEmpty(bar) ? null : DtaFilePointer.lobjOpen(bar);
			var items = lobj != null ? gdx_image_bar(lobj, null).getDisplayList() : new List<DisplayItemInterface>();
			DataItem bgr = cfgGet(new object[] { "*RASTER_PARM*", "OBJ", "BGR" });
			DataItem data = bgr == null ? null : bgr.isDir() ? bgr : DtaFilePointer.lobjOpen(bgr)?.get(null);
			if (data != null) Outlines(data, "0", items);
			var g = new GdxInterface();
			g.setDisplayList(items);
			return g;
		}
	}
}
