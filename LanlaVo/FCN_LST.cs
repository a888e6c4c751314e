using LanlaVo;
using Cpl_Net;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace LanlaVo
{
   /// <summary>
   /// Functions of the norm parts and screw connections that the dialogs call.
   /// </summary>
   public class FCN_LST
   {
      /// <summary>Sets the norm dialog's start ("*NM*" STACK and ND) to the norm part <paramref name="din"/>; answers its library path, null where the library has none.</summary>
      public static string[] normVorgabe(DataItem din)
      {
         string[] stack = null;
         if (!Main.normObjStack(din, ref stack)) return null;
         Main.cfgSet(new object[] { "*NM*", "STACK" }, stack);
         string nd = Main.normNdNdx(din);
         if (nd.Length > 0) Main.cfgSet(new object[] { "*NM*", "ND" }, nd);
         return stack;
      }

      /// <summary>
      /// Resets the parts of the screw connection <paramref name="data"/> to what its norms give: part 0 and the clamping
      /// lengths stay, then follow the parts that go with part 0 (normScordp) in the size that matches it; false where
      /// part 0 has none.
      /// </summary>
      public static bool scordReset(ref DataItem data)
      {
         DataItem bt = data?.get("BT"), part0 = bt?.get(new object[] { 0, "BT" });
         string[][] stacks = null;
         if (part0 == null || !Main.normScordStacks(part0, ref stacks)) return false;
         var nbt = new DataItem();
         int n = 0;
         object[] keys = new object[0];
         bt.getKeyList(ref keys);
         foreach (object k in keys)
            if (k is int && ((int)k == 0 || bt.get(new object[] { k, "BT" }) == null)) nbt.set(n++, bt.get(k));
         string ndx = Main.normNdNdx(part0);
         foreach (var stack in stacks)
         {
            string nd = ndx;
            var part = new DataItem();
            part.set("STACK", stack);
            Main.normNdSearch(ref nd, part, ndx);
            var size = Main.normGet(NetBase.CFG.Path(stack, nd));
            if (size == null) continue;
            part.mergeFrom(size, true);
            part.set("TYPE", "DIN"); part.set("GRP", stack[stack.Length - 2]); part.set("NAM", stack[stack.Length - 1]); part.set("ND", nd);
            nbt.set(new object[] { n++, "BT" }, part);
         }
         data.set("BT", nbt);
         return true;
      }
   }
}
