using Cpl_Net;

namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>
		/// Draws a lock symbol of size 1 about the origin (a body and its shackle), placed by the
		/// parameters' MTX; CMODE 1 draws it in the highlight colour class, else the axis class.
		/// </summary>
		public static void cpl_gdx_image_lock(Gdx gdx, DataItem parm)
		{
			Matrix3d mtx = null;
			int cmode = 0;
			if (parm != null) { parm.get("MTX", ref mtx); parm.get("CMODE", ref cmode); }
			uint flag = flag_make(cmode == 1 ? Gdx.color.COLOR_HL : Gdx.color.COLOR_AXIS);
			var body = new VertexArray().fromPoints(new Point3dArray().append(new Point3d(-0.4, -0.5)).append(new Point3d(0.4, -0.5))
				.append(new Point3d(0.4, 0.1)).append(new Point3d(-0.4, 0.1)), true);
			gdx.imageVl(null, flag, body, null, mtx);
			gdx.imageVl(null, flag, new VertexArray(new Vertex(new Point3d(-0.25, 0.1), new Point3d(0.25, 0.1), -1)), null, mtx);
		}
	}
}
