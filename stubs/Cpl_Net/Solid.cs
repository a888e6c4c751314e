// Replacement of the core library's Solid: bodies of planar faces, each made by extruding a region
// (arcs taken as chords of at most 10°) and placed by a matrix, and their edges as a view sees them.
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
	public class Solid
	{
		class Body { public Vertex2Array Reg; public double H, Taper; public Matrix3d Mtx = new Matrix3d(); }

		readonly List<Body> _bodies = new List<Body>();
		Body _cur;
		/// <summary>The bodies' edges: their ends and the outward normals of the two faces they join.</summary>
		readonly List<Point3d[]> _edges = new List<Point3d[]>();
		readonly List<Vector3d[]> _normals = new List<Vector3d[]>();

		/// <summary>
		/// Makes the body that extruding <paramref name="region"/> (its first outline the border, the
		/// others holes) by <paramref name="height"/> along z makes, its sides leaning inwards by
		/// <paramref name="taper"/> (radians), the current one; false for an empty region or no height.
		/// </summary>
		public bool extrude(Vertex2Array region, double height, double taper = 0)
		{
			_cur = region == null || region.len() == 0 || height == 0 ? null : new Body { Reg = new Vertex2Array(region), H = height, Taper = taper };
			return _cur != null;
		}

		/// <summary>Places the current body by <paramref name="m"/> (after what placed it so far).</summary>
		public void transformBy(Matrix3d m) { if (_cur != null) _cur.Mtx = m.multiply(_cur.Mtx); }

		/// <summary>Adds the current body to the solid with its faces and edges; false where the solid has no body.</summary>
		public bool solid()
		{
			if (_cur != null) { _bodies.Add(_cur); Faces(_cur); _cur = null; }
			return _edges.Count > 0;
		}

		void Faces(Body body)
		{
			Vertex2Array region = body.Reg;
			double height = body.H, taper = body.Taper;
			double sh = Math.Sign(height), inset = Math.Abs(height) * Math.Tan(taper);
			var up = new Vector3d(0, 0, sh);
			for (int l = 0; l < region.len(); l++)
			{
				// the border counter-clockwise, holes clockwise: the material lies left of each outline
				var vl = region.getVertexArray(l);
				if ((Main.Area(vl) < 0) == (l == 0)) Main.Reverse(vl);
				var p = vl.pts(true, Math.PI / 18).P;
				if (p.Count > 1 && p[0].Same(p[p.Count - 1])) p.RemoveAt(p.Count - 1);
				int n = p.Count;
				if (n < 3) continue;
				var side = new Vector3d[n];
				var top = new Point3d[n];
				for (int i = 0; i < n; i++)
				{
					Point3d a = p[i], b = p[(i + 1) % n];
					var o = new Vector3d(b.y - a.y, a.x - b.x, 0).normalize();
					side[i] = new Vector3d(o.x * Math.Cos(taper), o.y * Math.Cos(taper), sh * Math.Sin(taper));
				}
				for (int i = 0; i < n; i++)
				{
					// the corner of the top outline: both neighbouring sides moved inwards by the inset
					Vector3d o1 = new Vector3d(side[(i + n - 1) % n].x, side[(i + n - 1) % n].y, 0).normalize(), o2 = new Vector3d(side[i].x, side[i].y, 0).normalize();
					double c = 1 + o1.x * o2.x + o1.y * o2.y;
					var m = c < 1e-9 ? o2 : new Vector3d((o1.x + o2.x) / c, (o1.y + o2.y) / c, 0);
					top[i] = new Point3d(p[i].x - m.x * inset, p[i].y - m.y * inset, height);
				}
				var bottom = new Vector3d(0, 0, -sh);
				for (int i = 0; i < n; i++)
				{
					int j = (i + 1) % n;
					Edge(body.Mtx, new Point3d(p[i].x, p[i].y, 0), new Point3d(p[j].x, p[j].y, 0), bottom, side[i]);
					Edge(body.Mtx, top[i], top[j], up, side[i]);
					Edge(body.Mtx, new Point3d(p[i].x, p[i].y, 0), top[i], side[(i + n - 1) % n], side[i]);
				}
			}
		}

		void Edge(Matrix3d m, Point3d a, Point3d b, Vector3d n1, Vector3d n2)
		{
			_edges.Add(new[] { new Point3d(a).transformBy(m), new Point3d(b).transformBy(m) });
			_normals.Add(new[] { new Vector3d(n1).transformBy(m), new Vector3d(n2).transformBy(m) });
		}

		/// <summary>
		/// The bodies' edges seen in the view whose coordinate system is <paramref name="mtx"/> (x to the
		/// right, y up, z to the viewer), in that system's coordinates: where <paramref name="hide"/>,
		/// those that only faces turned away from the viewer meet into <paramref name="hidden"/>, the
		/// others into <paramref name="visible"/>. Edges between two sides that go on smoothly (of an
		/// arc) show only as outline. False where there is no body.
		/// </summary>
		public bool project(Matrix3d mtx, bool hide, ref Vertex2ArrayEx visible, ref Vertex2ArrayEx hidden)
		{
			if (_edges.Count == 0 && !solid()) return false;
			Matrix3d inv = mtx.inverse();
			Vector3d z = mtx.axis(2);
			visible = new Vertex2ArrayEx(); hidden = new Vertex2ArrayEx();
			for (int i = 0; i < _edges.Count; i++)
			{
				Vector3d n1 = _normals[i][0], n2 = _normals[i][1];
				bool f1 = n1.x * z.x + n1.y * z.y + n1.z * z.z > -1e-9, f2 = n2.x * z.x + n2.y * z.y + n2.z * z.z > -1e-9;
				bool smooth = n1.x * n2.x + n1.y * n2.y + n1.z * n2.z > Math.Cos(Math.PI / 9);
				if (smooth && f1 == f2) continue;
				Point3d a = new Point3d(_edges[i][0]).transformBy(inv), b = new Point3d(_edges[i][1]).transformBy(inv);
				a.z = b.z = 0;
				if (a.distanceTo(b) < 1e-9) continue;
				(hide && !f1 && !f2 ? hidden : visible).append(new VertexArrayEx("", i, new VertexArray(new Vertex(a, b))));
			}
			return true;
		}
	}
}
