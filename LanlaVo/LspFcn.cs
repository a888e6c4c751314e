using Cpl_Net;

namespace LanlaVo
{
	/// <summary>The CAD side's Lisp functions that the dialogs call.</summary>
	public partial class LspFcn
	{
		/// <summary>
		/// The CAD side's editor of an object's generic data (a drill, an outline, a profile); the
		/// edited data, null where it was cancelled. The CAD side is not here: nothing is edited.
		/// </summary>
		public static DataItem athObjEdit(DataItem data, int mode) { return null; }

		/// <summary>The CAD side's defaults of the object <paramref name="e"/> (a DM): its data as the drawing holds it; empty where it has none.</summary>
		public static DataItem dmVorgabe(Ename e)
		{
			DtaFilePointer fp = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kRead, e);
			return fp?.get(null) ?? new DataItem();
		}

		/// <summary>Keeps the element's attributes (*ELEM*) as the preset of elements.</summary>
		public static void elemPresetSave()
		{
			Ath.ObjPresetSave("ELEM", Main.cfgGet("*ELEM*"));
		}
	}
}
