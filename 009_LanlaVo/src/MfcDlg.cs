using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
   /// <summary>
   /// The native settings dialogs of the CAD side. Each leaves its result in the configuration and
   /// answers 1 for OK. The CAD side is not here: as the stand-in of its native functions, nothing
   /// is chosen, so each answers 0.
   /// </summary>
   public class MfcDlg
   {
      /// <summary>The label text dialog on <paramref name="data"/>; result in *ATH_OBJ_TXT* GEN.</summary>
      public static int Label(AthDlgEnv env, DataItem data) { return 0; }

      /// <summary>The article number dialog on the object's generic data; result in *ATH_OBJ_ORDER*.</summary>
      public static int Article(DataItem data) { return 0; }
   }
}
