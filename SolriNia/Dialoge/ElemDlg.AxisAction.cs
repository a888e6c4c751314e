/*
 * Handles the axis page of the element dialog, where one routine rebuilds the reference outline
 * and window title and the other reacts to each control event by a key string. Both read the
 * shared *ELEM* configuration through Main, find the current field from the STACK path via the
 * TREE entries, and write changes back with Main.cfgSet. Most event branches end by calling
 * ath_elem_axis_defaults. The field m_defaults_is_running is shared: ath_elem_axis_defaults0 holds
 * it true while it runs, and ath_elem_axis_action returns at once while it is set.
 */
#pragma warning disable 109
namespace SolriNia.Dialoge
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using System.Linq;

   using LanlaVo;
   using Cpl_Net;
 
   using SolriNia.Basics;
   using SolriNia.Controls;

   public partial class ElemDlg : SolriNia.Basics.CplForm
   {
      private void ath_elem_axis_defaults0()
      {
         m_defaults_is_running = true;

         // A missing *ELEM* entry is replaced by an empty item, so the reads below just keep their
         // initial values.
         DataItem elem = Main.cfgGet("*ELEM*");
         if (elem == null)
            elem = new DataItem();

         string[] stack = new string[0];

         // STACK is the path of the selected node; if it is absent the array stays empty.
         elem.get("STACK", ref stack);

         DataItem elevation = new DataItem();
         Vertex3ArrayEx vl = new Vertex3ArrayEx();

         Main.elemCalc(elem, ref elevation, ref vl);

         // The search key is "FIELD" put in front of the stack entries and passed to cpl.lst_key
         // with a backslash separator; it is compared with the text of each calculated vertex list
         // below.
         string key = cpl.lst_key(CplArray.InsertAt<string>(stack, 0, "FIELD"), "\\");
         string field = "";

         // Path into the tree: for stack {"A","B"} it becomes {"*ELEM*","TREE","A","B",""}, so the
         // field name is read from the empty-string child of the stack node.
         object[] treeKey = new object[] { "*ELEM*", "TREE" };
         foreach (string part in stack)
            treeKey = CplArray.Append<object>(treeKey, part);
         treeKey = CplArray.Append<object>(treeKey, "");

         Main.cfgGet(treeKey, ref field);

         string objPath = "";
         Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "OBJ" }, ref objPath);

         string label = "";
         // The field's OBJ path selects the *ATH_ELEM* elevation entry whose LABEL is used in the
         // title.
         Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", objPath, "", "LABEL" }, ref label);

         VertexArray vl_1 = new VertexArray();
         // Every group is scanned with no break, so if several entries match the key the last one
         // wins; if none matches, an empty VertexArray is stored.
         for (int i = 0; i < vl.len(); i++)
         {
            Vertex2ArrayEx item = vl.getVertex2ArrayEx(i);
            for (int j = 0; j < item.len(); j++)
            {
               if (item.getVertexArrayEx(j).getStr().GetType()==typeof(string) && item.getVertexArrayEx(j).getStr() == key)
                  vl_1 = item.getVertexArrayEx(j).getVl();
            }
         }

         // The label serves both as message id and as fallback text for Main.getMsg.
         setFormText("", Main.getMsg("ATH_ELEM_024", "Achsen") + " " + Main.getMsg(label, label));

         Main.cfgSet(new object[] { "*ELEM*", "AXIS", "VL0" }, vl_1);

         m_defaults_is_running = false;
      }

      /// <summary>
      /// Reads the current field, active axis and its stored values, then runs the branch for key,
      /// which writes to *ELEM* and mostly refreshes; keys that match no branch do nothing.
      /// </summary>
      private void ath_elem_axis_action(string key)
      {
         if (m_defaults_is_running)
            return;

         DataItem elem = Main.cfgGet("*ELEM*");
         if (elem == null)
            elem = new DataItem();

         int? view = null;
         elem.get("VIEW", ref view);

         DataKey treeKey = new DataKey();
         treeKey.set("TREE");

         DataItem tree = null;
         if (elem!=null)
            tree = elem.get(treeKey);
         if (tree == null)
            tree = new DataItem();

         string[] stack = new string[0];

         elem.get("STACK", ref stack);

         string field = "";
         // Same tree layout as in ath_elem_axis_defaults0: the field name sits at stack plus an
         // empty key; with an empty stack the field stays "".
         if (stack != null && stack.Length > 0)
            tree.get(CplArray.Append<string>(stack, ""), ref field);

         string objPath = "";

         elem.get(new object[] { "FIELD", field, "OBJ" }, ref objPath);

         DataKey axisKey = new DataKey();
         axisKey.set(new object[] { "FIELD", field, "AXIS" });

         // The axis names are the keys under FIELD/field/AXIS; without that item the list is
         // empty.
         DataItem item = elem.get(axisKey);

         object[] axisList = new object[0];

         if (item != null)
            item.getKeyList(ref axisList);

         string[] axis_list = new string[axisList.Length];

         if (axisList.Length > 0)
            axisList.CopyTo(axis_list, 0);

         string axis_1 = "";

         elem.get(new object[] { "AXIS", "ACT" }, ref axis_1);

         // The active axis is AXIS/ACT when it names an existing axis, else the first axis; with
         // no axes the stored value is kept as it is.
         if (!axis_list.Contains(axis_1) && axis_list.Length > 0)
            axis_1 = axis_list[0];

         DataItem base_item = cpl.dl_vl_base();

         if (base_item == null)
            base_item = new DataItem();

         base_item.set("00", null);

         object[] baseList = new object[0];

         if (base_item != null)
            base_item.getKeyList(ref baseList);

         DataKey axisVarKey = new DataKey();
         axisVarKey.set(new object[] { "FIELD", field, "AXIS", axis_1 });

         DataItem axis_var = elem.get(axisVarKey);
         if (axis_var == null)
            axis_var = new DataItem();

         double axis_ang = 0.0;

         axis_var.get("ANGLE", ref axis_ang);

         double? axis_dir = null;

         axis_var.get("B0", ref axis_dir);

         double? axis_depth = null;

         axis_var.get("DEPTH", ref axis_depth);

         double? axis_vt = null;

         axis_var.get("VT", ref axis_vt);

         object axis_auto = "";

         // DIVIDE is first read into an object that starts as ""; if that fails it is tried again
         // starting from a boxed 0.0, and it becomes null if both fail.
         if (!axis_var.get("DIVIDE", ref axis_auto))
         {
            axis_auto = 0.0;

            if (!axis_var.get("DIVIDE", ref axis_auto))
               axis_auto = null;
         }

         double axis_offcentre = 0.0;

         axis_var.get("OFFSET", ref axis_offcentre);

         double axis_len_0 = 0.0;

         // LEN0 is the divisor that turns the absolute entry into a relative DIVIDE, and LEN seeds
         // the tb_abs box.
         Main.cfgGet(new object[] { "*ELEM*", "AXIS", "LEN0" }, ref axis_len_0);

         double axis_len = 0.0;

         Main.cfgGet(new object[] { "*ELEM*", "AXIS", "LEN" }, ref axis_len);

         double axis_relPos = 0.0;

         Main.cfgGet(new object[] { "*ELEM*", "AXIS", "REL" }, ref axis_relPos);

         double field_dfl_0 = 0.0;

         Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", objPath, "AXIS", axis_1, "DIVIDE" }, ref field_dfl_0);

         // is_div is one scratch int reused by every flag read; each flag is true when its entry
         // is missing or nonzero, so only an explicit 0 turns it off, and left-to-right evaluation
         // makes each comparison see the value its own get just wrote.
         int is_div = 1;

         bool 
            is_div_0 = !axis_var.get("IS_DIV", ref is_div) || is_div != 0,
            is_colin = !elem.get("AXIS_COLIN", ref is_div) || is_div != 0,
            is_size_all = !elem.get("AXIS_ALL", ref is_div) || is_div != 0;

         // The axis name at the list box's selected index becomes the active axis.
         if (key == "ax_lst")
         {
            string ax_lst = "";

            int ax_lst_i = lb_ax_lst.SelectedIndex;

            axisList = new object[0];
            if(axis_list != null) ax_lst = axis_list[ax_lst_i];

            Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, ax_lst);

            ath_elem_axis_defaults();
            return;
         }

         if (key == "colin_equal")
         {
            // When checked, the active axis' DIVIDE, B0 and OFFSET are copied to each colinear
            // axis; a value the active axis lacks as a number is not copied.
            if (chk_colin_equal.Checked)
            {
               string[] parallele = new string[0];
               Main.elemAxisColinear(ref parallele, elem, field, axis_1);

               foreach (string parallel in parallele)
               {
                  foreach (string ly in new string[] { "DIVIDE", "B0", "OFFSET" })
                  {
                     double or_value = 0.0;

                     if (axis_var.get(ly, ref or_value))
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel, ly }, or_value);
                  }
               }
            }

            // Unchecked writes 0 and checked writes null, so the only explicit value stored is 0,
            // the one the flag read treats as off.
            Main.cfgSet(new object[] { "*ELEM*", "AXIS_COLIN" }, (chk_colin_equal.Checked == false ? 0 : (object)null));

            ath_elem_axis_defaults();
            return;
         }

         // Clears DLO on the first parallel axis by writing null; the is_dlo branch instead sets
         // it to 1 and lets Main.elemAxisDloSet apply LEN0 and the colinear flag.
         if (key == "div_mod")
         {
            string[] parallel_1 = cpl_elem_axis_parallel(elem, field, axis_1);

            if (parallel_1.Length > 0)
            {
               Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel_1[0], "DLO" }, null);
            }

            ath_elem_axis_defaults();
            return;
         }

         if (key == "is_dlo")
         {
            string[] parallel_1 = cpl_elem_axis_parallel(elem, field, axis_1);

            if (parallel_1.Length > 0)
            {
               Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel_1[0], "DLO" }, 1);

               Main.elemAxisDloSet(elem, field, axis_len_0, parallel_1, is_colin);
            }

            ath_elem_axis_defaults();
            return;
         }

         if (key == "rel")
         {
            double val = axis_relPos;

            // val starts at the stored REL; an unchanged value is only written back to the box,
            // with no refresh.
            tb_rel.getVal(ref val);

            if (val == axis_relPos)
            {
               tb_rel.setVal(val);
            }
            else if (val != axis_relPos && 0.1 < val && val < 0.9)
            {
               // With colinear linking on, the value goes to every axis Main.elemAxisColinear
               // returns; otherwise only to the active axis.
               if (is_colin)
               {
                  string[] parallele = new string[0];
                  Main.elemAxisColinear(ref parallele, elem, field, axis_1);

                  foreach (string parallel in parallele)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel, "DIVIDE" }, val);
                  }
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "DIVIDE" }, val);
               }

               ath_elem_axis_defaults();
               return;
            }
            else if (!(0.1 < val && val < 0.9))
            {
               string msg = Main.getMsg("ATH_DRAW_018", "Wert nicht zulässig");
               var res = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               ath_elem_axis_defaults();
               return;
            }
         }

         if (key == "abs")
         {
            double val = axis_len;

            tb_abs.getVal(ref val);

            // The entered length is divided by LEN0: with LEN0 4.0 an entry of 1.2 gives 0.3,
            // which is stored as DIVIDE.
            axis_relPos = val / axis_len_0;

            // A negative ratio is raised by 0.1: an entry of -0.2 with LEN0 4.0 gives -0.05 + 0.1
            // = 0.05, still out of range, so the warning shows. If LEN0 is 0, the quotient is
            // infinite or NaN and fails the range test.
            axis_relPos = axis_relPos < 0.0 ? axis_relPos + 0.1 : axis_relPos;

            if (0.1 < axis_relPos && axis_relPos < 0.9)
            {
               if (is_colin)
               {
                  string[] parallele = new string[0];

                  Main.elemAxisColinear(ref parallele, elem, field, axis_1);

                  foreach (string parallel in parallele)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel, "DIVIDE" }, axis_relPos);
                  }
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "DIVIDE" }, axis_relPos);
               }

               ath_elem_axis_defaults();
               return;
            }
            else
            {
               string msg = Main.getMsg("ATH_DRAW_018", "Wert nicht zulässig");
               var res = MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               ath_elem_axis_defaults();
               return;
            }
         }

         // The offset has no range check; it is written only when it differs from the stored
         // OFFSET, but the refresh always runs.
         if (key == "offset")
         {
            double scaleTemp = axis_offcentre;

            tb_offset.getVal(ref scaleTemp);
            tb_offset.setVal(scaleTemp);

            if (scaleTemp != axis_offcentre)
            {
               if (is_colin)
               {
                  string[] parallele = new string[0];
                  Main.elemAxisColinear(ref parallele, elem, field, axis_1);

                  foreach (string parallel in parallele)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel, "OFFSET" }, scaleTemp);
                  }
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "OFFSET" }, scaleTemp);
               }
            }

            ath_elem_axis_defaults();
            return;
         }

         if (key == "all_equal")
         {
            // B0, DEPTH and VT of the active axis go to every axis, null included when the active
            // axis has no such value.
            if (chk_all_equal.Checked)
            {
               foreach (string ax_1 in axis_list)
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "B0" }, axis_dir);
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "DEPTH" }, axis_depth);
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "VT" }, axis_vt);
               }
            }

            Main.cfgSet(new object[] { "*ELEM*", "AXIS_ALL" }, (chk_all_equal.Checked == false ? 0 : (object)null));

            ath_elem_axis_defaults();
            return;
         }

         if (key == "b0")
         {
            // The box is seeded with the stored B0 or 0; a write happens when the value changed or
            // no B0 is stored yet, so entering 0 on an axis without B0 still writes.
            double scaleTemp = 0.0;

            if (axis_dir.HasValue)
               scaleTemp = axis_dir.Value;

            tb_b0_2.getVal(ref scaleTemp);
            tb_b0_2.setVal(scaleTemp);

            if (scaleTemp != axis_dir.GetValueOrDefault() || !axis_dir.HasValue)
            {
               // Targets in order of priority: only the active axis when its IS_DIV is 0; else,
               // with AXIS_ALL on, every axis whose IS_DIV is missing or nonzero; else, with
               // colinear linking, the colinear axes; else the active axis alone.
               if (!is_div_0)
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "B0" }, scaleTemp);

                  ath_elem_axis_defaults();
               }
               else if (is_size_all)
               {
                  foreach (string ax_1 in axis_list)
                  {
                     // A failed read short-circuits to true, so axes without IS_DIV are included.
                     bool is_div_2 = !Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "IS_DIV" }, ref is_div) || is_div != 0;

                     if (is_div_2)
                     {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "B0" }, scaleTemp);
                     }
                  }

                  ath_elem_axis_defaults();
               }
               else if (is_colin)
               {
                  string[] parallel = new string[0];
                  Main.elemAxisColinear(ref parallel, elem, field, axis_1);

                  foreach (string parallel2 in parallel)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel2, "B0" }, scaleTemp);
                  }

                  ath_elem_axis_defaults();
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "B0" }, scaleTemp);

                  ath_elem_axis_defaults();
               }
            }
            return;
         }
         // Same target rules as B0, applied to DEPTH; the refresh runs once after whichever branch
         // wrote.
         if (key == "depth")
         {
            double scaleTemp = 0.0;

            if (axis_depth.HasValue)
               scaleTemp = axis_depth.Value;

            tb_depth_2.getVal(ref scaleTemp);

            tb_depth_2.setVal(scaleTemp);

            if (scaleTemp != axis_depth.GetValueOrDefault() || !axis_depth.HasValue)
            {
               if (!is_div_0)
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "DEPTH" }, scaleTemp);
               }
               else if (is_size_all)
               {
                  foreach (string ax_1 in axis_list)
                  {
                     bool is_div_2 = !Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "IS_DIV" }, ref is_div) || is_div != 0;

                     if (is_div_2)
                     {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "DEPTH" }, scaleTemp);
                     }
                  }
               }
               else if (is_colin)
               {
                  string[] parallel = new string[0];
                  Main.elemAxisColinear(ref parallel, elem, field, axis_1);

                  foreach (string parallel2 in parallel)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel2, "DEPTH" }, scaleTemp);
                  }
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "DEPTH" }, scaleTemp);
               }

               ath_elem_axis_defaults();
            }

            return;
         }
         // Same target rules again, applied to VT.
         if (key == "vt")
         {
            double scaleTemp = 0.0;

            if (axis_vt.HasValue)
               scaleTemp = axis_vt.Value;

            tb_vt_2.getVal(ref scaleTemp);
            tb_vt_2.setVal(scaleTemp);

            if (scaleTemp != axis_vt.GetValueOrDefault() || !axis_vt.HasValue)
            {
               if (!is_div_0)
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "VT" }, scaleTemp);
               }
               else if (is_size_all)
               {
                  foreach (string ax_1 in axis_list)
                  {
                     bool is_div_2 = !Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "IS_DIV" }, ref is_div) || is_div != 0;

                     if (is_div_2)
                     {
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", ax_1, "VT" }, scaleTemp);
                     }
                  }
               }
               else if (is_colin)
               {
                  string[] parallel = new string[0];
                  Main.elemAxisColinear(ref parallel, elem, field, axis_1);

                  foreach (string parallel2 in parallel)
                  {
                     Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", parallel2, "VT" }, scaleTemp);
                  }
               }
               else
               {
                  Main.cfgSet(new object[] { "*ELEM*", "FIELD", field, "AXIS", axis_1, "VT" }, scaleTemp);
               }

               ath_elem_axis_defaults();
            }
            return;
         }

         if (key == "img")
         {
            // The clicked control position is turned into a drawing point, and
            // cpl_elem_img_get_axis looks for the axis under it in the last calculation result,
            // keyed by the stack path.
            Point3d clickedPos = displayImage1.GetPoint(m_clickedPoint);

            int ax_lst_i = -1;

            Vertex3ArrayEx vl = new Vertex3ArrayEx();

            // If Main.elemCalcGet gives no result, the click has no effect.
            if (Main.elemCalcGet(ref vl))
            {
               ax_lst_i = cpl_elem_img_get_axis(vl, clickedPos, cpl.lst_key(stack, "\\"));

               // -1 means no axis was hit, and nothing is changed.
               if (ax_lst_i != -1)
               {
                  // The returned index, converted to text, is stored as AXIS/ACT.
                  Main.cfgSet(new object[] { "*ELEM*", "AXIS", "ACT" }, ax_lst_i.ToString());

                  ath_elem_axis_defaults();
               }
               return;
            }
         }
      }
   }
}
