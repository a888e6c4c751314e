using System.Runtime;
using System.Runtime.InteropServices;
using Cpl_Net;

namespace LanlaVo
{
	public partial class LspDlg
	{
		/// <summary>
		/// U1 makes the return marshal as a single byte, so it matches a one-byte native bool
		/// rather than a four-byte BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		 public static bool ObjLib1(int intPtr)
		{
			 // The handle is passed as int, so it carries only 32 bits.
			 return Module1.obj_lib1(intPtr);
		}
						
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool AteSelect(int intPtr)
		{
			return Module1.ate_select(intPtr);
		}

		/// <summary>The library folder chosen in the CAD side's folder editor, starting at <paramref name="folder"/>; empty where none was chosen.</summary>
		public static string[] LibFolderEdit(string[] folder, int intPtr)
		{
			return Module1.lib_folder_edit(folder, intPtr);
		}

		/// <summary>The CAD side's leader dialog on the settings in the configuration's *LDR*; true where they were changed.</summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Ldr(bool edit, long intPtr)
		{
			return Module1.ldr(edit, intPtr);
		}

		/// <summary>
		/// The CAD side's library dialog that fetches an object of the type into the one being edited;
		/// 1 where one was fetched. The CAD side is not here: nothing is fetched.
		/// </summary>
		public static int ObjRestore(string type, int mode, int intPtr) { return 0; }

		/// <summary>The CAD side's bar editor on the bar being edited; true where it was changed. The CAD side is not here: nothing is changed.</summary>
		public static bool BarEdit(bool edit, int intPtr) { return false; }

		/// <summary>The CAD side's arrangement editor on the RASTER object being edited; true where it was changed. The CAD side is not here: nothing is changed.</summary>
		public static bool rasterEdit(long intPtr) { return false; }

		/// <summary>The object of the type picked in the CAD side's library, the window given as a long (see ObjSelect in Elevation.cs).</summary>
		public static Ename ObjSelect(string type, Ename act, long intPtr) { return ObjSelect(type, act, (int)intPtr); }

		/// <summary>The CAD side's library dialog that saves the object being edited; true where it was saved. The CAD side is not here: nothing is saved.</summary>
		public static bool ObjSave(string type) { return false; }
	}
}
