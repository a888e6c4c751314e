// The images of the construction dialogs (holes, banisters, welds). The art is not in the project:
// each is a blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap hatch_settings => new Bitmap(32, 32);
		public static Bitmap favour_save => new Bitmap(24, 24);
		public static Bitmap favour_restore => new Bitmap(24, 24);
		public static Bitmap top_b_2d => new Bitmap(32, 32);
		public static Bitmap bottom_b_2d => new Bitmap(32, 32);
		public static Bitmap front_b_2d => new Bitmap(32, 32);
		public static Bitmap back_b_2d => new Bitmap(32, 32);
	}
}
