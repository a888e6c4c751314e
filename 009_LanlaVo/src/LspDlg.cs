using System.Runtime;
using System.Runtime.InteropServices;
using Cpl_Net;

namespace LanlaVo
{
	public class LspDlg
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

		/// <summary>The CAD side's leader dialog on the settings in the configuration's *LDR*; true where they were changed.</summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool Ldr(bool edit, long intPtr)
		{
			return Module1.ldr(edit, intPtr);
		}
	}
}
