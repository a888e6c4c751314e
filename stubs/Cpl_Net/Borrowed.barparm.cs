// Members of other areas of the core library's replacement that the files of the barparm branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;

namespace Cpl_Net
{
	public partial class DtaFilePointer
	{
		// area: object library
		/// <summary>Opens a library object given as data: what a leaf holds (an entity or a reference) is opened as such, a directory is the object's data.</summary>
		public static DtaFilePointer lobjOpen(DataItem obj) { return obj != null && !obj.isDir() ? lobjOpen(obj.Value) : lobjOpen((object)obj); }

		// area: object data
		/// <summary>A pointer on the configuration's node at <paramref name="key"/>; null where there is none.</summary>
		public static DtaFilePointer open(DtaType type, int mode, DataKey key) { return open(type, mode, (object)Main.cfgGet(key)); }
	}

	public static partial class Main
	{
		// area: object library
		/// <summary>The unit of a library object's data: its header's UNIT, a unit's name such as "MM"; false, and unit unchanged, where it has none.</summary>
		public static bool lobjUnit(DataItem obj, ref lUnit unit)
		{
			string u = null;
			lUnit l;
			if (obj == null || !obj.get(new object[] { "", "UNIT" }, ref u) || !Enum.TryParse(u, out l)) return false;
			unit = l;
			return true;
		}
	}
}
