// The images of the popup sections' header buttons. The art is not in the project: a blank
// placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap pfeil02 => new Bitmap(16, 16);
	}
}
