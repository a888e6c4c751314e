using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// Base of the setting controls that a dialog holds as one of its pages (AthLogiElemSettingCtrl,
	/// AthLogiElemElevationSettingCtrl); they bring their own controls and logic.
	/// </summary>
	public class CplDlgModul : UserControl
	{
	}
}
