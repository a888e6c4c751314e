// The images of the general controls of SolriNia.Controls. The art is not in the project: each is a
// blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap attention => new Bitmap(14, 14);
	}
}
