// The symbols that the front's preview image marks points with: each is the point mode that the
// display image draws (1|2 a cross, 2 a plus, 8 a filled square, 32 a circle, 64 a square).
namespace _symbol
{
	public enum _SYMBOL_TYPE
	{
		/// <summary>A splice of a bar: a circle with a plus.</summary>
		LDR_SPLICE = 32 | 2,
		/// <summary>A field whose infill is to be updated: a square with a cross.</summary>
		INFILL_UPDATE = 64 | 1 | 2,
		/// <summary>The label point of a panel: a square.</summary>
		PANEL_RECT = 64,
		/// <summary>A receptor's connection: a filled square.</summary>
		UDO_RECEP = 8,
	}
}
