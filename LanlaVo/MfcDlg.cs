using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
   /// <summary>
   /// The native settings dialogs of the CAD side (label texts, layers, hatches, article numbers) for
   /// the object type env.typ, and its norm dialog. Each leaves its result in the configuration
   /// (*ATH_OBJ_TXT*, *ATH_OBJ_LAY*, *ATH_OBJ_HATCH*, *ATH_OBJ_ORDER*, *NM*) and answers 1 for OK. The
   /// CAD side is not here: as the stand-in of its native functions, nothing is chosen, so each
   /// answers 0.
   /// </summary>
   public class MfcDlg
   {
      /// <summary>The label text dialog on <paramref name="data"/>; result in *ATH_OBJ_TXT* GEN.</summary>
      public static int Label(AthDlgEnv env, DataItem data) { return 0; }

      /// <summary>The layer dialog; result in *ATH_OBJ_LAY* (IS_LAY and the layer sets LAY_SYS, LAY_MAT, LAY_OWN).</summary>
      public static int Layer(AthDlgEnv env) { return 0; }

      /// <summary>The hatch dialog; result in *ATH_OBJ_HATCH* GEN.</summary>
      public static int Hatch(AthDlgEnv env) { return 0; }

      /// <summary>The article number dialog on the object's generic data; result in *ATH_OBJ_ORDER*.</summary>
      public static int Article(DataItem data) { return 0; }

      /// <summary>The norm dialog (choice in the configuration's "*NM*", see Main.normGen); 1 where a norm part was chosen.</summary>
      public static int Din() { return 0; }
   }
}
