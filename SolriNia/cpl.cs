using Cpl_Net;

namespace SolriNia
{
	public partial class cpl
	{

#region C# extensions
#endregion  //  C# extensions

	}
}
