using System.Windows.Forms;
using Cpl_Net;

namespace LanlaVo
{
   /// <summary>
   /// The native settings dialogs of the CAD side (label texts, layers, hatches) for the object type
   /// env.typ. Each leaves its result in the configuration (*ATH_OBJ_TXT*, *ATH_OBJ_LAY*,
   /// *ATH_OBJ_HATCH*) and answers 1 for OK. The CAD side is not here: as the stand-in of its native
   /// functions, nothing is chosen, so each answers 0.
   /// </summary>
   public class MfcDlg
   {
      /// <summary>The label text dialog on <paramref name="data"/>; result in *ATH_OBJ_TXT* GEN.</summary>
      public static int Label(AthDlgEnv env, DataItem data) { return 0; }

      /// <summary>The layer dialog; result in *ATH_OBJ_LAY* (IS_LAY and the layer sets LAY_SYS, LAY_MAT, LAY_OWN).</summary>
      public static int Layer(AthDlgEnv env) { return 0; }

      /// <summary>The hatch dialog; result in *ATH_OBJ_HATCH* GEN.</summary>
      public static int Hatch(AthDlgEnv env) { return 0; }
   }
}
