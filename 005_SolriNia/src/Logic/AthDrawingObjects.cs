/*
 * Walks the drawing's object dictionary from CPL_OBJ and reports each entry to the iteration
 * callback, passing the entry's Ename as custom data. Before the walk, the object lists under
 * CPL_LOBJ/REF and CPL_LOBJ/XREF are cached, and IsInXRefObjectsList later checks against the XREF
 * list. Name and type come from the dictionary key and are replaced by the object's stored NAME
 * and TYPE when it can be opened. Unlike the other walkers, this one recurses into every entry,
 * not only folders.
 */
using Cpl_Net;
using NetBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolriNia.Logic
{
  internal class AthDrawingObjects : AthObjectBase
  {
    #region Constructors
    public AthDrawingObjects()
    {
      CanRenameObjects = true;
    }
    #endregion Constructors
    #region Enumerations
    public enum ObjRefTypeEnum
    {
      Ref,
      xRef
    }

    #endregion Enumerations

    /// <summary>
    /// Reads the key list of CPL_LOBJ/REF or CPL_LOBJ/XREF. Keys that are not Ename instances
    /// become null through the as conversion, and a missing item gives an empty array.
    /// </summary>
    public Ename[] GetReferenceObjects(ObjRefTypeEnum refType)
    {
      string xRefOrRef = string.Empty;
      if (refType == ObjRefTypeEnum.xRef)
      {
        xRefOrRef = "XREF";
      }
      else if (refType == ObjRefTypeEnum.Ref)
      {
        xRefOrRef = "REF";
      }

      DtaFilePointer listPtr = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, new object[] { "CPL_LOBJ", xRefOrRef });
      DataItem item = listPtr.get();
      object[] refList = new object[] { };
      if (item != null) { item.getKeyList(ref refList); }
      DtaFilePointer.close(ref listPtr);

      Ename[] enameArr =
        System.Array.ConvertAll<
          object,
          Ename>(refList, refEname => refEname as Ename);
      return enameArr;
    }

    /// <summary>
    /// The membership test uses List.IndexOf, so it depends on Ename equality. When a type is
    /// given, it must also equal the object's stored TYPE exactly, with case counted.
    /// </summary>
    public Boolean IsInXRefObjectsList(string type, Ename drwObj)
    {
      if (drwObj == null || _xRefObjects == null) { return false; }
      List<Ename> xRefObjList = new List<Ename>(_xRefObjects);
      if (xRefObjList.IndexOf(drwObj) < 0) { return false; }
      if (string.IsNullOrEmpty(type)) { return true; }

      using (DtaFilePointer obj = DtaFilePointer.lobjOpen(drwObj))
      {
        if (obj != null)
        {
          string objType = string.Empty;
          obj.get(new object[] { "", "TYPE" }, ref objType);
          if (objType == type) { return true; }
        }
      }

      return false;
    }

    #region Methods
    public override bool SetDataIterationMethod(
      string objectTypeFilter,
      AthLibraryDataIterator methodForTreeIteration)
    {
      CurrentFilter = objectTypeFilter;
      if ((_methodForTreeIteration = methodForTreeIteration) == null) { return false; }

      // Both lists are refreshed on each call, so they reflect the drawing at the time of the
      // walk.
      _refObjects = GetReferenceObjects(ObjRefTypeEnum.Ref);
      _xRefObjects = GetReferenceObjects(ObjRefTypeEnum.xRef);

      IterateOverDrawingDataTree(new string[] { "CPL_OBJ" });

      return true;
    }

    #endregion Methods

    #region Other Methods

    private void IterateOverDrawingDataTree(string[] dictPath)
    {
      string[] name_arr = Main.dictDir(dictPath);
      if (dictPath == null || name_arr == null) { return; }

      foreach (string objName in name_arr)
      {
        if (string.IsNullOrEmpty(objName)) { continue; }

        string name = Main.strLibName(objName);
        string type = Main.strLibType(objName);
        string label = string.Empty;
        // If no Ename matches, the label stays empty and the name and type from the key are kept.
        Ename obj_id = GetObjectEname(dictPath, objName);
        if (obj_id != null)
        {
          Main.lobjLabel(obj_id, "-1");
          DtaFilePointer ptr = DtaFilePointer.lobjOpen(obj_id);
          if (ptr != null)
          {
            if (ptr.get(new object[] { "", "LABEL" }, ref label) && !string.IsNullOrEmpty(label))
            {
              label = "     " + Main.bezGet(label);
            }
            
            // Stored NAME and TYPE override the values parsed from the key only when get succeeds.
            ptr.get(new object[] { "", "NAME" }, ref name);
            ptr.get(new object[] { "", "TYPE" }, ref type);
            DtaFilePointer.close(ref ptr);
          }
        }

        // Entries whose type cannot be determined are skipped without recursing into them.
        if (type == null) { continue; }

        if (!string.IsNullOrEmpty(CurrentFilter)
          && CurrentFilter.ToUpper() != type.ToUpper()
          && type.ToUpper() != "FOLDER")
        {
          continue;
        }

        string path = string.Empty;
        foreach (string dir in dictPath)
        {
          // The CPL_OBJ root is left out of the display path, and each segment is passed through
          // Main.strLibName.
          if (dir != "CPL_OBJ") { path = path + Main.strLibName(dir) + "\\"; }
        }
        path += name;

        _methodForTreeIteration(name, name + label, type, path, obj_id);

        List<string> dictPath2 = new List<string>(dictPath);
        dictPath2.AddRange(new string[] { objName });
        IterateOverDrawingDataTree(dictPath2.ToArray());
      }
    }

    /// <summary>
    /// Scans the Enames listed at dictPath linearly and returns the first whose full dictionary
    /// name equals objectsFullName. It returns null if strLibType gives null or nothing matches.
    /// </summary>
    private Ename GetObjectEname(string[] dictPath, string objectsFullName)
    {
      Ename name = null;
      List<string> dictPath2 = new List<string>(dictPath);
      string type = Main.strLibType(objectsFullName);
      if (type != null)
      {
        Ename[] ename_arr = Main.objDictDir(dictPath2.ToArray());
        if (ename_arr != null && ename_arr.Length > 0)
        {
          foreach (Ename e in ename_arr)
          {
            if (Main.objDictName(e, true) == objectsFullName)
            {
              name = e;
              break;
            }
          }
        }
      }
      return name;
    }

    #endregion Other Methods

    #region Fields
    private Ename[] _refObjects;
    private Ename[] _xRefObjects;
    #endregion Fields
  }
}
