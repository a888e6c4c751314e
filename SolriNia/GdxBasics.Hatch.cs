// Members of the preview drawing's helpers that CplDisplayImage calls.
// Hatch patterns are read from the CAD system's pattern file (NAME.pat, else acad.pat, found by
// Main.cpl_file_find) in its text form: "*NAME,description", then one line a line family
// "angle, x-origin, y-origin, delta-x, delta-y [, dash …]" (dash > 0 line, < 0 gap, 0 dot).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>
		/// The view matrix that fits the box <paramref name="p_min"/>, <paramref name="p_max"/> into
		/// a client area of <paramref name="width"/> by <paramref name="height"/> pixels, centred,
		/// with a margin of 4 pixels and the y axis downwards.
		/// </summary>
		public static Matrix3d getViewMtx(Point3d p_min, Point3d p_max, int height, int width)
		{
			double dx = Math.Abs(p_max.x - p_min.x), dy = Math.Abs(p_max.y - p_min.y);
			double s = Math.Min(dx > 0 ? (width - 8) / dx : double.MaxValue, dy > 0 ? (height - 8) / dy : double.MaxValue);
			if (s == double.MaxValue || s <= 0) s = 1;
			double cx = (p_min.x + p_max.x) / 2, cy = (p_min.y + p_max.y) / 2;
			return new Matrix3d().setCoordSystem(new Point3d(width / 2.0 - s * cx, height / 2.0 + s * cy), new Vector3d(s, 0), new Vector3d(0, -s), new Vector3d(0, 0, s));
		}

		/// <summary>Replaces the arcs of <paramref name="vl"/> by chords of at most 10 degrees.</summary>
		public static void cpl_gdx_image_vl_split(ref VertexArray vl)
		{
			VertexArray r = new VertexArray();
			for (int i = 0; i < vl.len(); i++)
			{
				Vertex v = vl.getVertex(i);
				if (v.bulg == 0) { r.append(v); continue; }
				Point3dArray pts = new VertexArray(v).pts(true, Math.PI / 18);
				for (int k = 1; k < pts.len(); k++) r.append(new Vertex(pts.getPt(k - 1), pts.getPt(k)));
			}
			vl = r;
		}

		/// <summary>Replaces the arcs of each outline of <paramref name="regl"/> by chords.</summary>
		public static void cpl_gdx_image_reg_split(ref Vertex2Array regl)
		{
			Vertex2Array r = new Vertex2Array();
			for (int i = 0; i < regl.len(); i++)
			{
				VertexArray vl = regl.getVertexArray(i);
				cpl_gdx_image_vl_split(ref vl);
				r.append(vl);
			}
			regl = r;
		}

		/// <summary>The box around the outlines of <paramref name="regl"/>; false where they are empty.</summary>
		static bool Box(Vertex2Array regl, out Point3d min, out Point3d max)
		{
			min = max = null;
			for (int i = 0; i < regl.len(); i++)
			{
				Point3d a = new Point3d(), b = new Point3d();
				if (!regl.getVertexArray(i).extents(ref a, ref b)) continue;
				if (min == null) { min = a; max = b; continue; }
				min.set(Math.Min(min.x, a.x), Math.Min(min.y, a.y)); max.set(Math.Max(max.x, b.x), Math.Max(max.y, b.y));
			}
			return min != null;
		}

		static Point3d Along(Point3d a, Point3d b, double t) { return new Point3d(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }

		/// <summary>
		/// Replaces <paramref name="vl"/> by the dashes of the linetype <paramref name="pattern"/>
		/// (lengths: dash > 0, gap &lt; 0) laid along it from its start, arcs as chords.
		/// </summary>
		public static void cpl_gdx_image_vl_measure(ref VertexArray vl, double[] pattern)
		{
			double total = 0;
			foreach (double p in pattern) total += Math.Abs(p);
			if (total <= 0) return;
			cpl_gdx_image_vl_split(ref vl);
			VertexArray r = new VertexArray();
			int k = 0;
			double left = Math.Abs(pattern[0]);
			for (int i = 0; i < vl.len(); i++)
			{
				Vertex v = vl.getVertex(i);
				double len = v.p1.distanceTo(v.p2), pos = 0;
				Point3d a = v.p1;
				while (true)
				{
					double step = Math.Min(left, len - pos);
					Point3d b = len > 0 ? Along(v.p1, v.p2, (pos + step) / len) : new Point3d(a);
					if (pattern[k] >= 0 && (step > 0 || left == 0)) r.append(new Vertex(a, b));
					a = b; pos += step; left -= step;
					if (left > 1e-12) break;
					k = (k + 1) % pattern.Length;
					left = Math.Abs(pattern[k]);
				}
			}
			vl = r;
		}

		/// <summary>
		/// The line families of the hatch pattern <paramref name="hatch"/> names, read once into an
		/// empty or null <paramref name="pattern"/>; false where it has none (SOLID, or a pattern
		/// not found) or where its lines would lie closer than 2 pixels under
		/// <paramref name="viewMtx"/>, so that the region is filled instead.
		/// </summary>
		public static bool cpl_gdx_pattern_test(HatchPropGdx hatch, Matrix3d viewMtx, ref List<double[]> pattern)
		{
			if (pattern == null) pattern = new List<double[]>();
			if (pattern.Count == 0 && hatch.pattern.ToUpper() != "SOLID") ReadPattern(hatch.pattern, pattern);
			if (pattern.Count == 0) return false;
			double px = new Vector3d(Vector3d.kXAxis).transformBy(viewMtx).abs();
			foreach (double[] line in pattern)
				if (line.Length < 5 || Math.Abs(line[4]) * hatch.scale * px < 2) return false;
			return true;
		}

		static void ReadPattern(string name, List<double[]> pattern)
		{
			string file = "";
			if (!Main.cpl_file_find(name + ".pat", ref file) && !Main.cpl_file_find("acad.pat", ref file)) return;
			bool mine = false;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Split(';')[0].Trim();
				if (line.StartsWith("*")) { mine = line.Substring(1).Split(',')[0].Trim().ToUpper() == name.ToUpper(); continue; }
				if (!mine || line.Length == 0) continue;
				string[] f = line.Split(',');
				double[] d = new double[f.Length];
				for (int i = 0; i < f.Length; i++) double.TryParse(f[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d[i]);
				if (d.Length >= 5) pattern.Add(d);
			}
		}

		/// <summary>
		/// The hatch lines of the regions <paramref name="regl"/> (outlines of straight vertices;
		/// inside is where a line crosses an odd number of them) for <paramref name="pattern"/>,
		/// turned by the hatch angle and scaled by its scale; with cross, each family once more
		/// turned by 90 degrees. Dots are vertices of no length.
		/// </summary>
		public static VertexArray cpl_gdx_image_reg_hatch2(Vertex2Array regl, HatchPropGdx hatch, ref List<double[]> pattern)
		{
			VertexArray r = new VertexArray();
			Point3d min, max;
			if (!Box(regl, out min, out max)) return r;
			for (int turn = 0; turn < (hatch.cross ? 2 : 1); turn++)
				foreach (double[] line in pattern)
				{
					double s = hatch.scale, ang = Main.gRad(line[0]) + hatch.angle + turn * Math.PI / 2;
					double cos = Math.Cos(ang), sin = Math.Sin(ang);
					double ox = (line[1] * Math.Cos(hatch.angle) - line[2] * Math.Sin(hatch.angle)) * s, oy = (line[1] * Math.Sin(hatch.angle) + line[2] * Math.Cos(hatch.angle)) * s;
					double dx = line[3] * s, dy = line[4] * s;
					if (Math.Abs(dy) < 1e-12) continue;
					// the box's corners across the lines give the lines that can meet the regions
					double tMin = double.MaxValue, tMax = double.MinValue;
					foreach (Point3d c in new[] { min, max, new Point3d(min.x, max.y), new Point3d(max.x, min.y) })
					{
						double t = -(c.x - ox) * sin + (c.y - oy) * cos;
						tMin = Math.Min(tMin, t); tMax = Math.Max(tMax, t);
					}
					int k0 = (int)Math.Floor(tMin / dy), k1 = (int)Math.Ceiling(tMax / dy);
					if (Math.Abs(k1 - k0) > 5000) continue;
					double dashLen = 0;
					for (int j = 5; j < line.Length; j++) dashLen += Math.Abs(line[j] * s);
					for (int k = Math.Min(k0, k1); k <= Math.Max(k0, k1); k++)
					{
						double bx = ox + k * (dx * cos - dy * sin), by = oy + k * (dx * sin + dy * cos);
						List<double> cuts = new List<double>();
						for (int i = 0; i < regl.len(); i++)
						{
							VertexArray vl = regl.getVertexArray(i);
							for (int j = 0; j < vl.len(); j++)
							{
								Vertex v = vl.getVertex(j);
								double d1 = -(v.p1.x - bx) * sin + (v.p1.y - by) * cos, d2 = -(v.p2.x - bx) * sin + (v.p2.y - by) * cos;
								if ((d1 > 0) == (d2 > 0)) continue;
								double f = d1 / (d1 - d2);
								cuts.Add((v.p1.x + (v.p2.x - v.p1.x) * f - bx) * cos + (v.p1.y + (v.p2.y - v.p1.y) * f - by) * sin);
							}
						}
						cuts.Sort();
						for (int j = 0; j + 1 < cuts.Count; j += 2)
							Dashes(r, bx, by, cos, sin, cuts[j], cuts[j + 1], line, s, dashLen);
					}
				}
			return r;
		}

		/// <summary>Adds the dashes of a pattern line (from index 5; none: solid) between u0 and u1 along the line through (bx, by).</summary>
		static void Dashes(VertexArray r, double bx, double by, double cos, double sin, double u0, double u1, double[] line, double s, double dashLen)
		{
			Func<double, Point3d> at = u => new Point3d(bx + u * cos, by + u * sin);
			if (dashLen <= 0) { r.append(new Vertex(at(u0), at(u1))); return; }
			double u = Math.Floor(u0 / dashLen) * dashLen;
			while (u < u1)
				for (int j = 5; j < line.Length && u < u1; j++)
				{
					double d = line[j] * s, e = u + Math.Abs(d);
					if (d >= 0 && e >= u0) r.append(new Vertex(at(Math.Max(u, u0)), at(Math.Min(e, u1))));
					u = e;
				}
		}

		/// <summary>
		/// The fill of the regions <paramref name="regl"/> (in pixels) as horizontal lines one pixel
		/// apart, inside being where a line crosses an odd number of outlines.
		/// </summary>
		public static Vertex2Array cpl_gdx_image_reg_fill(Vertex2Array regl)
		{
			cpl_gdx_image_reg_split(ref regl);
			VertexArray r = new VertexArray();
			Point3d min, max;
			if (Box(regl, out min, out max) && max.y - min.y < 10000)
				for (double y = Math.Floor(min.y) + 0.5; y <= max.y; y++)
				{
					List<double> xs = new List<double>();
					for (int i = 0; i < regl.len(); i++)
					{
						VertexArray vl = regl.getVertexArray(i);
						for (int j = 0; j < vl.len(); j++)
						{
							Vertex v = vl.getVertex(j);
							if ((v.p1.y > y) != (v.p2.y > y)) xs.Add(v.p1.x + (y - v.p1.y) / (v.p2.y - v.p1.y) * (v.p2.x - v.p1.x));
						}
					}
					xs.Sort();
					for (int j = 0; j + 1 < xs.Count; j += 2) r.append(new Vertex(new Point3d(xs[j], y), new Point3d(xs[j + 1], y)));
				}
			return new Vertex2Array(r);
		}
	}
}
