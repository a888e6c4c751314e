using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>
		/// The matrix that takes the world into the view <paramref name="view"/>: "SW", "SE", "NE",
		/// "NW" look from that corner down at 35.26° (the isometric views), "W", "E", "S", "N" from
		/// that side and "CS" (the cross-section) from the east, level; any other ("0") from the top.
		/// Its inverse is the view's coordinate system: x to the right, y up, z to the viewer.
		/// </summary>
		public static Matrix3d cpl_g_mtx_view_dir(string view)
		{
			int i = System.Array.IndexOf(new[] { "SW", "SE", "NE", "NW", "W", "E", "S", "N", "CS" }, view);
			if (i < 0) return new Matrix3d();
			double[] zx = { -1, 1, 1, -1, -1, 1, 0, 0, 1 }, zy = { -1, -1, 1, 1, 0, 0, -1, 1, 0 };
			Vector3d z = new Vector3d(zx[i], zy[i], i < 4 ? 1 : 0).normalize(), x = Vector3d.kZAxis.multiply(z).normalize();
			return new Matrix3d().setCoordSystem(Point3d.kOrigin, x, z.multiply(x), z).inverse();
		}
	}
}
