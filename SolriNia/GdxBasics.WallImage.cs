using System;
using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>The thickness of a wall layer's generic data: THICK (a shell), for a sheet its sheet thickness, else D; 0 where it has none.</summary>
		static double layer_thick(DataItem gen)
		{
			double t = 0;
			string type = "";
			gen?.get("TYPE", ref type);
			if (gen != null && !gen.get("THICK", ref t) && !(type == "BLECH" && Main.sheetCsD0(ref t, gen))) gen.get("D", ref t);
			return t;
		}

		/// <summary>The section of a layer from x0 to x1, its outer face at y0 and thickness t; a shell's upper corners chamfered by CHAMFER where IS_CHAMFER is 1.</summary>
		static VertexArray layer_outline(DataItem gen, double x0, double x1, double y0, double t)
		{
			int isCh = 0;
			double ch = 0;
			gen?.get("IS_CHAMFER", ref isCh);
			gen?.get("CHAMFER", ref ch);
			ch = isCh == 1 ? Math.Max(0, Math.Min(ch, Math.Min(t, (x1 - x0) / 2))) : 0;
			var p = new Point3dArray();
			p.append(new Point3d(x0, y0 - t)).append(new Point3d(x1, y0 - t)).append(new Point3d(x1, y0 - ch));
			if (ch > 0) p.append(new Point3d(x1 - ch, y0));
			p.append(new Point3d(x0 + ch, y0));
			if (ch > 0) p.append(new Point3d(x0, y0 - ch));
			return new VertexArray().fromPoints(p, true);
		}

		/// <summary>
		/// The preview of wall <paramref name="obj"/>: its layers (SN, the outside first) as a section
		/// below y 0, as wide as the symbol (SYMBOL LEN, where MAKE is 1) or four times the wall's
		/// thickness; the layer that the wall dialog edits ("*WALL_EDIT*" BT) highlighted; its stops
		/// (BORDER LEFT/RIGHT JOIN 2 inner, 3 outer: THICK wide and LEN deep) at the ends, a closed end
		/// (JOIN 1) as a line across the wall.
		/// </summary>
		public static void cpl_wall_edit_image(Gdx gdx, DtaFilePointer obj)
		{
			if (gdx == null || obj == null) return;
			object[] keys = new object[0];
			obj.dir("SN", ref keys);
			Array.Sort(keys);
			int bt = 0, make = 0;
			Main.cfgGet(new object[] { "*WALL_EDIT*", "BT" }, ref bt);
			obj.get(new object[] { "SYMBOL", "MAKE" }, ref make);
			double sum = 0, len = 0;
			foreach (object k in keys) sum += layer_thick(obj.get(new object[] { "SN", k, "GEN" }));
			if (make != 1 || !obj.get(new object[] { "SYMBOL", "LEN" }, ref len) || len <= 0) len = sum > 0 ? 4 * sum : 1;
			double y = 0;
			int act = Math.Max(0, Array.FindIndex(keys, k => Convert.ToInt32(k) == bt));
			for (int i = 0; i < keys.Length; i++)
			{
				DataItem gen = obj.get(new object[] { "SN", keys[i], "GEN" });
				double t = layer_thick(gen);
				gdx.imageVl(null, flag_make(0, i == act ? Gdx.color.COLOR_HL : Gdx.color.COLOR_PARM), layer_outline(gen, 0, len, y, t));
				y -= t;
			}
			foreach (string side in new[] { "LEFT", "RIGHT" })
			{
				int join = 0;
				double thick = 0, deep = 0;
				obj.get(new object[] { "BORDER", side, "JOIN" }, ref join);
				obj.get(new object[] { "BORDER", side, "THICK" }, ref thick);
				obj.get(new object[] { "BORDER", side, "LEN" }, ref deep);
				double x = side == "LEFT" ? 0 : len, dx = side == "LEFT" ? -thick : thick;
				if (join == 1) gdx.imageVl(null, flag_make(0, Gdx.color.COLOR_AXIS), new VertexArray(new Vertex(new Point3d(x, 0), new Point3d(x, y))));
				else if ((join == 2 || join == 3) && thick > 0 && deep > 0)
					gdx.imageVl(null, flag_make(0, Gdx.color.COLOR_AXIS), Main.gOutline(1, new Vector3d(Math.Min(x, x + dx), join == 2 ? y - deep : 0), thick, deep));
			}
		}

		/// <summary>
		/// The preview of a wall shell (<paramref name="shell"/>'s generic data GEN): its section THICK
		/// thick and LEN (else four times as) wide below y 0, chamfered as its IS_CHAMFER, CHAMFER say,
		/// hatched where DRAW is "H" (HPNAME, HPANG, HPSCALE), its ends closed where IS_THICK is 1;
		/// with <paramref name="parm"/>'s COORD 1 the axes at its origin.
		/// </summary>
		public static void cpl_gdx_image_shell(Gdx gdx, DtaFilePointer shell, DtaFilePointer parm)
		{
			DataItem gen = shell?.get("GEN");
			if (gdx == null || gen == null) return;
			double t = layer_thick(gen), len = 0;
			if (!gen.get("LEN", ref len) || len <= 0) len = t > 0 ? 4 * t : 1;
			string draw = "";
			int isThick = 0, coord = 0;
			gen.get("DRAW", ref draw);
			gen.get("IS_THICK", ref isThick);
			parm?.get("COORD", ref coord);
			VertexArray vl = layer_outline(gen, 0, len, 0, t);
			if (draw == "H")
			{
				var hp = new HatchPropGdx("ANSI31", 0, 1, false);
				gen.get("HPNAME", ref hp.pattern);
				gen.get("HPANG", ref hp.angle);
				gen.get("HPSCALE", ref hp.scale);
				gdx.imageReg(null, (uint)Gdx.F_HATCH | flag_make(0, Gdx.color.COLOR_AREA), new Vertex2Array(vl), null, null, null, null, null, null, hp);
			}
			// without IS_THICK the ends (the section's upright vertices) stay open
			for (int i = 0; i < vl.len(); i++)
				if (isThick == 1 || Math.Abs(vl.getVertex(i).p1.x - vl.getVertex(i).p2.x) > 1e-9)
					gdx.imageVl(null, flag_make(0, Gdx.color.COLOR_PARM), new VertexArray(vl.getVertex(i)));
			if (coord == 1)
			{
				double l = 0.2 * Math.Max(len, t);
				gdx.imageVl(null, flag_make(0, Gdx.color.COLOR_AXIS), new VertexArray(new Vertex(Point3d.kOrigin, new Point3d(l, 0))));
				gdx.imageVl(null, flag_make(0, Gdx.color.COLOR_AXIS), new VertexArray(new Vertex(Point3d.kOrigin, new Point3d(0, l))));
			}
		}
	}
}
