// The images of the bar dialogs. The art is not in the project: each is a blank placeholder of its
// size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap proj_mode_aa => new Bitmap(32, 32);
		public static Bitmap proj_mode_eu => new Bitmap(32, 32);
	}
}
