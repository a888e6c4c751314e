// The plain text form of the geometry that data holds: #v(x y z) a vector, #m(16 numbers, row by
// row) a matrix, #x(x1 y1 z1 x2 y2 z2 bulge) a vertex, #l(#x… …) a vertex array, #r(#l… …) outlines
// (Vertex2Array), #q(#p… …) points.
using System;
using System.Collections.Generic;
using System.Text;

namespace Cpl_Net
{
	internal static partial class DataText
	{
		static bool WriteGeom(StringBuilder sb, object v)
		{
			var n = new List<object>();
			char kind;
			switch (v)
			{
				case Vector3d d: kind = 'v'; n.AddRange(new object[] { d.x, d.y, d.z }); break;
				case Matrix3d m: kind = 'm'; foreach (double x in m.M) n.Add(x); break;
				case Vertex x: kind = 'x'; n.AddRange(new object[] { x.p1.x, x.p1.y, x.p1.z, x.p2.x, x.p2.y, x.p2.z, x.bulg }); break;
				case VertexArray l: kind = 'l'; n.AddRange(l.V); break;
				case Vertex2Array r: kind = 'r'; n.AddRange(r.L); break;
				case Point3dArray q: kind = 'q'; n.AddRange(q.P); break;
				default: return false;
			}
			sb.Append('#').Append(kind).Append('(');
			for (int i = 0; i < n.Count; i++) { if (i > 0) sb.Append(' '); WriteValue(sb, n[i]); }
			sb.Append(')');
			return true;
		}

		static object ReadGeom(char kind, List<object> l)
		{
			Func<int, double> d = i => Convert.ToDouble(l[i]);
			switch (kind)
			{
				case 'v': return new Vector3d(d(0), d(1), d(2));
				case 'm': var m = new Matrix3d(); for (int i = 0; i < 16; i++) m.M[i / 4, i % 4] = d(i); return m;
				case 'x': return new Vertex(new Point3d(d(0), d(1), d(2)), new Point3d(d(3), d(4), d(5)), d(6));
				case 'l': var vl = new VertexArray(); foreach (Vertex x in l) vl.append(x); return vl;
				case 'r': var r = new Vertex2Array(); foreach (VertexArray x in l) r.append(x); return r;
				default: var q = new Point3dArray(); foreach (Point3d p in l) q.append(p); return q;
			}
		}
	}

	public partial class Matrix3d
	{
		internal double[,] M => m;
	}
}
