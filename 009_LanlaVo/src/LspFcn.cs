using Cpl_Net;

namespace LanlaVo
{
	/// <summary>Functions of the Lisp side.</summary>
	public class LspFcn
	{
		/// <summary>Keeps the element's attributes (*ELEM*) as the preset of elements.</summary>
		public static void elemPresetSave()
		{
			Ath.ObjPresetSave("ELEM", Main.cfgGet("*ELEM*"));
		}
	}
}
