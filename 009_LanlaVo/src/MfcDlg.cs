using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
   /// <summary>
   /// The native dialogs of the CAD side. The CAD side is not here: as the stand-in of its native
   /// functions, nothing is chosen, so each answers 0.
   /// </summary>
   public class MfcDlg
   {
      /// <summary>The article dialog on the object <paramref name="gen"/>; 1 where an article was chosen (then stored for its key, see Ath.objOrderGet).</summary>
      public static int Article(DataItem gen) { return 0; }

      /// <summary>The norm dialog (choice in the configuration's "*NM*", see Main.normGen); 1 where a norm part was chosen.</summary>
      public static int Din() { return 0; }
   }
}
