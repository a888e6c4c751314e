// Plain stand-in of the native functions of the CAD side that LanlaVo.LspDlg and LanlaVo.Ath call
// (the native object library, selection, library folder, leader and favourites dialogs). The CAD side
// is not here: nothing is chosen, so each answers false or nothing.
namespace Cpl_Net
{
	public static class Module1
	{
		public static bool obj_lib1(int hWndParent) { return false; }
		public static bool ate_select(int hWndParent) { return false; }
		public static bool ldr(bool edit, long hWndParent) { return false; }
		public static bool fav_save(string objType, int hWndParent) { return false; }
		public static bool fav_restore(string objType, int hWndParent) { return false; }
		public static string[] lib_folder_edit(string[] folder, int hWndParent) { return new string[0]; }
	}
}
