using Cpl_Net;

namespace LanlaVo
{
	/// <summary>Presets of objects: an object type's generic data in the configuration's *ATH_OBJ_PROP* ("*TYPE*").</summary>
	public partial class Ath
	{
		/// <summary>Keeps <paramref name="gen"/> as the preset of the object type.</summary>
		public static void ObjPresetSave(string type, DataItem gen)
		{
			Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, gen);
		}

		/// <summary>Removes the preset of the object type; 1 where there was one, else 0.</summary>
		public static int ObjPresetRem(string type)
		{
			return Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, null) ? 1 : 0;
		}
	}
}
