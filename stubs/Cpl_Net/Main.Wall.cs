// Replacement of the core library's walls and their layers. A wall's data holds its header "" (TYPE
// WALL, INSUNIT), its layers SN (numbered from the outside; each its generic data GEN of TYPE SHELL,
// DM, FOLIE or BLECH with MAT and THICK or D, and its CORNER JOIN), the symbol SYMBOL (MAKE 0 a
// line, 1 a symbol of width LEN), the ends BORDER LEFT/RIGHT (JOIN 0 open, 1 closed, 2 inner, 3
// outer stop of THICK and LEN) and its corners CORNER (MODE SHELL: joined by layer). The defaults of
// new layers are the configuration's "*SHELL*", "*HZ_BLECH*", "*HZ_FOLIE*" and "*HZ_DM*", each under
// the type's preset ("*ATH_OBJ_PROP*").
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The settings <paramref name="entry"/> under the preset of <paramref name="type"/>: the preset's values first.</summary>
		static DataItem Preset(string type, string entry)
		{
			var d = new DataItem(cfgGet(new object[] { "*ATH_OBJ_PROP*", "*" + type + "*" }));
			d.mergeFrom(cfgGet(entry), false);
			return d;
		}

		/// <summary>The generic data of a new wall shell (TYPE SHELL): the shell preset over the configuration's "*SHELL*".</summary>
		public static DataItem shellInit()
		{
			DataItem d = Preset("SHELL", "*SHELL*");
			d.set("TYPE", "SHELL");
			return d;
		}

		/// <summary>The generic data of an insulation layer (TYPE DM) of thickness <paramref name="d"/> (S and E the same), or of the configuration's "*HZ_DM*" D where it is negative.</summary>
		public static DataItem panelDmGen(double d, string label)
		{
			if (d < 0) Preset("DM", "*HZ_DM*").get("D", ref d);
			DataItem g = PanelGen("DM", "SYSTEM", d, label);
			g.set("S", d); g.set("E", d);
			return g;
		}

		/// <summary>Completes the sheet settings "*HZ_BLECH*" by the sheet preset, their unit INSUNIT 4 (mm) where none is given.</summary>
		public static void hzBlInit() { HzInit("BLECH", "*HZ_BLECH*"); }

		/// <summary>Completes the film settings "*HZ_FOLIE*" by the film preset, their unit INSUNIT 4 (mm) where none is given.</summary>
		public static void hzFoInit() { HzInit("FOLIE", "*HZ_FOLIE*"); }

		static void HzInit(string type, string entry)
		{
			DataItem d = Preset(type, entry);
			if (d.get("INSUNIT") == null) d.set("INSUNIT", 4);
			cfgSet(entry, d);
		}

		/// <summary>Reads into <paramref name="d"/> the thickness of a sheet: D0 of its cross-section CS, else its D; false where it has neither.</summary>
		public static bool sheetCsD0(ref double d, DataItem sheet)
		{
			return sheet != null && (sheet.get(new object[] { "CS", "D0" }, ref d) || sheet.get("D", ref d));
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
