// Replacement of the core library's grid plans. A GRID object covers its contours (REG: a region, the
// border and its holes) with plates of GRID X by Y and joints DX, DY between them, in rows turned by W
// about the base point (MOVX, MOVY), each second row shifted by DISPLACE, kept OFFSET away from the
// contours. gridCalc lays the plates out and leaves them in the configuration's "*GRID_CALC*": FULL the
// whole plates (each its outline), CUT the cut ones (each the region of its part inside), keyed 0, 1, …
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>Lays out the plates of the grid (see above); gives the area of the whole plates and that of the cut plates' parts, in square drawing units.</summary>
		public static double[] gridCalc(DtaFilePointer grid)
		{
			DataItem g = grid?.get("GRID") ?? new DataItem();
			double x = 0, y = 0, dx = 0, dy = 0, w = 0, off = 0, disp = 0, mx = 0, my = 0;
			g.get("X", ref x); g.get("Y", ref y); g.get("DX", ref dx); g.get("DY", ref dy); g.get("W", ref w);
			g.get("OFFSET", ref off); g.get("DISPLACE", ref disp); g.get("MOVX", ref mx); g.get("MOVY", ref my);
			Vertex2Array reg = new Vertex2Array();
			grid?.get("REG", ref reg);
			reg = new Vertex2Array(reg);
			gVllOrientSet(ref reg);
			if (off != 0) foreach (var vl in reg.L) vl.offset(-off);
			var full = new DataItem();
			var cut = new DataItem();
			double aFull = 0, aCut = 0;
			if (reg.len() > 0 && x > 0 && y > 0)
			{
				// the grid's frame: base point at the origin, rows along its x axis
				Matrix3d toWorld = new Matrix3d().setCoordSystem(new Point3d(mx, my), new Vector3d(Math.Cos(w), Math.Sin(w)), new Vector3d(-Math.Sin(w), Math.Cos(w)), new Vector3d(0, 0, 1));
				ArrayList ext = gVllExtmax(reg.getTransformedCopy(toWorld.inverse()));
				Point3d lo = (Point3d)ext[0], hi = (Point3d)ext[1];
				double px = x + dx, py = y + dy;
				for (int j = (int)Math.Floor(lo.y / py); j * py < hi.y; j++)
				{
					double s = j % 2 != 0 ? disp : 0;
					for (int i = (int)Math.Floor((lo.x - s) / px); i * px + s < hi.x; i++)
					{
						VertexArray plate = gOutline(1, new Vector3d(i * px + s, j * py), x, y).transformBy(toWorld);
						Vertex3Array res = new Vertex3Array();
						if (!gRegionSect(reg, new Vertex2Array(plate), ref res)) continue;
						double a = 0;
						var part = new Vertex2Array();
						foreach (var r in res.L) { double ar = 0; gRegStatik(r).get("A", ref ar); a += ar; part.L.AddRange(r.L); }
						if (a < 1e-9 * x * y) continue;
						if (a > (1 - 1e-9) * x * y) { full.set(full.Count, plate); aFull += x * y; }
						else { cut.set(cut.Count, part); aCut += a; }
					}
				}
			}
			cfgSet(new object[] { "*GRID_CALC*", "FULL" }, full);
			cfgSet(new object[] { "*GRID_CALC*", "CUT" }, cut);
			return new[] { aFull, aCut };
		}

		/// <summary>
		/// The preview of a grid as gridCalc left it: its contours, the whole plates and the cut
		/// plates' parts (hatched as GRID GEN HATCH says: 1 whole, 2 cut), and with COORD in
		/// <paramref name="parm"/> the base point's axes.
		/// </summary>
		public static GdxInterface gdx_image_grid(DtaFilePointer obj, DtaFilePointer parm)
		{
			var dl = new DisplayList();
			Vertex2Array reg = new Vertex2Array();
			obj?.get("REG", ref reg);
			int hatch = 0, coord = 0;
			obj?.get(new object[] { "GRID", "GEN", "HATCH" }, ref hatch);
			parm?.get("COORD", ref coord);
			var hp = new HatchPropGdx("ANSI31", 0, 1, false);
			foreach (var e in (cfgGet(new object[] { "*GRID_CALC*", "FULL" }) ?? new DataItem()).Entries)
			{
				VertexArray p = null;
				if (!e.Value.get(null, ref p)) continue;
				if ((hatch & 1) != 0) dl.Reg(new Vertex2Array(p), 0, null, hp);
				dl.Vl(p);
			}
			foreach (var e in (cfgGet(new object[] { "*GRID_CALC*", "CUT" }) ?? new DataItem()).Entries)
			{
				Vertex2Array p = null;
				if (!e.Value.get(null, ref p)) continue;
				if ((hatch & 2) != 0) dl.Reg(p, 0, null, hp);
				foreach (var vl in p.L) dl.Vl(vl);
			}
			var c = new Color();
			c.setColorIndex(1);
			foreach (var vl in reg.L) dl.Vl(vl, 0, c);
			if (coord != 0)
			{
				double mx = 0, my = 0, w = 0, x = 0;
				obj?.get(new object[] { "GRID", "MOVX" }, ref mx); obj?.get(new object[] { "GRID", "MOVY" }, ref my);
				obj?.get(new object[] { "GRID", "W" }, ref w); obj?.get(new object[] { "GRID", "X" }, ref x);
				Point3d o = new Point3d(mx, my);
				c = new Color();
				c.setColorIndex(3);
				dl.Vl(new VertexArray(new Vertex(o, polar(o, w, x / 2))), 0, c);
				dl.Vl(new VertexArray(new Vertex(o, polar(o, w + Math.PI / 2, x / 2))), 0, c);
			}
			return dl.Done();
		}
	}
}
