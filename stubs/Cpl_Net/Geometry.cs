// Replacement of the core library's geometry types, as the plug-in calls them.
// Points, vectors and matrices are reference types whose values may be set; transformBy, move of
// arrays and the like change the object itself and return it, getTransformedCopy and move of a
// point return a new object.
using System;

namespace Cpl_Net
{
	/// <summary>A point in space; a reference type whose coordinates may be set.</summary>
	public partial class Point3d
	{
		public double x, y, z;
		public Point3d() { }
		public Point3d(double x, double y, double z = 0) { this.x = x; this.y = y; this.z = z; }
		public Point3d(Point3d p) : this(p.x, p.y, p.z) { }

		/// <summary>A new point at the origin.</summary>
		public static Point3d kOrigin => new Point3d();

		public void set(double x, double y, double z = 0) { this.x = x; this.y = y; this.z = z; }
		public Vector3d asVector() { return new Vector3d(x, y, z); }
		public double distanceTo(Point3d p) { return Math.Sqrt((p.x - x) * (p.x - x) + (p.y - y) * (p.y - y) + (p.z - z) * (p.z - z)); }
		/// <summary>A new point, this one moved by <paramref name="v"/>.</summary>
		public Point3d move(Vector3d v) { return new Point3d(x + v.x, y + v.y, z + v.z); }
		/// <summary>Transforms this point and returns it.</summary>
		public Point3d transformBy(Matrix3d m) { m.Apply(ref x, ref y, ref z, true); return this; }
		internal bool Same(Point3d p, double tol = Geo.Eps) { return Math.Abs(p.x - x) <= tol && Math.Abs(p.y - y) <= tol && Math.Abs(p.z - z) <= tol; }
		public override string ToString() { return "(" + x + "," + y + "," + z + ")"; }

		/// <summary>True where <paramref name="p"/> lies within <paramref name="tol"/> in each coordinate.</summary>
		public bool Equals(Point3d p, double tol) { return p != null && Same(p, tol); }

		/// <summary>A new point, this one transformed.</summary>
		public Point3d getTransformedCopy(Matrix3d m) { return new Point3d(this).transformBy(m); }
	}

	/// <summary>A vector in space; a reference type whose components may be set.</summary>
	public partial class Vector3d
	{
		public double x, y, z;
		public Vector3d() { }
		public Vector3d(double x) : this(x, 0) { }
		public Vector3d(double x, double y, double z = 0) { this.x = x; this.y = y; this.z = z; }
		public Vector3d(Vector3d v) : this(v.x, v.y, v.z) { }

		public static Vector3d kXAxis => new Vector3d(1, 0, 0);
		public static Vector3d kYAxis => new Vector3d(0, 1, 0);
		public static Vector3d kZAxis => new Vector3d(0, 0, 1);

		public void set(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>The length.</summary>
		public double abs() { return Math.Sqrt(x * x + y * y + z * z); }
		/// <summary>Transforms this vector (without the matrix's translation) and returns it.</summary>
		public Vector3d transformBy(Matrix3d m) { m.Apply(ref x, ref y, ref z, false); return this; }

		/// <summary>Makes this vector one long (a zero vector stays) and returns it.</summary>
		public Vector3d normalize() { double l = abs(); if (l > 0) { x /= l; y /= l; z /= l; } return this; }

		/// <summary>The cross product of this vector and <paramref name="v"/>.</summary>
		public Vector3d multiply(Vector3d v) { return new Vector3d(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }

		/// <summary>A new vector, this one plus <paramref name="o"/>.</summary>
		public Vector3d sum(Vector3d o) { return new Vector3d(x + o.x, y + o.y, z + o.z); }
		/// <summary>Scales this vector by <paramref name="f"/> and returns it.</summary>
		public Vector3d scale(double f) { x *= f; y *= f; z *= f; return this; }

		public Point3d asPoint() { return new Point3d(x, y, z); }
	}

	/// <summary>An affine transformation of space as a 4x4 matrix; a new matrix is the identity.</summary>
	public partial class Matrix3d
	{
		readonly double[,] m = new double[4, 4];

		public Matrix3d() { setToIdentity(); }
		public Matrix3d(Matrix3d o) { Array.Copy(o.m, m, 16); }

		/// <summary>A new identity matrix.</summary>
		public static Matrix3d kIdentity => new Matrix3d();

		public Matrix3d setToIdentity()
		{
			for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) m[r, c] = r == c ? 1 : 0;
			return this;
		}

		internal void Apply(ref double x, ref double y, ref double z, bool point)
		{
			double w = point ? 1 : 0;
			double nx = m[0, 0] * x + m[0, 1] * y + m[0, 2] * z + m[0, 3] * w;
			double ny = m[1, 0] * x + m[1, 1] * y + m[1, 2] * z + m[1, 3] * w;
			z = m[2, 0] * x + m[2, 1] * y + m[2, 2] * z + m[2, 3] * w;
			x = nx; y = ny;
		}

		/// <summary>True where the matrix mirrors the XY plane (arcs then turn the other way).</summary>
		internal bool Mirrors => m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0] < 0;

