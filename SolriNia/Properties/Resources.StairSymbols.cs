// The course and platform symbols of the stair dialog. The art is not in the project: each is a
// blank placeholder of its size.
using System.Drawing;

namespace SolriNia.Properties
{
	public partial class Resources
	{
		/// <summary>
		/// Each getter creates a new 40 by 40 bitmap on every read. Two reads never share an
		/// object, and each caller holds its own IDisposable Bitmap.
		/// </summary>
		public static Bitmap stair_sym_lin => new Bitmap(40, 40);
		public static Bitmap stair_sym_p4_l => new Bitmap(40, 40);
		public static Bitmap stair_sym_p4_r => new Bitmap(40, 40);
		public static Bitmap stair_sym_p2_l => new Bitmap(40, 40);
		public static Bitmap stair_sym_p2_r => new Bitmap(40, 40);
		/// <summary>
		/// The spindle and spiral symbols come in left and right forms like the others, with the
		/// suffixes _l and _r.
		/// </summary>
		public static Bitmap stair_sym_spindle_l => new Bitmap(40, 40);
		public static Bitmap stair_sym_spindle_r => new Bitmap(40, 40);
		public static Bitmap stair_sym_spiral_l => new Bitmap(40, 40);
		public static Bitmap stair_sym_spiral_r => new Bitmap(40, 40);
		/// <summary>
		/// The following nine names repeat the first nine with a 2 suffix, in the same order and at
		/// the same size.
		/// </summary>
		public static Bitmap stair_sym_lin2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_p4_l2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_p4_r2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_p2_l2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_p2_r2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_spindle_l2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_spindle_r2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_spiral_l2 => new Bitmap(40, 40);
		public static Bitmap stair_sym_spiral_r2 => new Bitmap(40, 40);
	}
}
