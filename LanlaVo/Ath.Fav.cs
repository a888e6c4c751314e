using Cpl_Net;

namespace LanlaVo
{
	public partial class Ath
	{
		/// <summary>Saves the settings of <paramref name="objType"/> as a favourite, in the CAD side's favourites dialog over the window <paramref name="hWndParent"/>; true where one was saved.</summary>
		public static bool FavSave(string objType, int hWndParent)
		{
			return Module1.fav_save(objType, hWndParent);
		}

		/// <summary>Restores the settings of <paramref name="objType"/> from a favourite chosen in the CAD side's favourites dialog; true where one was restored.</summary>
		public static bool FavRestore(string objType, int hWndParent)
		{
			return Module1.fav_restore(objType, hWndParent);
		}
	}
}
