// The images of the object library's preview views. The art is not in the project: each is a blank
// placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		static Icon BlankIcon() { return Icon.FromHandle(new Bitmap(32, 32).GetHicon()); }

		/// <summary>The empty text the designers give the controls' type properties.</summary>
		public static string String1 => "";
		public static Bitmap iso_es_b_3d => new Bitmap(32, 32);
		public static Bitmap iso_ne_b_3d => new Bitmap(32, 32);
		public static Bitmap iso_nw_b_3d => new Bitmap(32, 32);
		public static Icon c3d_join_edit_01 => BlankIcon();
		public static Icon c3d_join_edit_02 => BlankIcon();
		public static Icon raster_edit => BlankIcon();
		public static Icon bgr_edit => BlankIcon();
		public static Icon abwicklung2 => BlankIcon();
	}
}
