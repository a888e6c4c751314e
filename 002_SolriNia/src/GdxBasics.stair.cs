using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>
		/// The coordinate system of a view, as the stair and extrusion previews name them: "0" the
		/// plan (identity); "W", "E", "S", "N" looking from that side, "SW", "SE", "NE", "NW" from
		/// above that corner, "CS" the cross-section, seen from the east. Its z axis points to the
		/// viewer, its y axis up the screen; the inverse maps the world into the view.
		/// </summary>
		public static Matrix3d cpl_g_mtx_view_dir(string view)
		{
			Vector3d z;
			switch (view)
			{
				case "W": z = new Vector3d(-1, 0, 0); break;
				case "E": case "CS": z = new Vector3d(1, 0, 0); break;
				case "S": z = new Vector3d(0, -1, 0); break;
				case "N": z = new Vector3d(0, 1, 0); break;
				case "SW": z = new Vector3d(-1, -1, 1); break;
				case "SE": z = new Vector3d(1, -1, 1); break;
				case "NE": z = new Vector3d(1, 1, 1); break;
				case "NW": z = new Vector3d(-1, 1, 1); break;
				default: return new Matrix3d();
			}
			z.normalize();
			Vector3d x = Vector3d.kZAxis.multiply(z).normalize(), y = z.multiply(x);
			return new Matrix3d().setCoordSystem(new Point3d(), x, y, z);
		}
	}
}
