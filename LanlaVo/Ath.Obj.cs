using System;
using Cpl_Net;

namespace LanlaVo
{
	/// <summary>
	/// Presets, article numbers and styles of objects: presets are an object type's generic data in
	/// the configuration's *ATH_OBJ_PROP* ("*TYPE*"), article numbers those of *ATH_OBJ_ORDER* by
	/// the object's key (Main.objKey, mode 4); text and dimension styles pass between the drawing
	/// (Main.tblsearch) and the configuration's *TXTSTYLE* and *DIMSTYLE*.
	/// </summary>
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

		/// <summary>Reads the article number of the object key into <paramref name="order"/>; false where there is none.</summary>
		public static bool objOrderGet(string key, ref string order)
		{
			return Main.cfgGet(new object[] { "*ATH_OBJ_ORDER*", key ?? "" }, ref order);
		}

		/// <summary>Makes the text style of the configuration's *TXTSTYLE* (else an empty one) the drawing's style of that name.</summary>
		public static void styleTxtLoad(string name)
		{
			Main.tblSet("STYLE", name, Main.cfgGet(new object[] { "*TXTSTYLE*", name }) ?? Main.tblsearch("STYLE", name) ?? new DataItem());
		}

		/// <summary>Puts the drawing's text style into the configuration's *TXTSTYLE* (empty where the drawing has none).</summary>
		public static void styleTxtExport(string name)
		{
			Main.cfgSet(new object[] { "*TXTSTYLE*", name }, Main.tblsearch("STYLE", name) ?? new DataItem());
		}

		/// <summary>Puts the drawing's dimension style into the configuration's *DIMSTYLE* (empty where the drawing has none).</summary>
		public static void styleDimExport(string name)
		{
			Main.cfgSet(new object[] { "*DIMSTYLE*", name }, Main.tblsearch("DIMSTYLE", name) ?? new DataItem());
		}
	}
}
