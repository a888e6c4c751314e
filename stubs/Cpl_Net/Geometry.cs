// Replacement of the core library's geometry types, as the plug-in calls them.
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
	}
}
