// The images of the norm lock dialog's tree (none, released, locked, partly locked). The art is not in
// the project: each is a blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		public static Bitmap empty => new Bitmap(16, 16);
		public static Bitmap attention_small => new Bitmap(16, 16);
		public static Bitmap schloß01_small => new Bitmap(16, 16);
		public static Bitmap schloß02_small => new Bitmap(16, 16);
	}
}
