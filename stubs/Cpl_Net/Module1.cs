// Plain stand-in of the native functions of the CAD side that LanlaVo.LspDlg calls (the native
// object library, selection and leader dialogs). The CAD side is not here: nothing is chosen, so each
// answers false.
namespace Cpl_Net
{
	public static class Module1
	{
		public static bool obj_lib1(int hWndParent) { return false; }
		public static bool ate_select(int hWndParent) { return false; }
		public static bool ldr(bool edit, long hWndParent) { return false; }
	}
}
