namespace SolriNia
{
	public static partial class GdxBasics
	{
		/// <summary>An item flag: the flag bits <paramref name="flags"/> with the colour class <paramref name="color"/> in the F_INDEX bits.</summary>
		public static uint flag_make(int flags, Gdx.color color)
		{
			return (uint)flags | ((uint)color << 8 & Gdx.F_INDEX);
		}
	}
}
