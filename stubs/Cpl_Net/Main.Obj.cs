// Replacement of the core library's object and type helpers. An entity of the drawing (Drawing.cs)
// names its kind of CAD object (ATH_POLY, CPL_ELEVATION, …) under ENTITY where that differs from its
// TYPE (as for a poly whose TYPE is ELEM); records and dictionaries give it as TYPE. Labels of object types and leader subtypes come from the message catalog
// (keys OBJ_TYPE_<type> and LDR_SUBTYPE_<subtype>), else from the defaults here.
namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>Reads into <paramref name="type"/> the kind of CAD object of entity <paramref name="e"/> (its ENTITY, else its TYPE); false where the drawing holds no such entity.</summary>
		public static bool objectType(Ename e, ref string type)
		{
			DataItem d = Drawing.Current.Data(e);
			return d != null && (d.get("ENTITY", ref type) || d.get("TYPE", ref type));
		}

		/// <summary>The label of the object type <paramref name="type"/>.</summary>
		public static string objTypeLabel(string type)
		{
			string def = type;
			foreach (string p in "BLECH=Blech|FOLIE=Folie|SILIKON=Silikon|KLOTZ=Klotz|DICHT=Dichtung|REGION=Region|DRILL=Bohrung|COAT=Beschichtung".Split('|'))
				if (p.StartsWith(type + "=")) def = p.Substring(type.Length + 1);
			return getMsg("OBJ_TYPE_" + type, def);
		}

		/// <summary>The subtypes of leaders, each with its LABEL and what the configuration's "*LDR_SUBTYPES*" gives it (SOURCE, the section of its settings, …).</summary>
		public static DataItem ldrSubtypes()
		{
			var st = new DataItem();
			foreach (string p in ("LDR=Hinweis|PANEL=Paneel|BAR=Stab|BAR_SPLICE=Stabstoß|FRONT_PANEL=Fassadenpaneel|POS=Position|GRID=Raster" +
				"|GRID_OUTL=Rasterumriss|CSSYM=Schnittsymbol|SHEET_UNFOLD=Blechabwicklung|BUILD=Bauteil|FRONT=Fassade").Split('|'))
			{
				string[] kv = p.Split('=');
				st.set(new object[] { kv[0], "LABEL" }, getMsg("LDR_SUBTYPE_" + kv[0], kv[1]));
			}
			st.mergeFrom(cfgGet("*LDR_SUBTYPES*"), true);
			return st;
		}

		/// <summary>
		/// Brings entity <paramref name="e"/> up to date with its data; the replacement draws no
		/// graphics, so only the entity's presence is checked. False where the drawing holds none.
		/// </summary>
		public static bool objUpd(Ename e) { return Drawing.Current.Data(e) != null; }

		/// <summary>
		/// The bar parameters of a poly: its entries PLANANG, PA, GLAZING, EXCHG, STRUT and STRETCH
		/// (the keys that SolriNia.ath.bar_parmp tests), in a pointer on memory; null where it has none or <paramref name="fp"/> is null.
		/// </summary>
		public static DtaFilePointer barParm0(DtaFilePointer fp)
		{
			if (fp == null) return null;
			DataItem parm = null;
			foreach (string k in new[] { "PLANANG", "PA", "GLAZING", "EXCHG", "STRUT", "STRETCH" })
			{
				DataItem v = fp.get(k);
				if (v == null) continue;
				if (parm == null) parm = new DataItem();
				parm.set(k, v);
			}
			return parm == null ? null : DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, parm);
		}
	}
}