		/// <summary>A new matrix: this one applied after <paramref name="o"/>.</summary>
		public Matrix3d multiply(Matrix3d o)
		{
			var r = new Matrix3d();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					double s = 0;
					for (int k = 0; k < 4; k++) s += m[i, k] * o.m[k, j];
					r.m[i, j] = s;
				}
			return r;
		}

		/// <summary>A new matrix, the inverse of this one (Gauss-Jordan; a singular matrix gives the identity).</summary>
		public Matrix3d inverse()
		{
			var a = new Matrix3d(this);
			var r = new Matrix3d();
			for (int c = 0; c < 4; c++)
			{
				int p = c;
				for (int i = c + 1; i < 4; i++) if (Math.Abs(a.m[i, c]) > Math.Abs(a.m[p, c])) p = i;
				if (Math.Abs(a.m[p, c]) < 1e-300) return new Matrix3d();
				for (int j = 0; j < 4; j++) { Swap(ref a.m[c, j], ref a.m[p, j]); Swap(ref r.m[c, j], ref r.m[p, j]); }
				double d = a.m[c, c];
				for (int j = 0; j < 4; j++) { a.m[c, j] /= d; r.m[c, j] /= d; }
				for (int i = 0; i < 4; i++)
				{
					if (i == c) continue;
					double f = a.m[i, c];
					for (int j = 0; j < 4; j++) { a.m[i, j] -= f * a.m[c, j]; r.m[i, j] -= f * r.m[c, j]; }
				}
			}
			return r;
		}

		static void Swap(ref double a, ref double b) { double t = a; a = b; b = t; }

		/// <summary>Inverts this matrix and returns it.</summary>
		public Matrix3d invert() { Array.Copy(inverse().m, m, 16); return this; }

		public bool isEqualTo(Matrix3d o)
		{
			for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) if (Math.Abs(m[r, c] - o.m[r, c]) > 1e-10) return false;
			return true;
		}

		/// <summary>Sets this matrix to a uniform scaling by <paramref name="s"/> about <paramref name="center"/>.</summary>
		public Matrix3d setToScaling(double s, Point3d center)
		{
			setToIdentity();
			m[0, 0] = m[1, 1] = m[2, 2] = s;
			m[0, 3] = center.x * (1 - s); m[1, 3] = center.y * (1 - s); m[2, 3] = center.z * (1 - s);
			return this;
		}

		/// <summary>A new rotation by <paramref name="a"/> about the Z axis through the origin.</summary>
		internal static Matrix3d Rotation(double a)
		{
			var r = new Matrix3d();
			r.m[0, 0] = r.m[1, 1] = Math.Cos(a); r.m[1, 0] = Math.Sin(a); r.m[0, 1] = -r.m[1, 0];
			return r;
		}

		/// <summary>Replaces the translation part.</summary>
		public Matrix3d setTranslation(Vector3d v) { m[0, 3] = v.x; m[1, 3] = v.y; m[2, 3] = v.z; return this; }
		public Vector3d translation() { return new Vector3d(m[0, 3], m[1, 3], m[2, 3]); }

		/// <summary>The axis <paramref name="i"/> (0 x, 1 y, 2 z) of the coordinate system the matrix maps to.</summary>
		public Vector3d axis(int i) { return new Vector3d(m[0, i], m[1, i], m[2, i]); }

		/// <summary>Sets this matrix to the coordinate system at <paramref name="origin"/> with the given axes (the images of the unit axes).</summary>
		public Matrix3d setCoordSystem(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
		{
			setToIdentity();
			Vector3d[] c = { xAxis, yAxis, zAxis, origin.asVector() };
			for (int j = 0; j < 4; j++) { m[0, j] = c[j].x; m[1, j] = c[j].y; m[2, j] = c[j].z; }
			return this;
		}
	}
}
