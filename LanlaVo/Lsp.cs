using Cpl_Net;

namespace LanlaVo
{
	/// <summary>What the CAD side's Lisp dialogs answer: RET_OK where they were closed with OK.</summary>
	public static class Lsp
	{
		public const int RET_CANCEL = 0, RET_OK = 1;
	}

	public partial class LspFcn
	{
		/// <summary>
		/// The CAD side's defaults of the surface editor, taken again after a shell was saved to the
		/// library. The CAD side is not here: it has no editor to update.
		/// </summary>
		public static void surfaceEditDefaults() { }
	}
}
