// Replacement of the core library's members that the general controls of SolriNia.Controls call
// beyond the other areas: the attributes' edit flags and the writing back of an object type's
// generic data (AttributeMgr, whose attributes are the configuration's entry "*TYPE*"). The edit
// flags of an attribute are the configuration's ("*ATH_OBJ_ATT*" (TYPE (ATTRIBUTE ("TYPE" . 1)
// ("PREC" . 2) ("FLAG" . 8) ("BASE" . 4) ("DISP" . 4) ("MIN" . 0.0) ("MAX" . 100.0)))) with the
// field type of the controls' text boxes (0 text, 1 integer, 2 real, 3 angle), their flag bits and
// units (lUnit); an entry left out is 0 (the units -1, none).
namespace Cpl_Net
{
	public partial class AttributeMgr
	{
		/// <summary>The edit flags of the attribute <paramref name="clue"/>; false, and nothing set, where it has none.</summary>
		public bool get_edit_flags(string clue, ref int type, ref int prec, ref int flag, ref lUnit baseUnits, ref lUnit dispUnits, ref double min, ref double max)
		{
			DataItem d = Main.cfgGet(new object[] { "*ATH_OBJ_ATT*", _entry.Trim('*'), clue });
			if (d == null || !d.isDir()) return false;
			int t = 0, p = 0, f = 0, b = -1, u = -1;
			double lo = 0, hi = 0;
			d.get("TYPE", ref t); d.get("PREC", ref p); d.get("FLAG", ref f); d.get("BASE", ref b); d.get("DISP", ref u); d.get("MIN", ref lo); d.get("MAX", ref hi);
			type = t; prec = p; flag = f; baseUnits = (lUnit)b; dispUnits = (lUnit)u; min = lo; max = hi;
			return true;
		}

		/// <summary>Writes the generic data <paramref name="gen"/> back to the attributes: with <paramref name="full"/> they become gen, else gen's entries are merged into them.</summary>
		public bool gen_to_cfg(DataItem gen, bool full)
		{
			if (gen == null) return false;
			DataItem d = full ? null : Main.CfgNode(_entry);
			if (d == null) return Main.cfgSet(_entry, gen);
			d.mergeFrom(gen, true);
			return true;
		}
	}
}
