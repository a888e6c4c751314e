using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		/// <summary>Reads into <paramref name="order"/> the article number stored for the object key <paramref name="key"/> (the configuration's "*ATH_ORDER*"); false where there is none.</summary>
		public static bool objOrderGet(string key, ref string order)
		{
			return Main.cfgGet(new object[] { "*ATH_ORDER*", key ?? "" }, ref order);
		}

		/// <summary>Stores <paramref name="order"/> as the article number for the object key <paramref name="key"/>; an empty one removes it.</summary>
		public static bool objOrderSet(string key, string order)
		{
			return Main.cfgSet(new object[] { "*ATH_ORDER*", key ?? "" }, string.IsNullOrEmpty(order) ? null : order);
		}

		/// <summary>Stores <paramref name="data"/> as the preset of objects of <paramref name="type"/> ("*ATH_OBJ_PROP*" "*TYPE*").</summary>
		public static bool ObjPresetSave(string type, DataItem data)
		{
			return data != null && Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, data);
		}

		/// <summary>Removes the preset of objects of <paramref name="type"/>; 1 where there was one, else 0.</summary>
		public static int ObjPresetRem(string type)
		{
			return Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }, null) ? 1 : 0;
		}

		/// <summary>The kinds of parts of a screw connection, each with its label: DX a clamping length, DIN a norm part, DRILL a drill.</summary>
		public static DataItem scordScources()
		{
			var d = new DataItem();
			d.set("DX", Main.getMsg("ATH_OBJ013", "Einspannung"));
			d.set("DIN", Main.getMsg("ATH_DCL_0000_114", "Normteil"));
			d.set("DRILL", Main.getMsg("ATH_MAT023", "Bohrung"));
			return d;
		}
	}
}
