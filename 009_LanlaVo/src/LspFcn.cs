namespace LanlaVo
{
	/// <summary>
	/// Has no members; it only declares the type.
	/// </summary>
	public partial class LspFcn
	{
	}
}
