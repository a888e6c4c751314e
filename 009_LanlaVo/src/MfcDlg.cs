using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
   /// <summary>
   /// Has no members; it only declares the type.
   /// </summary>
   public class MfcDlg
   {
   }
}
