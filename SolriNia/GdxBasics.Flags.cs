namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>An item flag: the flag bits <paramref name="flag"/> (Gdx.F_FILL, …) with the colour class in the F_INDEX bits, as color_index reads it.</summary>
		public static uint flag_make(uint flag, Gdx.color color)
		{
			return (flag & ~(uint)Gdx.F_INDEX) | (((uint)color << 8) & Gdx.F_INDEX);
		}

		/// <summary>An item flag of the colour class alone.</summary>
		public static uint flag_make(Gdx.color color) { return flag_make(0, color); }
	}
}
