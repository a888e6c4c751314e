using LanlaVo;
using Cpl_Net;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace LanlaVo
{
   /// <summary>
   /// Has no members; it only declares the type.
   /// </summary>
   public class FCN_LST
   {
   }
}
