// Replacement of the core library's walls and their layers. A wall's data holds its header "" (TYPE
// WALL, INSUNIT), its layers SN (numbered from the outside; each its generic data GEN of TYPE SHELL,
// DM, FOLIE or BLECH with MAT and THICK or D, and its CORNER JOIN), the symbol SYMBOL (MAKE 0 a
// line, 1 a symbol of width LEN), the ends BORDER LEFT/RIGHT (JOIN 0 open, 1 closed, 2 inner, 3
// outer stop of THICK and LEN) and its corners CORNER (MODE SHELL: joined by layer). A new shell
// layer is the configuration's "*SHELL*" under the shell preset ("*ATH_OBJ_PROP*"); the other layers'
// parts are the panels' (Main.Panel.cs).
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The generic data of a new wall shell (TYPE SHELL): the shell preset over the configuration's "*SHELL*".</summary>
		public static DataItem shellInit()
		{
			var d = new DataItem(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*SHELL*" }));
			d.mergeFrom(cfgGet("*SHELL*"), false);
			d.set("TYPE", "SHELL");
			return d;
		}

		/// <summary>
		/// Completes the data of wall <paramref name="obj"/> where it lacks them: from the wall preset,
		/// then the drawing's unit as INSUNIT, a line (SYMBOL MAKE 0, LEN 0), open ends without stops
		/// and corners joined by layer.
		/// </summary>
		public static void wallInit(DtaFilePointer obj)
		{
			if (obj == null) return;
			DataItem d = obj.get(null) ?? new DataItem();
			d.mergeFrom(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*WALL*" }), false);
			var def = new DataItem();
			def.set(new object[] { "", "TYPE" }, "WALL");
			def.set(new object[] { "", "INSUNIT" }, System.Convert.ToInt32(acadGetVar("INSUNITS") ?? 4));
			def.set(new object[] { "SYMBOL", "MAKE" }, 0);
			def.set(new object[] { "SYMBOL", "LEN" }, 0.0);
			foreach (string side in new[] { "LEFT", "RIGHT" })
				foreach (string k in new[] { "JOIN", "THICK", "LEN" }) def.set(new object[] { "BORDER", side, k }, k == "JOIN" ? (object)0 : 0.0);
			def.set(new object[] { "CORNER", "MODE" }, "SHELL");
			d.mergeFrom(def, false);
			obj.set(null, d);
		}
	}
}
