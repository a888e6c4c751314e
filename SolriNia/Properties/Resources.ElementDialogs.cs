// The images of the element dialogs (cut types, the add-element button). The art is not in the
// project: each is a blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap img_0 => new Bitmap(32, 20);
		public static Bitmap img_1 => new Bitmap(32, 20);
		public static Bitmap img_G => new Bitmap(32, 20);
		public static Bitmap img_G2 => new Bitmap(32, 20);
		public static Bitmap img_S => new Bitmap(32, 20);
		public static Bitmap img_S2 => new Bitmap(32, 20);
		public static Bitmap img_X => new Bitmap(32, 20);
		public static Bitmap img_Z => new Bitmap(32, 20);
		public static Bitmap front_to_front_ => new Bitmap(30, 30);
	}
}
