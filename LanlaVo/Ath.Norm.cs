using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		/// <summary>
		/// The picture of an entry of the norm dialog, in a field of X by Y (<paramref name="mgd"/>):
		/// a folder (FOLDER 2) as a folder's outline, a part (FOLDER 0) as a framed sheet crossed where
		/// it has no prototype (<paramref name="prototype"/>, the slide of its shape).
		/// </summary>
		public static GdxInterface gdx_image_norm_prototype(string prototype, DataItem mgd)
		{
			int folder = 0;
			double x = 100, y = 100;
			mgd?.get("FOLDER", ref folder); mgd?.get("X", ref x); mgd?.get("Y", ref y);
			var vl = new VertexArray();
			void line(double x1, double y1, double x2, double y2) { vl.append(new Vertex(new Point3d(x1 * x, y1 * y, 0), new Point3d(x2 * x, y2 * y, 0), 0)); }
			if (folder == 2)
			{
				line(.1, .2, .9, .2); line(.9, .2, .9, .7); line(.9, .7, .45, .7); line(.45, .7, .4, .8);
				line(.4, .8, .1, .8); line(.1, .8, .1, .2);
			}
			else
			{
				line(.2, .1, .8, .1); line(.8, .1, .8, .9); line(.8, .9, .2, .9); line(.2, .9, .2, .1);
				if (string.IsNullOrEmpty(prototype)) { line(.2, .1, .8, .9); line(.2, .9, .8, .1); }
			}
			var g = new GdxInterface();
			g.setDisplayList(new System.Collections.Generic.List<DisplayItemInterface> { new DisplayItemInterface { type = 1, geomVl = vl } });
			return g;
		}
	}
}
