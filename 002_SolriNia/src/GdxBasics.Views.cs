using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>
		/// The matrix that takes the world into the view <paramref name="view"/>: "SW", "SE", "NE",
		/// "NW" look from that corner down at 35.26° (the isometric views), any other ("0") from the
		/// top. Its inverse is the view's coordinate system: x to the right, y up, z to the viewer.
		/// </summary>
		public static Matrix3d cpl_g_mtx_view_dir(string view)
		{
			int i = System.Array.IndexOf(new[] { "SW", "SE", "NE", "NW" }, view);
			if (i < 0) return new Matrix3d();
			double[] ex = { 1, 1, -1, -1 }, ey = { -1, 1, 1, -1 };
			Vector3d x = new Vector3d(ex[i], ey[i], 0).normalize(), z = new Vector3d(ey[i], -ex[i], 1).normalize();
			return new Matrix3d().setCoordSystem(Point3d.kOrigin, x, z.multiply(x), z).inverse();
		}
	}
}
