// Members of other areas of the core library's replacement that the object library's dialogs (branch
// objlib) call, each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
using System.Globalization;

namespace Cpl_Net
{
	// area: labels (the text generation flags of an object's TXTGEN)
	/// <summary>Flags of an object's text generation (TXTGEN).</summary>
	public static class StdId
	{
		/// <summary>Only the text of a tag, without its number.</summary>
		public const int kTagText = 1 << 13;
		/// <summary>Only the active tag.</summary>
		public const int kTagActive = 1 << 14;
	}

	// area: data (DtaFilePointer)
	public partial class DtaFilePointer
	{
		/// <summary>The whole data of the object.</summary>
		public DataItem get() { return Data; }
	}

	public static partial class Main
	{
		// area: units and formats (dates)
		/// <summary>Writes the date <paramref name="date"/>, given as the CAD variable CDATE gives it (yyyymmdd.hhmmss), into <paramref name="s"/> as "dd.MM.yyyy HH:mm"; false where it is no date.</summary>
		public static bool strDate(ref string s, double date)
		{
			string t = (Math.Floor(date * 1e6) / 1e6).ToString("00000000.000000", CultureInfo.InvariantCulture);
			if (!DateTime.TryParseExact(t, "yyyyMMdd.HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)) return false;
			s = d.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
			return true;
		}

		// area: object/type helpers (cplath)
		/// <summary>The subtypes of half-finished objects, from the configuration's "*HALF_TYPES*"; empty where it has none.</summary>
		public static string[] objHalfTypes() { return Keys(cfgGet("*HALF_TYPES*")); }

		// area: object/type helpers (cplath)
		/// <summary>The subtypes of single pieces, from the configuration's "*PIECE_TYPES*"; empty where it has none.</summary>
		public static string[] objPieceTypes() { return Keys(cfgGet("*PIECE_TYPES*")); }

		static string[] Keys(DataItem d)
		{
			string[] keys = new string[0];
			d?.getKeyList(ref keys);
			return keys;
		}

		// area: logical elements
		/// <summary>The bars of the logical element <paramref name="elem"/>: its data's "BAR" entry, one entry a bar (by its key) with its LABEL; null where it has none.</summary>
		public static DataItem logiElemBars(Ename elem)
		{
			return Drawing.Current.Data(elem)?.get("BAR");
		}
	}
}
