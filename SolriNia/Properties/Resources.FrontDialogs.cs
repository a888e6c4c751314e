// The images of the front dialogs (lock states in the distance lists, the dialog icon, the button
// back to FrontDlg). The art is not in the project: each is a blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap schloß01 => new Bitmap(16, 16);
		public static Bitmap schloß02 => new Bitmap(16, 16);
		public static Bitmap is_differ => new Bitmap(16, 16);
		public static Bitmap norsadex => new Bitmap(32, 32);
		public static Bitmap front__to_front => new Bitmap(30, 30);
	}
}
