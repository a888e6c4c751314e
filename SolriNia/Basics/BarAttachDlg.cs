using Cpl_Net;

namespace SolriNia.Basics
{
	/// <summary>The picture of a bar with its parameters, as the bar dialogs show it.</summary>
	public static class BarAttachDlg
	{
		/// <summary>
		/// Draws the bar <paramref name="obj"/> into <paramref name="gdx"/>: its outline, DB wide and
		/// DD deep from its origin, where the parameters <paramref name="parm"/> (or null) give DB or
		/// DD those count. Nothing is drawn without an object or with no width or depth.
		/// </summary>
		public static void image_bar(Gdx gdx, DtaFilePointer obj, DtaFilePointer parm)
		{
			if (obj == null) return;
			double db = 0, dd = 0;
			obj.lobjGet("DB", ref db);
			obj.lobjGet("DD", ref dd);
			if (parm != null) { parm.get("DB", ref db); parm.get("DD", ref dd); }
			if (db <= 0 || dd <= 0) return;
			Point3d[] p = { new Point3d(0, 0), new Point3d(db, 0), new Point3d(db, dd), new Point3d(0, dd) };
			VertexArray vl = new VertexArray();
			for (int i = 0; i < 4; i++) vl.append(new Vertex(p[i], p[(i + 1) % 4]));
			gdx.imageVl(null, null, vl);
		}
	}
}
