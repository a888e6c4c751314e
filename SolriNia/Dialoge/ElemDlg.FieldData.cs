/*
 * Reads and writes element field settings in the configuration through Main.cfgGet and
 * Main.cfgSet. Fields are found by walking *ELEM*\TREE: the entry under a tree node's empty key
 * holds a field name, and a stack of keys selects the node. *ELEM*\FIELD holds values per field,
 * *ELEM*\FIELD0 holds defaults per object, and *ATH_ELEM*\ELEVATION holds object definitions with
 * their COMPOUND, NOT_EDIT, CONGENIAL and FIELD\0 entries. Several methods turn a stack into a
 * field name, then the field into its OBJ, then check that object's COMPOUND flag to decide
 * whether to act on the field itself or on its children. Defaults read from object definitions
 * pass through cpl_elem_init_value, or Main.gRad for ANGLE, before they are stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using SolriNia.Dialoge;

using Cpl_Net;
using LanlaVo;

namespace SolriNia.Dialoge
{
public partial class ElemDlg : SolriNia.Basics.CplForm
  {
    /// <summary>
    /// Returns the field names of the tree node at stack and of all its descendants, depth first.
    /// An empty stack starts at the first top-level tree key. Each node's own name comes first.
    /// When that name is the stack key followed by the current VIEW number, the name with the other
    /// view number is added as well. Example: stack {"A"}, VIEW 0 and name "A0" give "A0", "A1",
    /// followed by the children's names.
    /// </summary>
    public static string[] cpl_elem_fields(string[] stack)
    {
        DataItem eTree = Main.cfgGet(new object[] { "*ELEM*", "TREE" });
        int? iView = null;
        // When VIEW is unset, iView.ToString() gives an empty string, so the suffix test below
        // compares against the bare stack key.
        Main.cfgGet(new object[] { "*ELEM*", "VIEW" }, ref iView);

        if (stack.Length == 0 )
        {
            object[] lst = new object[0];
            // Without a tree, lst stays empty and so does stack.
            if (eTree != null) eTree.getKeyList(ref lst); 
                        
            if (lst != null && lst.Length != 0)
                stack = new string[] { (string)lst[0] };  
        }
        
        
        string nStr = "";

        if (eTree != null)
        eTree.get(CplArray.Append(stack, ""), ref nStr);

        string[] rst = new string[] { nStr };
        // 1 - iView turns view 0 into 1 and view 1 into 0, so both view variants of a field are
        // listed; cpl_elem_field_purge relies on this to keep both.
        if (nStr == cpl.lst_key(stack, "\\") + iView.ToString())
            rst = CplArray.Append(rst, cpl.lst_key(stack, "\\") + (1 - iView).ToString());

        DataKey key = new DataKey();

        if ((stack != null) && (stack.Length != 0))
            key.set(stack);

        DataItem dItem = null;
        if (eTree != null)
            dItem = eTree.get(key);


        if (dItem != null)
        {
            object[] lst = null;

            if (dItem != null)
                dItem.getKeyList(ref lst);

            // The empty key holds the node's own field name, not a child, so it is dropped before
            // recursing.
            lst = CplArray.Remove(lst, "");

            foreach (string k in lst)
            {
                string[] rek = cpl_elem_fields(CplArray.Append(stack, k));
                rst = CplArray.Append(rst, rek);
            }
        }

        return rst;
    }
    
    /// <summary>
    /// Returns the VARIANT item of an element object under *ATH_ELEM*\ELEVATION. It follows one REF
    /// redirect: when the object's VARIANT\REF names another object, that object's VARIANT is used
    /// instead. It never returns null, because a missing entry yields a new empty DataItem. A null
    /// name is treated as an empty one.
    /// </summary>
    public static DataItem cpl_elem_variants(string obj)
    {
       if (obj == null || obj.Length == 0)
          obj = "";

       DataItem rst = null;
       string strRef = "";

       if (Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT", "REF" }, ref strRef))
           rst = Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", strRef, "VARIANT" });
       else 
           rst = Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "VARIANT" });
       
       if (rst == null)
          return new DataItem();
       return rst;
    }

    /// <summary>
    /// Deletes, by writing null, every *ELEM*\FIELD entry whose name is not produced by
    /// cpl_elem_fields from the first top-level tree node. Fields reachable only from other
    /// top-level nodes are therefore removed too.
    /// </summary>
    public static void cpl_elem_field_purge()
    {
       string[] fields = cpl_elem_fields(new string[0]);
       DataItem dFld = Main.cfgGet(new object[] { "*ELEM*", "FIELD" });

       object[] lst = new object[0];
       if (dFld != null)
        dFld.getKeyList(ref lst);
       
       foreach (string f in lst)
       {
          if (!CplArray.Contains(fields, f))
              Main.cfgSet(new object[] { "*ELEM*", "FIELD", f }, null);
       }
    }
    
    /// <summary>
    /// Returns the axes of field cfield that run parallel to axis and share its START and END
    /// values, ordered by ascending split position. A candidate's ANGLE must lie within the _RNDA
    /// tolerance of the reference ANGLE. START and END default to "VL". If either angle is missing
    /// the candidate is skipped, so a reference axis without ANGLE gives an empty result. Null obj
    /// returns an empty array.
    /// </summary>
    public static string[] cpl_elem_axis_parallel(DataItem obj, string cfield, string axis)
    {
        if (obj == null)
            return new string[0];

        double? dAngle = null;
        obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref dAngle);
        string iStart = "VL";
        obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref iStart);
        string iEnd = "VL";
        obj.get(new object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref iEnd);
        
        DataItem axLst = null;
        DataKey keyLst = new DataKey();
        keyLst.set(new object[] { "FIELD", cfield, "AXIS" });


        axLst = null;
        if (obj != null)
           axLst = obj.get(keyLst);

        object[] acLst = new object[0];
        if (axLst != null)
           axLst.getKeyList(ref acLst);
        
        acLst = CplArray.Remove(acLst, "");

        string[] rst  = null;
        DataItem rstDt = new DataItem();

        foreach (string ax in acLst)
        {
           double? dAngle0 = null;
           obj.get(new object[]{"FIELD", cfield, "AXIS", ax, "ANGLE" }, ref dAngle0);
           string iStart0 = "VL";
           obj.get(new object[] { "FIELD", cfield, "AXIS", ax, "START" }, ref iStart0);
           string iEnd0 = "VL";
           obj.get(new object[] { "FIELD", cfield, "AXIS", ax, "END" }, ref iEnd0);

           // DIVIDE is read first with a string seed and then, if that fails, with a double seed;
           // if both fail it stays null. Named positions become fractions: CC is 0.5, CL is 0.0
           // and CR is 1.0. Any other value that is not a double becomes 0.5.
           object oDivide = "";
           if (!obj.get(new object[] { "FIELD", cfield, "AXIS", ax, "DIVIDE" }, ref oDivide))
            {
                oDivide = (double)0;
                if (!obj.get(new object[] { "FIELD", cfield, "AXIS", ax, "DIVIDE"}, ref oDivide))
                    oDivide = null;
            }

            if (oDivide != null)
            {
                if ((oDivide.GetType() == typeof(string)) && ((string)oDivide == "CC"))
                    oDivide = 0.5;
                else if ((oDivide.GetType() == typeof(string)) && ((string)oDivide == "CL"))
                    oDivide = 0.0;
                else if ((oDivide.GetType() == typeof(string)) && ((string)oDivide == "CR"))
                    oDivide = 1.0;
                else if (oDivide.GetType() != typeof(double))
                    oDivide = 0.5; 
            }
            
           bool bDivide = false;

           int iDim = 1;
           // An axis counts as dividing when ISDIV is absent, when ISDIV is non-zero, or when it
           // is the reference axis itself; only ISDIV 0 on another axis excludes it.
           if (!obj.get(new object[] { "FIELD", cfield, "AXIS", ax, "ISDIV" }, ref iDim) || iDim != 0 || ax == axis)
               bDivide = true;


           bool bc = false;
           if ((dAngle != null) && (dAngle0 != null))
           {
               double dRnda = 0;
               Main.cfgGet("_RNDA", ref dRnda);
               // The test is inclusive, so an angle difference exactly equal to the _RNDA
               // tolerance still counts as parallel.
               if (Math.Abs((double)dAngle0 - (double)dAngle) <= dRnda)
                   bc = true;
           }

           if ((bDivide) && (bc) && (iStart == iStart0) && (iEnd == iEnd0))
           {
             rst = CplArray.InsertAt(rst, 0, ax);
             rstDt.set(ax, oDivide);
           };
        };

        SortedList<string, double> arLst =  new SortedList<string,double>();

        object[] lst = new object[0];
        if (rstDt != null)
           rstDt.getKeyList(ref lst);

        // Only entries that read back as a non-null double are ordered; all others are left out of
        // the result.
        if (lst.Length != 0)
        {
            for (int j = 0; j < lst.Length; j++)
            {
                double? iVal = null;
                rstDt.get(lst[j], ref iVal);
                if (iVal != null)
                    arLst.Add((string)lst[j], (double)iVal);
            }
        }

        // Keys are copied in key order and sorted together with their split values, so axes with
        // equal split values each keep their own key.
        IList<string> nKeyLst = arLst.Keys;
        string[] nAxLst = new string[nKeyLst.Count];
        nKeyLst.CopyTo(nAxLst, 0);

        IList<double> nValLst = arLst.Values;
        double[] nValues = new double[nValLst.Count];
        nValLst.CopyTo(nValues, 0);
        
        // Example: X1 with CC (0.5) and X2 with CL (0.0) come out as X2, X1.
        Array.Sort(nValues, nAxLst);

        // The result is rebuilt from the sorted pairs, so it holds only the axes that had a
        // numeric split value.
        rst = new string[0];
        for (int j = 0; j < nValues.Length; j++)
        {
            rst = CplArray.Append(rst, nAxLst[j]);
        }

        return rst;
    }
    

    /// <summary>
    /// Returns true when the B0..B4 values (key "B") or the FB0..FB4 values (any other key) of data
    /// all match; null data returns false. Each value is compared with the one read before it,
    /// using nullable equality. Example: B0=10, B1=10, B2=12 returns false at B2.
    /// </summary>
    public static bool cpl_elem_fb_equal(string key, DataItem data)
    {
        if (data == null)
            return false;
        if (key == "B")
        {
            string[] arKeys = new string[] { "B0", "B1", "B2", "B3", "B4" };
            double? d0 = null;
            double? d = null;
            for (int i = 0; i < arKeys.Length; i++)
            {
                if (i == 0)
                    data.get(arKeys[i], ref d0);
                else
                {
                    // d0 takes the previous key's value only when one was read, so each comparison
                    // is between neighbouring keys.
                    if (d != null)
                        d0 = d;
                    data.get(arKeys[i], ref d);
                    if (d0 != d)
                        return false;
                }

            }
        }
        else
        {
            string[] arKeys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };
            double? d0 = null;
            double? d = null;
            for (int i = 0; i < arKeys.Length; i++)
            {
                if (i == 0)
                    data.get(arKeys[i], ref d0);
                else
                {
                    if (d != null)
                        d0 = d;
                    data.get(arKeys[i], ref d);
                    if (d0 != d)
                        return false;
                }

            }
        }
        
        return true;
    }

    /// <summary>
    /// Returns true when the cut strings of data agree. If data has a CUT entry, the values under
    /// CUT, TL, TR, BL and BR are compared; otherwise only the four corners are. Values are read
    /// from data itself, not from the CUT item. Null data reads nothing and returns true.
    /// </summary>
    public static bool cpl_elem_cut_equal(DataItem data)
    {

        DataKey key = new DataKey();
        key.set("CUT");

        DataItem dItem = null;

        if (data != null)
           dItem = data.get(key);

        if (dItem != null)
        {
           string[] nKeys = new string[] { "CUT", "TL", "TR", "BL", "BR" };

            string j0 = "";
            string j  = "";
            for (int i = 0; i < nKeys.Length; i++)
            {
                if (i == 0)   {
                    if (data != null)
                        data.get(nKeys[i], ref j0);           
                }
                else
                {
                    // The comparison base moves to the last read value only when that value was
                    // non-empty.
                    if (j.Length > 0)
                        j0 = j;

                    if (data != null)
                       data.get(nKeys[i], ref j);
                    
                    if (j0 != j)
                        return false;
                }
            }
        }
        else
        {
            string[] nKeys = new string[] { "TL", "TR", "BL", "BR" };
            string j0 = "";
            string j  = "";
            for (int i = 0; i < nKeys.Length; i++)
            {
                if (i == 0)
                {
                    if (data != null)
                        data.get(nKeys[i], ref j0);
                }
                else
                {
                    if (j.Length > 0)
                        j0 = j;

                    if (data != null)
                        data.get(nKeys[i], ref j);

                    if (j0 != j)
                        return false;
                }
            }
        }
        
        return true;
    }
    

// returns one field data on compound field
    public static DataItem cpl_elem_field_data(string field)
    {
        string fSect = "ELEVATION";

        string obj = "";
        Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "OBJ" }, ref obj);

        int? icomp = null;
        Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, obj, "", "COMPOUND" }, ref icomp);


        DataItem rst = new DataItem();
        // For a compound object the result is a new item built from the sub-fields listed under
        // the field's SUB entry. Each sub-field path is the field name, a backslash, then the sub
        // key. Later sub-fields overwrite keys set by earlier ones. Otherwise the field's stored
        // item is returned as is, which may be null.
        if (icomp == 1)
        {
            DataItem dptr = Main.cfgGet(new object[] { "*ELEM*", "FIELD", field, "SUB" });
            
            object[] dlst = new object[0];
            if (dptr != null)
               dptr.getKeyList(ref dlst);

            foreach (string sb in dlst)
            {
                string p = field + "\\" + sb;
                string subObj = "";
                Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, "OBJ" }, ref subObj);

                string[] noKeys = new string[0];
                // The sub-object's NOT_EDIT list names the keys that this sub-field does not
                // contribute.
                Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, subObj, "", "NOT_EDIT" }, ref noKeys);

                string[] nKeyVEd = new string[] {"VT", "DEPTH", "B0", "B1", "B2", "B3", "B4", "FB0", "FB1", "FB2", "FB3", "FB4" };

                for (int j = 0; j <  nKeyVEd.Length; j++)
                {
                   if (!CplArray.Contains(noKeys, nKeyVEd[j]))
                   {
                       double val = 0;
                       // Only keys that read as numbers on the sub-field are copied; a missing key
                       // leaves any earlier sub-field's value in place.
                       if (Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, nKeyVEd[j] }, ref val))
                           rst.set(nKeyVEd[j], val);
                   }
                }

               if (!CplArray.Contains(noKeys, "CUT"))
               {
                   DataItem dItem = null;
                   dItem = Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, "CUT" });

                   if (dItem != null)
                       rst.set("CUT", dItem);
               }


               if (!CplArray.Contains(noKeys, "IS_SYMBOL"))
               {
                   int? iVal = null;
                   if (Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, "IS_SYMBOL" }, ref iVal))
                       rst.set("IS_SYMBOL", iVal);
               }

               if (!CplArray.Contains(noKeys, "SYMBOL") )
               {
                   string iVal = "";
                   if (Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, "SYMBOL" }, ref iVal))
                       rst.set("SYMBOL", iVal);
               }

               if (!CplArray.Contains(noKeys, "IS_FRAME"))
               {
                   int? iVal = null;
                   if (Main.cfgGet(new object[] { "*ELEM*", "FIELD", p, "IS_FRAME" }, ref iVal))
                       rst.set("IS_FRAME", iVal);
               }
           }
        }
        else
            rst = Main.cfgGet(new object[] { "*ELEM*", "FIELD", field });
        return rst;
   }

    /// <summary>
    /// Replaces a stored metric default with a rounded inch size when the drawing unit is Inch or
    /// Fuss. Any other unit, or a value not in the table, passes through unchanged. A matched value
    /// is set to a nominal inch size, converted from inch to the drawing unit, then from the
    /// drawing unit to millimeters. Matching uses exact equality. 15, 13 and 10 all map to 0.5
    /// inch. Example: 80 becomes 3.0 inch expressed in millimeters.
    /// </summary>
    public static double cpl_elem_init_value(double val)
    {
        lUnit unit = Main.acadUnitGet();

        if (unit == lUnit.Inch || unit == lUnit.Fuss)
        {
            if (val == 80.0)
            {
                val = 3.0; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 70.0)
            {
                val = 2.5; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                        Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 60.0)
            {
                val = 2.25; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);    
            }
            else if (val == 50.0)
            {
                val = 2.0; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                        Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 40.0)
            {
                val = 1.5; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                        Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 30.0)
            {
                val = 1.25; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 26.0)
            {
                val = 1.00; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 20.0)
            {
                val = 0.75; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 15.0)
            {
                val = 0.5; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                        Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 13.0)
            {
                val = 0.5;  Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 10.0)
            {
                val = 0.5; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                        Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == 5.0)
            {
                val = 0.25; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
            else if (val == -5.0)
            {
                val = -0.25; Main.acad_unit_cv(ref val, lUnit.Inch,  unit);
                            Main.acad_unit_cv(ref val,  unit, lUnit.Millimeter);
            }
        }

        return val;
   }

    /// <summary>
    /// Returns the CONGENIAL list of field under the first system key of *ATH_ELEM*. A single
    /// string value is wrapped in a one-element array. If neither form is found, the result is
    /// empty.
    /// </summary>
    public static string[] ath_elem_cogenial_lst(string field)
    {
        DataItem dAth = Main.cfgGet("*ATH_ELEM*");
          
        object[] lst = new object[0];
        if (dAth != null)
           dAth.getKeyList(ref lst);

        string system = "";
        if (lst.Length != 0)
          system = (string)lst[0];

        
        string[] rst = new string[0];
        if (!Main.cfgGet(new object[]{ "*ATH_ELEM*", system, field, "", "CONGENIAL" }, ref rst))
         {
           string nStr = "";
           if (Main.cfgGet(new object[]{ "*ATH_ELEM*", system, field, "", "CONGENIAL" }, ref nStr))
               rst = new string[] { nStr };
         }


         return rst;
    }

    
    /// <summary>
    /// Copies the current field's numeric values into the FIELD0 defaults of each object listed in
    /// *ELEM*\CONGENIAL. It also copies them into every FIELD entry whose OBJ is one of those
    /// objects. The current field is the name under the empty key of the tree node selected by
    /// *ELEM*\STACK, or under the tree's own empty key when the stack is empty.
    /// </summary>
    public static void ath_elem_param_congenial()
    {
        string fSect = "ELEVATION";

        DataItem eConfig = Main.cfgGet("*ELEM*");

        if (eConfig == null)
            eConfig = new DataItem();

        int? iView = null;


        eConfig.get("VIEW", ref iView);


        DataKey key = new DataKey();
        key.set("TREE");

        DataItem eTree = null;
        if (eConfig != null)
        eTree = eConfig.get(key);

        if (eTree == null)
            eTree = new DataItem();

        
        string[] stack = new string[0];
        eConfig.get("STACK", ref stack);

        string cfield = "";
        if (stack.Length == 0)
           eTree.get("", ref cfield);
        else
           eTree.get(CplArray.Append(stack, ""), ref cfield);

        
        string obj = "";
        eConfig.get(new object[]{ "FIELD", cfield, "OBJ" }, ref obj);

        DataItem eField = Main.cfgGet(new object[] { "*ELEM*", "FIELD", cfield });

        ath_elem_cogenial_lst(obj);

        string[] nCogenials = null;
        Main.cfgGet(new object[] { "*ELEM*", "CONGENIAL" }, ref nCogenials);


        DataItem nItems = new DataItem();

        object[] lst = new object[0];
        if (eField != null)
         eField.getKeyList(ref lst);

        lst = CplArray.Remove(lst, "");

        // Only keys that read as numbers are collected; other keys are not propagated.
        foreach (string k in lst)
        {
            double? data = null;
            if (eField.get(k, ref data))
                nItems.set(k, data);
        }

        foreach (string so in nCogenials)
        {
            DataItem oIt = Main.cfgGet(new object[] { "*ELEM*", "FIELD0", so });
                  
            lst = new object[0];
            if (oIt != null)
                oIt.getKeyList(ref lst);

            // A congenial object with no FIELD0 entry is set up first. Its OBJ is set, and
            // defaults are copied from FIELD\0 of its definition, with ANGLE converted by
            // Main.gRad and other numbers by cpl_elem_init_value.
            if (lst.Length == 0)
            {
                Main.cfgSet(new object[] { "*ELEM*", "FIELD0", so, "OBJ" }, so);
                oIt = new DataItem();
                oIt = Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, so, "FIELD", "0" });

                lst = new object[0];
                if (oIt != null)
                    oIt.getKeyList(ref lst);
                
                lst = CplArray.Remove(lst, "");


                foreach (string k in lst)
                {
                    double? data = null;
                    Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, so, "FIELD", "0", k }, ref data);

                    if (k == "ANGLE" && data != null)
                        data = Main.gRad((double)data);
                    else if (data != null)
                        data = cpl_elem_init_value((double)data);

                    Main.cfgSet(new object[] { "*ELEM*", "FIELD0", so, k }, data);
                }
                
                    // Missing cut keys are filled with the CUT\CUT value, or "G" when that is
                    // unset, so all five cut keys exist after setup.
                    string cut = "";
                    if (!Main.cfgGet(new object[] { "*ELEM*", "FIELD0", so, "CUT", "CUT" }, ref cut))
                        cut = "G";

                    string[] cutLst = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                    for (int j = 0; j <  cutLst.Length; j++)
                    {
                    string nCut = "";

                    if (!Main.cfgGet(new object[]{ "*ELEM*", "FIELD0", so, "CUT", cutLst[j] }, ref nCut))
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD0", so, "CUT", cutLst[j] }, cut);
                    }
                }
            }

            // This loop runs after the first one so that each FIELD0 entry it fetches already
            // exists; merging into a missing entry would fail on null.
            foreach (string so in nCogenials)
            {
                DataItem dd = Main.cfgGet(new object[] { "*ELEM*", "FIELD0", so });
                dd.mergeFrom(nItems, true);
                Main.cfgSet(new object[] { "*ELEM*", "FIELD0", so }, dd);

                DataItem nD = Main.cfgGet(new object[] { "*ELEM*", "FIELD" });

                lst = new object[0];
                if (nD != null)
                  nD.getKeyList(ref lst);

                lst = CplArray.Remove(lst, "");
                // Every field that uses the congenial object gets the same values, not only the
                // current field.
                foreach (string nF in lst)
                {
                    string z = "";
                    if (Main.cfgGet(new object[] { "*ELEM*", "FIELD", nF, "OBJ" }, ref z) && z == so)
                    {
                        DataItem ne = Main.cfgGet(new object[] { "*ELEM*", "FIELD", nF });
                        ne.mergeFrom(nItems, true);
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", nF }, ne);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a default for key from *ATH_ELEM*\ELEVATION. Before the lookup, val is seeded
        /// according to the key's last part: an empty string for TYPE and SYMBOL, and 0.0 for VT,
        /// B0..B4, FB0..FB4 and LENGTH; other keys keep the caller's value. A double that is found
        /// is converted with Main.gRad for ANGLE, or with cpl_elem_init_value otherwise. Returns
        /// whether the lookup succeeded.
        /// </summary>
        public static bool cpl_elem_init_field_value(string[] key, ref object val)
        {
            Main.acadUnitGet();
            
            string fSect = "ELEVATION";

            string field = "";
            if (key.Length != 0)
               field = key[key.Length - 1];
         
            
            if (field == "TYPE" || field == "SYMBOL")
                val = "";
            else if (field == "VT" || field == "FB0" || field == "FB1" || field == "FB2" || field == "FB3"
                   || field == "FB4" || field == "B0" || field == "B1" || field == "B2" || field == "B3"
                   || field == "B4" || field == "LENGTH")
                 val = (double)0;
            
           object[] nKey = new object[] { "*ATH_ELEM*", fSect };
           object[] kFld = new object[key.Length];
           key.CopyTo(kFld, 0);
           if (Main.cfgGet(CplArray.Append(nKey, kFld), ref val))
           {
                if ((field == "ANGLE") && val.GetType() == typeof(double))
                    val = Main.gRad((double)val);
                else if (val.GetType() == typeof(double))
                    val = cpl_elem_init_value((double)val);

                return true;
           }
           return false;
        }

        /// <summary>
        /// Puts the item stored at *ATH_ELEM*\ELEVATION followed by key into val and returns true
        /// when it exists; otherwise val is left unchanged and the result is false.
        /// </summary>
        public static bool cpl_elem_init_field_value(string[] key, ref DataItem val)
        {
            object[] nKey = new object[] { "*ATH_ELEM*", "ELEVATION" };
            object[] kFld = new object[key.Length];
            key.CopyTo(kFld, 0);
            nKey = CplArray.Append(nKey, kFld);


            Main.cfgGet(new object[] { "*FRONT*", "MODE" });

           
            if (Main.cfgGet(nKey) != null)
            {
                val = Main.cfgGet(nKey);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tells whether the field named at stack belongs to an object whose COMPOUND flag is 1; a
        /// missing flag or any other value gives false. An empty stack reads the name under the
        /// tree's own empty key instead of falling back to the first top-level key.
        /// </summary>
        public static bool cpl_elem_field_compoundp(string[] stack)
        {
            string cfield = "";
            object[] otr = new object[]{ "*ELEM*", "TREE" };

            for (int i = 0; i <stack.Length; i++)
               otr = CplArray.Append(otr, stack[i]);

            otr = CplArray.Append(otr, "");

            Main.cfgGet(otr, ref cfield);
            
            
            string obj = "";

            Main.cfgGet(new object[] { "*ELEM*", "FIELD", cfield, "OBJ" }, ref obj);


            int? icomp = null;
            Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", obj, "", "COMPOUND" }, ref icomp);

            if (icomp != 1)
                return false;
            return true;
        }

        /// <summary>
        /// Sets the view suffix of every field name in the tree node at stack and its descendants.
        /// An empty stack starts at the first top-level key. A name is rewritten as the stack key
        /// followed by view only when it is non-empty and differs from the bare stack key; a name
        /// equal to that key stays. Example: stack {"A"}, name "A0" and view 1 write "A1".
        /// </summary>
        public static void cpl_elem_tree_set(string[] stack, int view)
        {
            object[] lst = new object[0];

           
            DataItem eTree = Main.cfgGet(new object[] { "*ELEM*", "TREE" });

            if (eTree == null)
                eTree = new DataItem();

            
            if (stack.Length == 0)
            {
                lst = new object[0];

                if (eTree != null) 
                   eTree.getKeyList(ref lst);
                
                if (lst != null && lst.Length != 0) 
                    stack = CplArray.Append(stack, (string)lst[0]);
            }
            

            string nStr = "";
            eTree.get(CplArray.Append(stack, ""), ref nStr);

            if ((nStr != "") && (nStr != cpl.lst_key(stack, "\\")))
                Main.cfgSet(CplArray.Append(CplArray.Append(new object[] { "*ELEM*", "TREE" }, stack), new object[] { "" }),
                                     cpl.lst_key(stack, "\\") + view.ToString());
            
            
            DataKey key = new DataKey();

            key.set(stack);


            DataItem eItem = null;
            if (eTree != null)
                eItem = eTree.get(key);


            lst = new object[0];
            if (eItem != null)
                eItem.getKeyList(ref lst);

            // The empty key holds this node's own name and is not a child to recurse into.
            lst = CplArray.Remove(lst, "");

            foreach (string k in lst)
                cpl_elem_tree_set(CplArray.Append(stack, k), view);
        }
        
        /// <summary>
        /// Stores a value for a field and for its object's FIELD0 defaults. For a compound field,
        /// the value goes to each child whose object's NOT_EDIT list does not contain the key's
        /// last part. Returns the value unchanged.
        /// </summary>
        public static object cpl_elem_field_set(string[] stack, string[] key, object val)
        {
            string cfield = "";
            object[] otr = new object[]{ "*ELEM*", "TREE" };

            for (int i = 0; i <stack.Length; i++)
               otr = CplArray.Append(otr, stack[i]);

            otr = CplArray.Append(otr, "");

            Main.cfgGet(otr, ref cfield);
            
            string fSect = "ELEVATION";

            
            string obj = "";

            Main.cfgGet(new object[] { "*ELEM*", "FIELD", cfield, "OBJ" }, ref obj);


            int? icomp = null;
            Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, obj, "", "COMPOUND" }, ref icomp);


            // The same COMPOUND test as cpl_elem_field_compoundp, applied to the object of the
            // field named at stack.
            if (icomp == 1)
            { 
                DataItem eTree = null;

                eTree = Main.cfgGet(CplArray.Append(new object[]{  "*ELEM*", "TREE" }, stack));

               
                object[] dLst = new object[0];

                if (eTree != null)
                    eTree.getKeyList(ref dLst);

                dLst = CplArray.Remove(dLst, "");

               
                // Each child's field name is read from the child node's empty key, and its object
                // from that field's OBJ. The value goes to both the child field and the child
                // object's FIELD0 defaults.
                foreach (string j in dLst)
                { 
                    string k = "";
                    Main.cfgGet(CplArray.Append(CplArray.Append(new object[]{ "*ELEM*", "TREE" }, stack), new object[] { j, "" }), ref k);

                    string ox = "";
                    Main.cfgGet(new object[] { "*ELEM*", "FIELD", k, "OBJ" }, ref ox);

                    string[] noKeys = new string[0];
                    Main.cfgGet(new object[] { "*ATH_ELEM*", fSect, ox, "", "NOT_EDIT"}, ref noKeys);


                    string fld = "";

                    // With an empty key nothing is written for children. The non-compound branch,
                    // by contrast, then writes val at the field entry itself.
                    if (key.Length != 0)
                    {
                     fld = key[key.Length - 1];

                     if (!CplArray.Contains(noKeys, fld))
                     { 
                         Main.cfgSet(CplArray.Append(new object[]{ "*ELEM*", "FIELD", k }, key), val);
                         Main.cfgSet(CplArray.Append(new object[]{ "*ELEM*", "FIELD0", ox }, key), val);
                     }
                    }
                }
            }
            else
            { 
               Main.cfgSet(CplArray.Append(new object[]{ "*ELEM*", "FIELD", cfield }, key), val);
               Main.cfgSet(CplArray.Append(new object[]{ "*ELEM*", "FIELD0", obj }, key), val);
            }

            return val;
        }

        /// <summary>
        /// Returns the other fields with the same number of backslash-separated name parts as stack
        /// has entries, and the same OBJ as cfield. When cfield equals the bare stack key, the
        /// result is empty. cfield itself is excluded. Matches are inserted at the front, so they
        /// come out in reverse key order.
        /// </summary>
        public static string[] cpl_elem_field_view_assoc(string[] stack, string cfield)
        {
            string[] rst = new string[0];

            if (cfield != cpl.lst_key(stack, "\\"))
            {
                string obj = "";
                Main.cfgGet(new object[] { "*ELEM*", "FIELD", cfield, "OBJ" }, ref obj);
               
                cpl.lst_key(stack, "\\");

               
                DataItem dField = null;

                dField = Main.cfgGet(new object[] { "*ELEM*", "FIELD" });

                object[] dlst = new object[0];
                if (dField != null)
                    dField.getKeyList(ref dlst);

                foreach (string ff in dlst)
                {
                    string[] sf = ff.Split("\\".ToCharArray()); 
                    string objOld = "";
                    Main.cfgGet(new object[] { "*ELEM*", "FIELD", ff, "OBJ" }, ref objOld);

                    if (cfield != ff && stack.Length == sf.Length && obj == objOld)
                        rst = CplArray.InsertAt(rst, 0, ff);
                }
            }
           
            return rst;
        }
    }
}
