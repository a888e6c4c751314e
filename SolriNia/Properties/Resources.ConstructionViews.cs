// The images of the view buttons, favourites, hatch settings and popups of the construction dialogs.
// The art is not in the project: each is a blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap top_g_2d => new Bitmap(32, 32);
		public static Bitmap bottom_g_2d => new Bitmap(32, 32);
		public static Bitmap left_b_2d => new Bitmap(32, 32);
		public static Bitmap left_g_2d => new Bitmap(32, 32);
		public static Bitmap right_b_2d => new Bitmap(32, 32);
		public static Bitmap right_g_2d => new Bitmap(32, 32);
		public static Bitmap front_g_2d => new Bitmap(32, 32);
		public static Bitmap back_g_2d => new Bitmap(32, 32);
		public static Bitmap iso_sw_b_3d => new Bitmap(32, 32);
		public static Bitmap iso_sw_g_3d => new Bitmap(32, 32);
		public static Bitmap pfeil02 => new Bitmap(16, 16);
	}
}
