// Replacement of the core library's construction objects, as the construction dialogs call it: the
// standard outlines of the catalog (*CPL_OUTLINE*, the current one in *OUTL*), drills (*HZ_DRILL*),
// holes (contours BT placed by MOV, SCAL and ROT), banisters (bars spread in a contour), welds,
// profiles, arrow blocks, leaders and slides, each with its preview as a display list (GdxInterface).
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	/// <summary>A display list in the making: items of one placement (matrix).</summary>
	sealed class DisplayList
	{
		readonly List<DisplayItemInterface> _l = new List<DisplayItemInterface>();
		internal Matrix3d Mtx = new Matrix3d();

		internal void Vl(VertexArray vl, uint flag = 0, Color c = null)
		{
			if (vl != null && vl.len() > 0) _l.Add(new DisplayItemInterface { type = 1, flag = flag, geomVl = new VertexArray(vl), color = c, mtx = Mtx });
		}

		internal void Reg(Vertex2Array r, uint flag = 0, Color c = null, HatchPropGdx hp = null)
		{
			if (r == null || r.len() == 0) return;
			var it = new DisplayItemInterface { type = 3, flag = flag, geomReg = new Vertex2Array(r), color = c, mtx = Mtx };
			if (hp != null) { it.hpMode = hp.pattern; it.hpAng = hp.angle; it.hpSpace = hp.scale; }
			_l.Add(it);
		}

		internal void Txt(Vertex3Array t, uint flag = 0, Color c = null)
		{
			if (t != null && t.len() > 0) _l.Add(new DisplayItemInterface { type = 5, flag = flag, geomTxt = t, color = c, mtx = Mtx });
		}

		internal GdxInterface Done() { var g = new GdxInterface(); g.setDisplayList(_l); return g; }
	}

	public static partial class Main
	{
		static VertexArray Line(double x1, double y1, double x2, double y2, double b = 0) { return new VertexArray(new Vertex(new Point3d(x1, y1), new Point3d(x2, y2), b)); }

		/// <summary>The matrix of a preview's parameters (MTX), the identity where they hold none.</summary>
		static Matrix3d ParmMtx(DataItem parm)
		{
			Matrix3d m = new Matrix3d();
			parm?.get("MTX", ref m);
			return m;
		}

		/// <summary>
		/// Fills the current outline (*OUTL*) where it lacks: TYPE OUTLINE, ID (else the first outline
		/// of the catalog *CPL_OUTLINE*), RANGE 1, and of that outline for the range its BASE point and
		/// parameter values (PARM1 … PARM6: the VAL of the range); MAT SYSTEM, DRAW K.
		/// </summary>
		public static void dlOutlInit()
		{
			DataItem o = cfgGet("*OUTL*") ?? new DataItem(), cat = cfgGet("*CPL_OUTLINE*") ?? new DataItem();
			int id = -1, range = 1;
			object[] ids = new object[0];
			cat.getKeyList(ref ids);
			if ((!o.get("ID", ref id) || cat.get(new object[] { id }) == null) && ids.Length > 0) id = Convert.ToInt32(ids[0]);
			o.get("RANGE", ref range);
			o.set("TYPE", "OUTLINE");
			o.set("ID", id);
			o.set("RANGE", range);
			Point3d p = new Point3d();
			if (o.get("BASE") == null && cat.get(new object[] { id, "BASE", range }, ref p)) o.set("BASE", p);
			for (int n = 1; n <= 6; n++)
			{
				double v = 0;
				if (o.get("PARM" + n) == null && cat.get(new object[] { id, "PARM" + n, "VAL", range }, ref v)) o.set("PARM" + n, v);
			}
			if (o.get("MAT") == null) o.set("MAT", "SYSTEM");
			if (o.get("DRAW") == null) o.set("DRAW", "K");
			cfgSet("*OUTL*", o);
		}

		/// <summary>The standard outline of an outline's data: the outline ID (a gOutline code) at BASE with the values PARM1 … PARM6.</summary>
		static VertexArray OutlVl(DataItem gen)
		{
			int id = 0;
			Point3d b = new Point3d();
			var v = new List<double>();
			if (gen == null || !gen.get("ID", ref id)) return new VertexArray();
			gen.get("BASE", ref b);
			for (int n = 1; n <= 6; n++) { double x = 0; if (gen.get("PARM" + n, ref x)) v.Add(x); }
			return gOutline(id, b.asVector(), v.ToArray());
		}

		/// <summary>The outlines of the outline data open in <paramref name="fp"/> (see OutlVl); empty where there is none.</summary>
		public static Vertex2ArrayEx gOutlAvll(DtaFilePointer fp)
		{
			var r = new Vertex2ArrayEx();
			VertexArray vl = OutlVl(fp?.get(null));
			if (vl.len() > 0) r.append(vl);
			return r;
		}

		/// <summary>Fills the current drill (*HZ_DRILL*) where it lacks, from the drill preset (*ATH_OBJ_PROP* *DRILL*); TYPE DRILL, diameter D 10 mm in the drawing's unit.</summary>
		public static void drillInit()
		{
			DataItem d = cfgGet("*HZ_DRILL*") ?? new DataItem();
			d.set("TYPE", "DRILL");
			d.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*DRILL*" }), false);
			double dia = 10;
			if (d.get("D") == null && acad_unit_cv(ref dia, lUnit.MM)) d.set("D", dia);
			cfgSet("*HZ_DRILL*", d);
		}

		/// <summary>The drill made from drill data: completed by objGen, of TYPE DRILL with its diameter D (10 where it has none).</summary>
		public static DataItem drillGen(DataItem data)
		{
			DataItem d = new DataItem(data ?? new DataItem());
			d.set("TYPE", "DRILL");
			if (d.get("D") == null) d.set("D", 10.0);
			objGen(ref d);
			return d;
		}

		/// <summary>
		/// The contour of a hole's part (BT entry) in the hole's coordinates: its GEN (a drill of
		/// diameter D, an outline (OutlVl), else a drawn vertex list) placed by its MTX, else by MOV,
		/// SCAL and ROT (gMtxLocal).
		/// </summary>
		static Vertex2Array HoleContour(DataItem bt)
		{
			var r = new Vertex2Array();
			if (bt == null) return r;
			string type = "";
			double d = 0;
			if (bt.get(new object[] { "GEN", "TYPE" }, ref type))
			{
				if (type == "DRILL" && bt.get(new object[] { "GEN", "D" }, ref d) && d > 0) r.append(gOutline(0x16, new Vector3d(), d / 2));
				else if (type == "OUTLINE") r.append(OutlVl(bt.get("GEN")));
			}
			else bt.get("GEN", ref r);
			Matrix3d m = gMtxLocal(bt);
			bt.get("MTX", ref m);
			return r.transformBy(m);
		}

		/// <summary>
		/// The preview of a hole object: each contour of it (BT, see HoleContour) as its DRAW says (K
		/// the contour, F filled, S hatched by HPNAME, HPANG, HPSCALE), the one that
		/// <paramref name="parm"/>'s ACT names highlighted; with COORD the axes of its origin.
		/// </summary>
		public static GdxInterface gdx_image_hole(DtaFilePointer obj, DtaFilePointer parm)
		{
			var dl = new DisplayList();
			if (obj == null) return dl.Done();
			string draw = "K", act = null;
			int coord = 0;
			obj.get(new object[] { "", "DRAW" }, ref draw);
			parm?.get("ACT", ref act);
			parm?.get("COORD", ref coord);
			var hp = new HatchPropGdx();
			obj.get(new object[] { "", "HPNAME" }, ref hp.pattern);
			obj.get(new object[] { "", "HPANG" }, ref hp.angle);
			obj.get(new object[] { "", "HPSCALE" }, ref hp.scale);
			object[] keys = new object[0];
			obj.dir("BT", ref keys);
			Point3d a = null, b = null;
			foreach (object k in keys)
			{
				Vertex2Array r = HoleContour(obj.get(new object[] { "BT", k }));
				foreach (var vl in r.L) foreach (var v in vl.V) v.Extend(ref a, ref b);
				uint flag = (uint)(draw == "F" ? 1 : draw == "S" ? 2 | 16 : 16) | (Convert.ToString(k) == act ? 0x100u : 0);
				dl.Reg(r, flag, null, draw == "S" ? hp : null);
			}
			if (coord == 1 && a != null)
			{
				double l = 0.2 * Math.Max(b.x - a.x, b.y - a.y);
				dl.Vl(Line(0, 0, l, 0), 0x300);
				dl.Vl(Line(0, 0, 0, l), 0x300);
			}
			return dl.Done();
		}

		/// <summary>The width of a bar across its axis: its B, else its D.</summary>
		static double BarWidth(DataItem bar)
		{
			double w = 0;
			if (bar != null && !bar.get("B", ref w)) bar.get("D", ref w);
			return w;
		}

		/// <summary>
		/// The bars of a banister. The object holds its contour (GEOM VL0, closed by a straight vertex
		/// where open, with the segment GEOM IDX) and its settings (DATA): the bar (BAR, its width B or
		/// D), the maximum distance DMAX between bars, measured clear (REL DLO) or between axes (REL
		/// AXIS), the bars' direction ANGLE from the X axis (ALIGN UCS) or from the segment (ALIGN
		/// BASELINE), and their ends cut square to the bar (CUT ORTHO) or along the contour (CUT OUTL).
		/// The bars are spread evenly over the contour's extent across their direction. The result
		/// holds VL0, the closed contour VLR, the distance DIST and the number NBR of bars, and each bar
		/// under AXIS 0, 1, …: its axis VX within the contour, its sides LEFT and RIGHT and its ends
		/// SLICE START and END.
		/// </summary>
		public static DataItem banisterCalc(DataItem obj, DataItem parm)
		{
			var r = new DataItem();
			VertexArray vl0 = new VertexArray();
			obj?.get(new object[] { "GEOM", "VL0" }, ref vl0);
			DataItem data = obj?.get("DATA") ?? new DataItem();
			string rel = "AXIS", align = "UCS", cut = "ORTHO";
			double dmax = 0, ang = 0;
			int idx = 0;
			data.get("REL", ref rel); data.get("ALIGN", ref align); data.get("CUT", ref cut);
			data.get("DMAX", ref dmax); data.get("ANGLE", ref ang);
			obj?.get(new object[] { "GEOM", "IDX" }, ref idx);
			double w = BarWidth(data.get("BAR"));
			VertexArray vlr = new VertexArray(vl0);
			if (vl0.len() > 0 && !vl0.isClosed()) vlr.append(new Vertex(vl0.getVertex(-1).p2, vl0.getVertex(0).p1));
			r.set("VL0", vl0);
			r.set("VLR", vlr);
			if (align == "BASELINE" && vl0.len() > 0) ang += angle(vl0.getVertex(Math.Max(0, idx)).p1, vl0.getVertex(Math.Max(0, idx)).p2);
			// in the turned contour the bars run along Y and are spread along X
			Matrix3d toLocal = Matrix3d.Rotation(Math.PI / 2 - ang), toWorld = toLocal.inverse();
			VertexArray loc = vlr.getTransformedCopy(toLocal);
			Point3d a = null, b = null;
			int n = 0;
			double dist = 0;
			if (loc.extents(ref a, ref b) && dmax > 0)
			{
				double len = b.x - a.x;
				n = rel == "DLO" ? (int)Math.Max(0, Math.Ceiling((len - dmax) / (dmax + w) - 1e-9)) : (int)Math.Max(0, Math.Ceiling(len / dmax - 1e-9) - 1);
				dist = rel == "DLO" ? (len - n * w) / (n + 1) : len / (n + 1);
				for (int i = 0; i < n; i++)
				{
					double x = rel == "DLO" ? a.x + (i + 1) * dist + (i + 0.5) * w : a.x + (i + 1) * dist;
					Vertex ax = Across(loc, x, a.y, b.y), le = Across(loc, x - w / 2, a.y, b.y), ri = Across(loc, x + w / 2, a.y, b.y);
					if (ax == null) continue;
					r.set(new object[] { "AXIS", i, "VX" }, ax.transformBy(toWorld));
					if (w <= 0 || le == null || ri == null) continue;
					if (cut == "ORTHO")
					{
						double y1 = Math.Max(le.p1.y, ri.p1.y), y2 = Math.Min(le.p2.y, ri.p2.y);
						le = new Vertex(new Point3d(le.p1.x, y1), new Point3d(le.p1.x, y2));
						ri = new Vertex(new Point3d(ri.p1.x, y1), new Point3d(ri.p1.x, y2));
					}
					r.set(new object[] { "AXIS", i, "LEFT" }, new Vertex(le).transformBy(toWorld));
					r.set(new object[] { "AXIS", i, "RIGHT" }, new Vertex(ri).transformBy(toWorld));
					r.set(new object[] { "AXIS", i, "SLICE", "START" }, new VertexArray(new Vertex(le.p1, ri.p1)).transformBy(toWorld));
					r.set(new object[] { "AXIS", i, "SLICE", "END" }, new VertexArray(new Vertex(le.p2, ri.p2)).transformBy(toWorld));
				}
			}
			r.set("DIST", dist);
			r.set("NBR", n);
			return r;
		}

		/// <summary>The part of the line x = <paramref name="x"/> between its first and last crossing of the contour, upwards; null where it misses it.</summary>
		static Vertex Across(VertexArray contour, double x, double y0, double y1)
		{
			Point3dArray p = new VertexArray(new Vertex(new Point3d(x, y0 - 1), new Point3d(x, y1 + 1))).intersectWith(contour);
			return p.len() < 2 ? null : new Vertex(p.getPt(0), p.getPt(-1));
		}

		/// <summary>
		/// The preview of an object's generic data, placed by <paramref name="parm"/>'s MTX: a weld
		/// (TYPE WELD) along its path VL, or a bar (TYPE DIN or HLBZ) in its VIEW; a region (TYPE REGION)
		/// as RegionImage draws it.
		/// </summary>
		public static GdxInterface gdx_image_obj(DataItem gen, DataItem parm)
		{
			var dl = new DisplayList { Mtx = ParmMtx(parm) };
			string type = "";
			gen?.get("TYPE", ref type);
			if (type == "REGION") return RegionImage(gen, parm);
			if (type == "WELD") ImageWeld(dl, gen);
			else if (type == "DIN" || type == "HLBZ") ImageBar(dl, gen);
			return dl.Done();
		}

		/// <summary>
		/// A weld seam along the path VL: its path, and marks across it B wide, D × B apart, drawn as
		/// CONS (else DRAW) says: A arcs of bulge BG, L lines, C crosses A × B wide. An interrupted
		/// seam (L and E) has pieces L long every E, from the start, centred or to the end (ALI S, C, E).
		/// </summary>
		static void ImageWeld(DisplayList dl, DataItem gen)
		{
			VertexArray vl = new VertexArray();
			double bw = 1, bg = 0.5, fa = 1, fd = 1, pl = -1, pe = -1;
			string cons = "A", ali = "C";
			gen.get("VL", ref vl); gen.get("B", ref bw); gen.get("BG", ref bg); gen.get("A", ref fa); gen.get("D", ref fd);
			gen.get("L", ref pl); gen.get("E", ref pe); gen.get("ALI", ref ali);
			if (!gen.get("CONS", ref cons)) gen.get("DRAW", ref cons);
			dl.Vl(vl);
			double step = Math.Max(fd, 0.1) * bw;
			if (bw <= 0) return;
			for (int i = 0; i < vl.len(); i++)
			{
				Vertex v = vl.getVertex(i);
				double len = v.p1.distanceTo(v.p2), va = angle(v.p1, v.p2);
				var pieces = new List<double[]>();
				if (pl > 0 && pe > pl)
				{
					int k = (int)Math.Floor((len - pl) / pe + 1e-9) + 1;
					double rest = len - (k - 1) * pe - pl, off = ali == "S" ? 0 : ali == "E" ? rest : rest / 2;
					for (int j = 0; j < k; j++) pieces.Add(new[] { off + j * pe, off + j * pe + pl });
				}
				else pieces.Add(new[] { 0, len });
				Matrix3d m = new Matrix3d().setToSRM(new Point3d(1, 1, 1), va, v.p1.asVector());
				foreach (var pc in pieces)
					for (double x = pc[0] + step / 2; x <= pc[1] + 1e-9; x += step)
					{
						if (cons == "L") dl.Vl(Line(x, -bw / 2, x, bw / 2).transformBy(m));
						else if (cons == "C") { double h = fa * bw / 2; dl.Vl(Line(x - h, -bw / 2, x + h, bw / 2).transformBy(m)); dl.Vl(Line(x - h, bw / 2, x + h, -bw / 2).transformBy(m)); }
						else dl.Vl(Line(x, -bw / 2, x, bw / 2, Math.Min(bg, 1)).transformBy(m));
					}
			}
		}

		/// <summary>
		/// A bar of FORM RD (round, D), RO (tube, D and wall T), VK (square, B), RR (rectangular tube, B,
		/// H, T) or FL (flat, B and T): its section at VIEW 0 or 32, else its side L long (5 times its
		/// size where it has none) from above (1, 33) or the front (2, 34), a tube's inner walls hidden
		/// lines unless AXIS bit 4 is set.
		/// </summary>
		static void ImageBar(DisplayList dl, DataItem gen)
		{
			string form = "RD";
			double d = 0, bw = 0, h = 0, t = 0, l = 0;
			int view = 0, axis = 0;
			gen.get("FORM", ref form); gen.get("D", ref d); gen.get("B", ref bw); gen.get("H", ref h); gen.get("T", ref t);
			gen.get("L", ref l); gen.get("VIEW", ref view); gen.get("AXIS", ref axis);
			bool round = form == "RD" || form == "RO", tube = form == "RO" || form == "RR";
			if (round) bw = h = d;
			if (form == "VK") h = bw;
			if (form == "FL") h = t;
			if (view == 0 || view == 32)
			{
				var r = new Vertex2Array(round ? gOutline(0x16, new Vector3d(), d / 2) : gOutline(0x01, new Vector3d(-bw / 2, -h / 2), bw, h));
				if (tube && t > 0) r.append(round ? gOutline(0x16, new Vector3d(), d / 2 - t) : gOutline(0x01, new Vector3d(-bw / 2 + t, -h / 2 + t), bw - 2 * t, h - 2 * t));
				dl.Reg(r, 16);
				return;
			}
			double side = view == 1 || view == 33 ? bw : h;
			if (l <= 0) l = 5 * Math.Max(bw, h);
			dl.Vl(gOutline(0x01, new Vector3d(0, -side / 2), l, side));
			if (tube && t > 0 && (axis & 4) == 0)
			{
				dl.Vl(Line(0, -side / 2 + t, l, -side / 2 + t), 0x800);
				dl.Vl(Line(0, side / 2 - t, l, side / 2 - t), 0x800);
			}
		}

		/// <summary>An arrow block of size 1 with its tip at the origin, pointing along +X; filled where it is a filled one.</summary>
		static Vertex2Array Arrow(string name, ref bool fill, ref Point3d attach)
		{
			var r = new Vertex2Array();
			attach = new Point3d(-1, 0);
			switch ((name ?? "").ToUpper())
			{
				case "_NONE": break;
				case "_OPEN": r.append(Line(-1, 1 / 6.0, 0, 0).append(new Vertex(new Point3d(), new Point3d(-1, -1 / 6.0)))); break;
				case "_OPEN30": r.append(Line(-1, 0.27, 0, 0).append(new Vertex(new Point3d(), new Point3d(-1, -0.27)))); break;
				case "_OPEN90": r.append(Line(-0.5, 0.5, 0, 0).append(new Vertex(new Point3d(), new Point3d(-0.5, -0.5)))); attach = new Point3d(-0.5, 0); break;
				case "_ARCHTICK": case "_OBLIQUE": r.append(Line(-0.5, -0.5, 0.5, 0.5)); attach = new Point3d(); break;
				case "_DOT": case "_DOTBLANK": case "_ORIGIN": case "_ORIGIN2": fill = name.ToUpper() == "_DOT"; r.append(gOutline(0x16, new Vector3d(), 0.25)); attach = new Point3d(); break;
				case "_DOTSMALL": case "_SMALL": fill = name.ToUpper() == "_DOTSMALL"; r.append(gOutline(0x16, new Vector3d(), 1 / 16.0)); attach = new Point3d(); break;
				case "_BOXBLANK": case "_BOXFILLED": fill = name.ToUpper() == "_BOXFILLED"; r.append(gOutline(0x01, new Vector3d(-0.25, -0.25), 0.5, 0.5)); attach = new Point3d(); break;
				case "_INTEGRAL": r.append(Line(-0.45, -0.45, 0, 0, -0.4).append(new Vertex(new Point3d(), new Point3d(0.45, 0.45), 0.4))); attach = new Point3d(); break;
				default:
					fill = name == "" || name.ToUpper() == "_DATUMFILLED";
					Point3d p = name.ToUpper().StartsWith("_DATUM") ? new Point3d(-1, 0.58) : new Point3d(-1, 1 / 6.0);
					r.append(Line(0, 0, p.x, p.y).append(new Vertex(new Point3d(p.x, p.y), new Point3d(p.x, -p.y))).append(new Vertex(new Point3d(p.x, -p.y), new Point3d())));
					break;
			}
			return r;
		}

		/// <summary>The preview of the arrow block DIMBLK of <paramref name="db"/> ("" the closed filled arrow), placed by parm's MTX in its COLOR.</summary>
		public static GdxInterface gdx_image_dimblk(DataItem db, DataItem parm = null)
		{
			Point3d p = null;
			return gdx_image_dimblk(db, parm, ref p);
		}

		/// <summary>The same, and in <paramref name="p"/> the point where the dimension line meets the arrow, placed.</summary>
		public static GdxInterface gdx_image_dimblk(DataItem db, DataItem parm, ref Point3d p)
		{
			var dl = new DisplayList { Mtx = ParmMtx(parm) };
			string name = "";
			int ci = -1;
			bool fill = false;
			db?.get("DIMBLK", ref name);
			parm?.get("COLOR", ref ci);
			Color c = new Color();
			c.setColorIndex(ci);
			Vertex2Array r = Arrow(name, ref fill, ref p);
			p = new Point3d(p).transformBy(dl.Mtx);
			if (fill) dl.Reg(r, 1 | 16, c);
			else foreach (var vl in r.L) dl.Vl(vl, 0, c);
			return dl.Done();
		}

		/// <summary>
		/// The preview of the leader in *LDR_PARM*: GEN its settings, PARM its placement (MTX) and kind
		/// (TYPE). It draws the leader line VL and its text (TXT; a section symbol's, TYPE CSSYM, is
		/// *CSSYM* START and TXT) DIMTXT high, the text's box held at the end of the line by the
		/// point ALIGN names (T, C, B and L, C, R, e.g. CR), framed as FRAME's low four bits say (1
		/// and 5 a rectangle, 2 a circle, 3 a rhombus, 4 a hexagon, 6 rounded; 8 and others none),
		/// divided across by 16 and upright by 32, in its colour SDIMCLRT.
		/// </summary>
		public static GdxInterface gdx_image_ldr()
		{
			DataItem gen = cfgGet(new object[] { "*LDR_PARM*", "GEN" }) ?? new DataItem(), parm = cfgGet(new object[] { "*LDR_PARM*", "PARM" });
			var dl = new DisplayList { Mtx = ParmMtx(parm) };
			VertexArray vl = new VertexArray();
			string txt = "", align = "CR", type = "", more = "";
			double h = 2.5;
			int frame = 0;
			Color c = new Color();
			gen.get("VL", ref vl); gen.get("TXT", ref txt); gen.get("ALIGN", ref align); gen.get("DIMTXT", ref h); gen.get("FRAME", ref frame);
			colorFromData(ref c, gen.get("SDIMCLRT"));
			parm?.get("TYPE", ref type);
			if (type == "CSSYM" && txt == "") { cfgGet(new object[] { "*CSSYM*", "START" }, ref txt); if (cfgGet(new object[] { "*CSSYM*", "TXT" }, ref more)) txt += more; }
			dl.Vl(vl, 0, c);
			var t = new DataItem();
			t.set("TXT", txt);
			t.set("HTXT", h);
			Vertex3Array regl = new Vertex3Array();
			double w = text_to_regl(t, ref regl, 20) ? gVlExtmaxX(new VertexArray(Flat(regl))) : 0;
			double dx = align.EndsWith("R") ? -w : align.EndsWith("C") ? -w / 2 : 0, dy = align.StartsWith("T") ? -h : align.StartsWith("C") ? -h / 2 : 0;
			Point3d end = vl.len() > 0 ? vl.getVertex(-1).p2 : new Point3d();
			Vector3d mv = new Vector3d(end.x + dx, end.y + dy);
			dl.Txt(regl.move(mv), 1, c);
			double g = h / 4, cx = mv.x + w / 2, cy = mv.y + h / 2, s = Math.Max(w, h) / 2 + g;
			VertexArray f = new VertexArray();
			switch (frame & 15)
			{
				case 1: case 5: f = gOutline(0x01, new Vector3d(mv.x - g, mv.y - g), w + 2 * g, h + 2 * g); break;
				case 2: f = gOutline(0x16, new Vector3d(cx, cy), s * 1.2); break;
				case 3: f = gOutline(0x1c, new Vector3d(cx, cy), s * 2); break;
				case 4: f = gOutline(0x22, new Vector3d(cx, cy), s * 1.3).rotate(Math.PI / 2, new Point3d(cx, cy)); break;
				case 6: f = gOutline(0x21, new Vector3d(cx, cy), h + 2 * g, w + h + 4 * g).rotate(Math.PI / 2, new Point3d(cx, cy)); break;
			}
			dl.Vl(f, 0, c);
			Point3d lo = null, hi = null;
			if (f.extents(ref lo, ref hi))
			{
				if ((frame & 16) != 0) dl.Vl(Line(lo.x, cy, hi.x, cy), 0, c);
				if ((frame & 32) != 0) dl.Vl(Line(cx, lo.y, cx, hi.y), 0, c);
			}
			return dl.Done();
		}

		static VertexArray Flat(Vertex3Array t)
		{
			var r = new VertexArray();
			foreach (var reg in t.L) foreach (var vl in reg.L) r.append(vl);
			return r;
		}

		/// <summary>
		/// The preview of the slide <paramref name="name"/> of the slide library <paramref name="library"/>:
		/// a file of the DataText form whose entry of that name holds the slide's vectors as outlines.
		/// Empty where the library or the slide is missing (the art is not in the project).
		/// </summary>
		public static GdxInterface gdxImageSld(string name, string library, int mode, DataItem db)
		{
			var dl = new DisplayList();
			Vertex2Array r = new Vertex2Array();
			if (!string.IsNullOrEmpty(library) && System.IO.File.Exists(library) && DataText.ReadFile(library).get(name, ref r))
				foreach (var vl in r.L) dl.Vl(vl);
			return dl.Done();
		}

		/// <summary>The variables that a leader's text can hold, as the beginnings of their tags ("&lt;D:", …): the keys of the configuration's "*LDR_VAR*".</summary>
		public static string[] ldrVarAll()
		{
			string[] keys = new string[0];
			cfgDir("*LDR_VAR*", ref keys);
			return keys;
		}

		/// <summary>Makes the leader subtype <paramref name="type"/> the current one (*LDR* TYPE and APPL) and its settings section (its SOURCE) of that TYPE; the section, null where the subtype has none.</summary>
		public static DataItem ldrSubtypeInit(string type, string appl)
		{
			string source = "";
			ldrSubtypes().get(new object[] { type, "SOURCE" }, ref source);
			cfgSet(new object[] { "*LDR*", "TYPE" }, type);
			cfgSet(new object[] { "*LDR*", "APPL" }, appl);
			if (source.Length == 0) return null;
			DataItem d = cfgGet(source) ?? new DataItem();
			if (d.get("TYPE") == null) d.set("TYPE", type);
			cfgSet(source, d);
			return d;
		}

		/// <summary>Completes the current outline "*OUTL*" (see dlOutlInit) and reads into <paramref name="outl"/> the outline catalog ("*CPL_OUTLINE*"); false where there is none.</summary>
		public static bool OutlineInit(ref DataItem outl)
		{
			dlOutlInit();
			outl = cfgGet("*CPL_OUTLINE*");
			return outl != null;
		}
	}
}
