namespace SolriNia
{
	/// <summary>Helpers of the dialogs' preview drawing (Gdx).</summary>
	public static partial class GdxBasics
	{
		/// <summary>The colour class held in an item flag's F_INDEX bits (8 to 11); COLOR_PARM for no flag.</summary>
		public static Gdx.color color_index(uint? flag)
		{
			return (Gdx.color)(((flag ?? 0) & Gdx.F_INDEX) >> 8);
		}
	}
}
