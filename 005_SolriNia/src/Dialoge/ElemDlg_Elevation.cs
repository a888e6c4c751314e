/*
 * Static helpers for the elevation dialog that read and edit three shared trees. `_treeData` maps
 * stack paths to field names. `_fieldData` holds each field's control-point data, and
 * `_field0Data` holds per-element defaults. All three are written back through the `_elemData`
 * attribute store under TREE, FIELD and FIELD0. Element definitions come from `Main.elemGet` and
 * `Main.elemDir` under the ELEVATION root, and configured defaults come from `Main.cfgGet` under
 * `*ATH_ELEM*`. The tree walkers recurse over child keys and skip the empty key, which holds a
 * node's own field name; the edit methods change the shared trees and then store each one back
 * with `att_set` when it is a directory.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;
using NetBase;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
  /// <summary>
  /// 立面配置
  /// </summary>
  public partial class ElemDlg_Elevation : CplForm
  {
    /// <summary>
    /// 目录树
    /// </summary>
    public static string[] cpl_elem_fields(DataItem tree, int view, string[] stack)
    {
      // Collects field names under a stack path depth-first: the node's own field (stored under
      // the empty key) comes first, then each child's list in key order. A node whose field equals
      // its stack key plus the view digit also contributes the same key with the other digit, so
      // both view variants are listed.
      object[] keys;

      // An empty stack starts at the first top-level key of the tree; a null or empty tree leaves
      // the stack empty.
      if (stack.Length == 0) {
        keys = new object[] { };
        if (tree != null) tree.getKeyList(ref keys);
        if (keys.Length > 0) stack = new string[] { (string)keys[0] };
      }

      string fld = "";
      // The trailing empty key addresses the node's own field name; `fld` stays "" when nothing is
      // stored.
      if (tree != null) tree.get(stack.Append(""), ref fld);

      string[] ret1 = new string[] { fld };
      // Example: stack key K, view 1, stored field K1 gives {K1, K0}; a stored bare K gives only
      // {K}.
      if (fld == cpl.lst_key(stack, "\\") + view)
        ret1 = ret1.Append(cpl.lst_key(stack, "\\") + (1 - view));

      DataKey ksub1 = new DataKey();
      if (stack != null && stack.Length > 0)
        ksub1.set(stack);

      DataItem dsub1 = null;
      if (tree != null) dsub1 = tree.get(ksub1);
      if (dsub1 != null) {
        keys = null;
        if (dsub1 != null) dsub1.getKeyList(ref keys);
        // The empty key is the node's own field, already added above, so it is dropped before
        // recursing.
        keys = keys.Remove("");
        foreach (string key in keys) {
          // Each child appends its whole subtree before the next child, so the result is in
          // pre-order.
          string[] ret2 = cpl_elem_fields(tree, view, stack.Append(key));
          ret1 = ret1.Append(ret2);
        }
      }

      return ret1;
    }

    /// <summary>
    /// 变体
    /// </summary>
    public static DataItem cpl_elem_variants(string obj)
    {
      // A null name is treated like an empty name.
      if (obj == null || obj.Length == 0) obj = "";

      DataItem ret1 = new DataItem();

      string sval = "";
      // A REF entry redirects to another element's VARIANT data. Only one level is followed, so a
      // REF on the target element is not consulted.
      if (Main.elemGet(new object[] { "ELEVATION", obj, "VARIANT", "REF" }, ref sval)) {
        ret1 = Main.elemGet(new object[] { "ELEVATION", sval, "VARIANT" });
      } else {
        ret1 = Main.elemGet(new object[] { "ELEVATION", obj, "VARIANT" });
      }
      return ret1;
    }

    /// <summary>
    /// Attribute store that the edit methods write back into under TREE, FIELD and FIELD0 after
    /// changing the shared trees.
    /// </summary>
    private static AttributeMgr _elemData; // 图元数据
    /// <summary>
    /// 清除控制点数据
    /// </summary>
    public static void cpl_elem_dlg_field_purge()
    {
      // The keys returned by `cpl_elem_dlg_fields` for an empty stack are the fields still in use.
      // Every other entry of `_fieldData` is cleared by setting it to null.
      string[] keys = cpl_elem_dlg_fields(new string[] { });

      object[] keys1 = new object[] { };
      if (_fieldData != null)
        _fieldData.getKeyList(ref keys1);
      foreach (object key in keys1) {
        if (!keys.Contains((string)key))
          _fieldData.set((string)key, null);
      }

      // The cleaned data is stored back only while it is still a directory.
      if (_fieldData.isDir())
        _elemData.att_set("FIELD", _fieldData);
    }

    /// <summary>
    /// 边界平齐+左右间距平齐字段
    /// </summary>
    public static string[] cpl_elem_axis_parallel(DataItem obj, string cfield, string axis)
    {
      // Finds the axes of field `cfield` that line up with `axis`. A match needs the same ANGLE
      // within the _RNDA tolerance and the same START and END, both defaulting to "VL". It also
      // needs to be `axis` itself or to have a nonzero ISDIV (default 1). The result is ordered by
      // DIVIDE position; a null `obj` yields an empty array.
      if (obj == null) return new string[] { };

      double? init_x = null;
      // `init_x` stays null when the reference axis has no ANGLE, and then no axis can match
      // below.
      obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref init_x);
      string init_x1 = "VL";
      obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref init_x1);
      string init_x2 = "VL";
      obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref init_x2);

      DataItem dtmp1 = null;
      DataKey ksub1 = new DataKey();
      ksub1.set(new object[] { "FIELD", cfield, "AXIS" });
      dtmp1 = null;
      if (obj != null) dtmp1 = obj.get(ksub1);
      object[] keys1 = new object[] { };
      if (dtmp1 != null)
        dtmp1.getKeyList(ref keys1);
      keys1 = keys1.Remove("");

      string[] ret1 = null;
      DataItem div_item = new DataItem();
      foreach (string key in keys1) {
        double? key_angle = null;
        obj.get(new object[] { "FIELD", cfield, "AXIS", key, "ANGLE" }, ref key_angle);
        string key_start = "VL";
        obj.get(new object[] { "FIELD", cfield, "AXIS", key, "START" }, ref key_start);
        string key_end = "VL";
        obj.get(new object[] { "FIELD", cfield, "AXIS", key, "END" }, ref key_end);

        // DIVIDE may be a keyword or a number, so it is read twice: first with a string initial
        // value, then with 0.0. If neither read succeeds it is null and the axis is later left out
        // of the sorted result.
        object divide = "";
        if (!obj.get(new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref divide)) {
          divide = 0.0;
          if (!obj.get(new object[] { "FIELD", cfield, "AXIS", key, "DIVIDE" }, ref divide))
            divide = null;
        }
        if (divide != null) {
          // Keywords map to positions: CL to 0.0, CC to 0.5, CR to 1.0. Any other non-double value
          // becomes 0.5.
          if (divide.GetType() == typeof(string) && (string)divide == "CC")
            divide = 0.5;
          else if (divide.GetType() == typeof(string) && (string)divide == "CL")
            divide = 0.0;
          else if (divide.GetType() == typeof(string) && (string)divide == "CR")
            divide = 1.0;
          else if (divide.GetType() != typeof(double))
            divide = 0.5;
        }

        bool ok = false;
        int isdiv = 1;
        obj.get(new object[] { "FIELD", cfield, "AXIS", key, "ISDIV" }, ref isdiv);
        bool result1 = isdiv != 0;
        // The reference axis itself always passes this check, whatever its ISDIV.
        if (key == axis || result1)
          ok = true;
        result1 = false;

        // Both angles must be present. The tolerance starts at 0.0 before the _RNDA lookup, so
        // without a configured value only equal angles pass.
        if (init_x != null && key_angle != null) {
          double tol1 = 0.0;
          Main.cfgGet("_RNDA", ref tol1);
          if (Math.Abs((double)(key_angle - init_x)) <= tol1)
            result1 = true;

          if (ok) {
            if (result1 && init_x1 == key_start && init_x2 == key_end) {
              // This `ret1` is replaced before returning; the result is rebuilt from `div_item`
              // below.
              ret1 = ret1.InsertAt(0, key);
              div_item.set(key, divide);
            }
          }
        }
      }

      // Only matched axes whose DIVIDE is not null reach the sorted list.
      SortedList <string,double> sl = new SortedList<string, double>();
      keys1 = new object[] { };
      if (div_item != null)
        div_item.getKeyList(ref keys1);
      if (keys1.Length > 0) {
        for (int i = 0; i < keys1.Length; i++) {
          double? divd = null;
          div_item.get(keys1[i], ref divd);
          if (divd != null)
            sl.Add((string)keys1[i], (double)divd);
        }
      }

      IList<string> keylist = sl.Keys;
      string[] keys = new string[keylist.Count];
      keylist.CopyTo(keys, 0);

      IList<double> vallist = sl.Values;
      double[] vals = new double[vallist.Count];
      vallist.CopyTo(vals, 0);

      // `Array.Sort` reorders the keys in step with their DIVIDE values. Example: X1 "CL", X2
      // "CR", X3 0.3 give {X1, X3, X2}.
      Array.Sort(vals, keys);

      ret1 = new string[] { };
      for (int i = 0; i < vals.Length; i++) {
        ret1 = ret1.Append(keys[i]);
      }

      return ret1;
    }

    /// <summary>
    /// 边界平齐 - 控制点信息是否等值
    /// </summary>
    public static bool ath_elem_fb_equal(string key, DataItem data)
    {
      // With key "B" the five values B0 to B4 are compared, with any other key FB0 to FB4. A null
      // `data` returns false.
      if (data == null)
        return false;

      if (key == "B") {
        string[] keys = new string[] { "B0", "B1", "B2", "B3", "B4" };

        double? a0 = null, a1 = null;
        // `a0` holds the previous value and `a1` the current one, so each entry is compared with
        // the one before it. Example: 10, 10, 12, 10, 10 returns false at the third entry.
        for (int i = 0; i < keys.Length; i++) {
          if (i == 0)
            data.get(keys[i], ref a0);
          else {
            if (a1 != null)
              a0 = a1;
            data.get(keys[i], ref a1);

            // Nullable comparison treats two nulls as equal and a null against a number as
            // unequal, so one missing entry among present ones returns false.
            if (a0 != a1)
              return false;
          }
        }
      } else {
        string[] keys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };

        double? a0 = null, a1 = null;
        for (int i = 0; i < keys.Length; i++) {
          if (i == 0)
            data.get(keys[i], ref a0);
          else {
            if (a1 != null)
              a0 = a1;
            data.get(keys[i], ref a1);

            if (a0 != a1)
              return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// 处理文字参数 - 剪切天际线 - 各边等值
    /// </summary>
    public static bool ath_elem_cut_equal(DataItem data)
    {
      // When `data` has a CUT sub-item, the CUT entry is compared along with the corners TL, TR,
      // BL and BR; otherwise only the four corners are compared. All values are read from the top
      // level of `data`.
      DataKey ksub = new DataKey();
      ksub.set("CUT");
      DataItem dsub = null;
      if (data != null) dsub = data.get(ksub);
      if (dsub != null) {
        string[] keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
        string last = "";
        string cur = "";
        for (int i = 0; i < keys.Length; i++) {
          if (i == 0 && data != null)
            data.get(keys[i], ref last);
          else {
            // `cur` replaces `last` only once it is non-empty.
            if (cur.Length > 0)
              last = cur;
            if (data != null) data.get(keys[i], ref cur);
            // Plain string comparison: four corners all "G" return true, while one different
            // corner returns false.
            if (last != cur)
              return false;
          }
        }
      } else {
        string[] keys = new string[] { "TL", "TR", "BL", "BR" };
        string last = "";
        string cur = "";
        for (int i = 0; i < keys.Length; i++) {
          if (i == 0 && data != null)
            data.get(keys[i], ref last);
          else {
            if (cur.Length > 0)
              last = cur;
            if (data != null) data.get(keys[i], ref cur);
            if (last != cur)
              return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// 黏着
    /// </summary>
    public static string[] cpl_elem_cogenial(string obj)
    {
      // CONGENIAL may be stored as a list or as a single name. A single name is wrapped in a
      // one-element array; when neither read succeeds the empty array is returned.
      string elem = "ELEVATION";
      string[] ret1 = new string[] { };
      if (!Main.elemGet(new object[] { elem, obj, "", "CONGENIAL" }, ref ret1)) {
        string sval = "";
        if (Main.elemGet(new object[] { elem, obj, "", "CONGENIAL" }, ref sval))
          ret1 = new string[] { sval };
      }

      return ret1;
    }

    /// <summary>
    /// 处理文字参数 - 读取数据库
    /// </summary>
    public static DataItem ath_elem_field_data(string field)
    {
      // Builds the control-point data for a field. For a basic element it is the field's own
      // `_fieldData` entry. For a compound element (COMPOUND equal to 1), the values of each SUB
      // child stored under field\sub are merged into a new item.
      string elem = "ELEVATION";
      string obj = "";
      _fieldData.get(new object[] { field, "OBJ" }, ref obj);

      bool isCom = false;
      int? iVal = null;
      Main.elemGet(new object[] { elem, obj, "", "COMPOUND" }, ref iVal);
      // A missing COMPOUND entry leaves `iVal` null, which counts as not compound.
      isCom = iVal == 1;

      DataItem from = new DataItem();
      if (isCom) { // 组合图元
        object[] keys = new object[] { };
        if (_fieldData != null)
          _fieldData.getKeyList(ref keys, new object[] { field, "SUB" });

        // Subs are merged in key order, so a value present in several subs ends up with the last
        // one's value.
        foreach (string sub in keys) {
          string path = field + "\\" + sub;
          string obj0 = "";
          _fieldData.get(new object[] { path, "OBJ" }, ref obj0);

          string[] exts = new string[] { };
          // NOT_EDIT lists parameters the sub-element does not expose; those are skipped when
          // merging.
          Main.elemGet(new object[] { elem, obj0, "", "NOT_EDIT" }, ref exts);

          // These numeric keys are copied only when the read as a double succeeds.
          string[] vals = new string[] { "VT", "DEPTH", "B0", "B1", "B2", "B3", "B4", "FB0", "FB1", "FB2", "FB3", "FB4" };
          foreach (string val in vals) {
            if (!exts.Contains(val)) {
              double d_val = 0.0;
              if (_fieldData.get(new object[] { path, val }, ref d_val)) from.set(val, d_val);
            }
          }

          if (!exts.Contains("CUT")) {
            DataItem di_val = _fieldData.get(new object[] { path, "CUT" });
            if (di_val != null)
              from.set("CUT", di_val);
          }

          if (!exts.Contains("IS_SYMBOL")) {
            iVal = null;
            if (_fieldData.get(new object[] { path, "IS_SYMBOL" }, ref iVal))
              from.set("IS_SYMBOL", iVal);
          }

          if (!exts.Contains("SYMBOL")) {
            string s_val = "";
            if (_fieldData.get(new object[] { path, "SYMBOL" }, ref s_val))
              from.set("SYMBOL", s_val);
          }

          if (!exts.Contains("IS_FRAME")) {
            iVal = null;
            if (_fieldData.get(new object[] { path, "IS_FRAME" }, ref iVal))
              from.set("IS_FRAME", iVal);
          }
        }
      } else { // 基本图元
        from = _fieldData.get(field);
      }

      return from;
    }

    /// <summary>
    /// change the default val by ACAD's unit, if needed
    /// </summary>
    public static double cpl_elem_init_value(double val)
    {
      // `val` is returned unchanged unless the drawing unit is Quanier or Feet.
      lUnit uid = Main.acadUnitGet();
      if (uid == lUnit.Quanier || uid == lUnit.Feet) {
        // Each listed default is swapped for its paired value, taken as Quanier units, converted
        // to the current unit and then to Decimal. Example: 50.0 becomes 2.0 before conversion,
        // and 15.0, 13.0 and 10.0 all become 0.5. Unlisted values such as 45.0 pass through.
        if (val == 80.0) {
          val = 3.0;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 70.0) {
          val = 2.5;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 60.0) {
          val = 2.25;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 50.0) {
          val = 2.0;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 40.0) {
          val = 1.5;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 30.0) {
          val = 1.25;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 26.0) {
          val = 1.0;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 20.0) {
          val = 0.75;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 15.0) {
          val = 0.5;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 13.0) {
          val = 0.5;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 10.0) {
          val = 0.5;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == 5.0) {
          val = 0.25;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        } else if (val == -5.0) {
          val = -0.25;
          Main.acad_unit_cv(ref val, lUnit.Quanier, uid);
          Main.acad_unit_cv(ref val, uid, lUnit.Decimal);
        }
      }
      return val;
    }

    /// <summary>
    /// 处理文字参数 - 保存结果, 初始化配置文件
    /// </summary>
    public static void cpl_elem_dlg_param_congenial_set()
    {
      // Copies the current field's numeric values and FRAME data to every element bound to it. The
      // bound list comes from the element's CONGENIAL entry, unless a CONGENIAL attribute on
      // `_elemData` replaces it. Each bound element receives the values in `_field0Data` and in
      // every `_fieldData` entry whose OBJ names it.
      string elem = "ELEVATION";
      _elemData.gen_from_cfg(true);

      int? view = null;
      _elemData.att_get("VIEW", ref view);
      string[] stack = new string[] { };
      _elemData.att_get("STACK", ref stack);
      string fld = "";
      // The current field is found through the stack saved in `_elemData`; with no stack, `fld`
      // stays "".
      if (stack != null && stack.Length > 0)
        _treeData.get(stack.Append(""), ref fld);

      string obj = "";
      _fieldData.get(new object[] { fld, "OBJ" }, ref obj);

      DataItem from = _fieldData.get(fld);

      // 黏着字段
      string[] cons = cpl_elem_cogenial(obj);
      _elemData.att_get("CONGENIAL", ref cons);

      // `copy_item` keeps only the top-level entries of `from` that read as numbers; FRAME is
      // copied separately below.
      DataItem copy_item = new DataItem();
      object[] keys = new object[] { };
      if (from != null) from.getKeyList(ref keys);
      keys = keys.Remove("");
      foreach (string key in keys) {
        double? nVal = null;
        if (from.get(key, ref nVal))
          copy_item.set(key, nVal);
      }

      foreach (string ele in cons) {
        // An element with no defaults yet is seeded from its FIELD/0 definition before the copy,
        // so the copied values overwrite the seeded ones and not the reverse.
        DataItem base_data = _field0Data.get(ele);
        if (base_data == null) {
          _field0Data.set(new object[] { ele, "OBJ" }, ele);
          keys = Main.elemDir(new string[] { elem, ele, "FIELD", "0" });
          if (keys == null) keys = new object[] { };
          if (keys.Length > 0)
            keys = keys.Remove("FRAME");
          foreach (string key in keys) {
            double? nVal = null;
            Main.elemGet(new object[] { elem, ele, "FIELD", "0", key }, ref nVal);
            // ANGLE values go through `Main.gRad`; other numbers go through `cpl_elem_init_value`
            // for the drawing unit.
            if (key == "ANGLE" && nVal != null)
              nVal = Main.gRad((double)nVal);
            else if (nVal != null)
              nVal = cpl_elem_init_value((double)nVal);
            _field0Data.set(new object[] { ele, key }, nVal);
          }

          keys = new object[] { };
          keys = Main.elemDir(new string[] { elem, ele, "FIELD", "0", "FRAME" });
          if (keys == null) keys = new object[] { };
          foreach (string key in keys) {
            object[] vals = Main.elemDir(new string[] { elem, ele, "FIELD", "0", "FRAME", key });
            foreach (string val in vals) {
              double? fVal = null;
              Main.elemGet(new object[] { elem, ele, "FIELD", "0", "FRAME", key, val }, ref fVal);
              if (val == "ANGLE" && fVal != null)
                fVal = Main.gRad((double)fVal);
              else if (fVal != null)
                fVal = cpl_elem_init_value((double)fVal);
              _field0Data.set(new object[] { ele, "FRAME", key, val }, fVal);
            }
          }

          // Missing CUT entries are filled with the element's CUT/CUT value, or with "G" when that
          // too is absent.
          string isVal = "";
          if (!_field0Data.get(new object[] { ele, "CUT", "CUT" }, ref isVal))
            isVal = "G";

          string[] cuts = new string[] { "CUT", "TL", "TR", "BL", "BR" };
          foreach (string cut in cuts) {
            string sVal = "";
            if (!_field0Data.get(new object[] { ele, "CUT", cut }, ref sVal))
              _field0Data.set(new object[] { ele, "CUT", cut }, isVal);
          }
        }
      }

      // Per element the order is numeric values first, then FRAME entries, then the same two for
      // each matching field instance.
      foreach (string conf in cons) {
        keys = new object[] { };
        copy_item.getKeyList(ref keys);
        foreach (string key in keys)
          _field0Data.set(new object[] { conf, key }, copy_item.get(key));

        keys = new object[] { };
        if (from != null) from.getKeyList(ref keys, "FRAME");
        foreach (string key in keys) {
          object[] vals = new object[] { };
          from.getKeyList(ref vals, new object[] { "FRAME", key });
          foreach (string val in vals)
            _field0Data.set(new object[] { conf, "FRAME", key, val }, from.get(new object[] { "FRAME", key, val }));
        }

        keys = new object[] { };
        if (_fieldData != null)
          _fieldData.getKeyList(ref keys);
        // Every field instance whose OBJ equals the bound element receives the same values, so all
        // its instances stay in step.
        foreach (string key in keys) {
          string sVal = "";
          if (_fieldData.get(new object[] { key, "OBJ" }, ref sVal) && sVal == conf) {
            object[] keys1 = new object[] { };
            copy_item.getKeyList(ref keys1);
            foreach (string key1 in keys1)
              _fieldData.set(new object[] { key, key1 }, copy_item.get(key1));

            object[] keys2 = new object[] { };
            if (from != null) from.getKeyList(ref keys2, "FRAME");
            foreach (string key1 in keys2) {
              object[] keys3 = new object[] { };
              from.getKeyList(ref keys3, new object[] { "FRAME", key1 });
              foreach (string key2 in keys3) {
                _fieldData.set(new object[] { key, "FRAME", key1, key2 }, from.get(new object[] { "FRAME", key1, key2 }));
              }
            }
          }
        }
      }

      // Both trees are stored back only when they are directories.
      if (_fieldData.isDir())
        _elemData.att_set("FIELD", _fieldData);

      if (_field0Data.isDir())
        _elemData.att_set("FIELD0", _field0Data);
    }

    /// <summary>
    /// 处理文字参数 - 保存结果 - 边界是否等值
    /// </summary>
    public static bool cpl_elem_dlg_frame_param_equal(string cfield, string key)
    {
      // Reads `key` from every FRAME child of `cfield` and passes each value through
      // `cpl.lst_cons_uniq`. Returns true only when that list ends with exactly one entry, so a
      // field with no FRAME children, or none storing `key`, gives false.
      object[] keys = new object[] { };
      _fieldData.getKeyList(ref keys, new object[] { cfield, "FRAME" });

      double[] nVal = new double[] { };
      foreach (string key1 in keys) {
        double val = 0.0;
        if (_fieldData.get(new object[] { cfield, "FRAME", key1, key }, ref val))
          nVal = cpl.lst_cons_uniq(val, nVal, 0.0);
      }

      return nVal.Length == 1;
    }

    /// <summary>
    /// 处理文字参数 - 保存结果 - 初始化配置文件
    /// </summary>
    public static bool cpl_elem_init_field_value(string[] key, ref object val)
    {
      Main.acadUnitGet();

      string elem = "ELEVATION";
      // `key2` is the last path segment and decides the preset; an empty key array leaves it "".
      string key2 = "";
      if (key.Length > 0)
        key2 = key[key.Length - 1];

      // Presets: TYPE and SYMBOL become "", and the listed numeric keys become 0.0; any other key
      // keeps the caller's value. The preset stays in `val` when the lookup below fails.
      if (key2 == "TYPE" || key2 == "SYMBOL")
        val = "";
      else if (key2 == "VT" || key2 == "FB0" || key2 == "FB1" || key2 == "FB2" || key2 == "FB3" || key2 == "FB4"
        || key2 == "B0" || key2 == "B1" || key2 == "B2" || key2 == "B3" || key2 == "B4" || key2 == "LENGTH")
        val = 0.0;

      // The lookup path is `*ATH_ELEM*`, ELEVATION, then the key segments. Example: key {FRAME, L,
      // ANGLE} reads that path, and a double found there is passed to `Main.gRad`.
      object[] def = new object[] { "*ATH_ELEM*", elem };
      object[] keys = new object[key.Length];
      key.CopyTo(keys, 0);
      def = def.Append(keys);
      if (Main.cfgGet(def, ref val)) {
        // Only double results are converted; other types are returned as read.
        if (key2 == "ANGLE" && val.GetType() == typeof(double))
          val = Main.gRad((double)val);
        else if (val.GetType() == typeof(double))
          val = cpl_elem_init_value((double)val);
        return true;
      }

      return false;
    }

    /// <summary>
    /// 处理文字参数 - 保存结果 - 初始化配置文件
    /// </summary>
    public static bool cpl_elem_init_field_value(string[] key, ref DataItem val)
    {
      // Same configuration path as the object overload, but it returns the whole sub-item; `val`
      // is left untouched on a miss.
      object[] def = new object[] { "*ATH_ELEM*", "ELEVATION" };
      object[] keys = new object[key.Length];
      key.CopyTo(keys, 0);
      def = def.Append(keys);

      Main.cfgGet(new object[] { "*FRONT*", "MODE" });
      if (Main.cfgGet(def) != null) {
        val = Main.cfgGet(def);
        return true;
      }

      return false;
    }

    /// <summary>
    /// 递归父目录设置目录树
    /// </summary>
    public static void cpl_elem_tree_set(string[] stack, int view)
    {
      // Rewrites the stored field name of every node under `stack` to its stack key plus the view
      // digit, recursing into all children. The tree is stored back into `_elemData` after each
      // rewrite. An empty stack starts at the first top-level key.
      object[] keys = new object[] { };
      if (stack.Length == 0) {
        keys = new object[] { };
        if (_treeData != null) _treeData.getKeyList(ref keys);
        if (keys.Length > 0) stack = stack.Append((string)keys[0]);
      }

      string fld = "";
      _treeData.get(stack.Append(""), ref fld);
      // Empty names and names equal to the bare stack key are left alone. Any other name becomes K
      // plus the view digit: with view 1, a stored K0 becomes K1, and a stored K1 is rewritten to
      // K1 and stored again.
      if (fld != "" && fld != cpl.lst_key(stack, "\\")) {
        object[] ipath = new object[] { };
        ipath = ipath.Append(stack);
        ipath = ipath.Append("");
        _treeData.set(ipath, cpl.lst_key(stack, "\\") + view);
        _elemData.att_set("TREE", _treeData);
      }

      DataKey ksub = new DataKey();
      ksub.set(stack);
      DataItem dsub = null;
      if (_treeData != null) dsub = _treeData.get(ksub);
      keys = new object[] { };
      if (dsub != null) dsub.getKeyList(ref keys);
      // The empty key holds the node's own name and is not a child.
      keys = keys.Remove("");
      foreach (string key in keys) {
        cpl_elem_tree_set(stack.Append(key), view);
      }
    }

    /// <summary>
    /// 设置控制点值
    /// </summary>
    public static object ath_elem_field_set(string[] stack, string[] key, object val)
    {
      // Writes `val` under `key` for the field at `stack`, both in `_fieldData` and in the element
      // defaults in `_field0Data`, and returns `val` unchanged.
      string fld = "";
      if (stack != null && stack.Length > 0)
        _treeData.get(stack.Append(""), ref fld);

      string elem = "ELEVATION";
      string obj = "";
      _fieldData.get(new object[] { fld, "OBJ" }, ref obj);

      bool isCom = false;
      int? iVal = null;
      Main.elemGet(new object[] { elem, obj, "", "COMPOUND" }, ref iVal);
      // COMPOUND equal to 1 marks a compound element; the write then targets a sub-field instead
      // of the field itself.
      isCom = iVal == 1;

      if (isCom) { // 组合图元
        object[] stacks = new object[] { };
        object[] ipath = new string[] { }.Append(stack);
        if (_treeData != null) _treeData.getKeyList(ref stacks, ipath);

        string fld1 = "";
        // Each pass overwrites `fld1`, so the write below uses the field name read for the last
        // child key listed under the stack node.
        foreach (string key1 in stacks) {
          ipath = stack.Append(key1);
          ipath = ipath.Append("");
          _treeData.get(ipath, ref fld1);
        }

        string obj1 = "";
        _fieldData.get(new object[] { fld1, "OBJ" }, ref obj1);

        string[] exts = new string[] { };
        Main.elemGet(new object[] { elem, obj1, "", "NOT_EDIT" }, ref exts);

        string last = key[key.Length - 1];
        // The write happens only when the last key is not in the sub-element's NOT_EDIT list.
        // An empty list blocks nothing.
        if (!exts.Contains(last)) {

          // The same key path is written under the sub-field and under the sub-element's name in
          // the defaults.
          _fieldData.set(CFG.Path(new object[] { fld1, key }), val);

          _field0Data.set(CFG.Path(new object[] { obj1, key }), val);
        }
      } else {
        _fieldData.set(CFG.Path(new object[] { fld, key }), val);

        _field0Data.set(CFG.Path(new object[] { obj, key }), val);
      }

      // Both trees are stored back into `_elemData` after the write.
      if (_fieldData.isDir())
        _elemData.att_set("FIELD", _fieldData);

      if (_field0Data.isDir())
        _elemData.att_set("FIELD0", _field0Data);

      return val;
    }

    /// <summary>
    /// 黏着图元关联
    /// </summary>
    public static string[] cpl_elem_dlg_field_view_assoc(string[] stack, string cfield)
    {
      // Lists the other fields bound to the same element as `cfield` at the same depth as `stack`.
      // The result is empty when `cfield` equals the bare stack key.
      string[] ret1 = new string[] { };
      if (cfield != cpl.lst_key(stack, "\\")) {
        string obj = "";
        _fieldData.get(new object[] { cfield, "OBJ" }, ref obj);

        cpl.lst_key(stack, "\\");

        object[] keys1 = new object[] { };
        if (_fieldData != null)
          _fieldData.getKeyList(ref keys1);

        foreach (string key1 in keys1) {
          // Depth is the number of backslash-separated segments of the field key; it must equal
          // the stack length.
          string[] lvls = key1.Split("\\".ToCharArray());

          string obj1 = "";
          _fieldData.get(new object[] { key1, "OBJ" }, ref obj1);

          // Example: stack {A, B} and cfield A\B1 with OBJ W. C\D0 with OBJ W is included, C with
          // OBJ W is not, and cfield itself is excluded. `InsertAt(0)` puts later keys first.
          if (cfield != key1 && stack.Length == lvls.Length && obj == obj1)
            ret1 = ret1.InsertAt(0, key1);
        }
      }
      return ret1;
    }
  }
}
