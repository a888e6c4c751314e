// The images of the dialogs and controls of SolriNia. The art is not in the project: each is a blank
// placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		static Bitmap Blank(int w, int h) { return new Bitmap(w, h); }

		public static Bitmap annoscale => Blank(16, 16);
		public static Bitmap label_settings => Blank(32, 32);
		public static Bitmap layer_settings => Blank(32, 32);
		public static Bitmap pos_settings => Blank(32, 32);
		public static Bitmap pos_settings1 => Blank(32, 32);
	}
}
