using Cpl_Net;

namespace LanlaVo
{
	/// <summary>The CAD side's Lisp functions that the dialogs call.</summary>
	public class LspFcn
	{
		/// <summary>
		/// The CAD side's editor of an object's generic data (a drill, an outline, a profile); the
		/// edited data, null where it was cancelled. The CAD side is not here: nothing is edited.
		/// </summary>
		public static DataItem athObjEdit(DataItem data, int mode) { return null; }

		/// <summary>Keeps the element's attributes (*ELEM*) as the preset of elements.</summary>
		public static void elemPresetSave()
		{
			Ath.ObjPresetSave("ELEM", Main.cfgGet("*ELEM*"));
		}
	}
}
