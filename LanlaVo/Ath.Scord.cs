using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		/// <summary>Stores <paramref name="order"/> as the article number of the object key <paramref name="key"/> (see objOrderGet); an empty one removes it.</summary>
		public static bool objOrderSet(string key, string order)
		{
			return Main.cfgSet(new object[] { "*ATH_OBJ_ORDER*", key ?? "" }, string.IsNullOrEmpty(order) ? null : order);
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
