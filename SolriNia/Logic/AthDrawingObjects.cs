/*
 * Walks the drawing's "CPL_OBJ" dictionary tree depth first and reports each entry to a callback
 * supplied by the caller, along with the entry's entity when one is found. SetDataIterationMethod
 * first caches the REF and XREF entity lists read from "CPL_LOBJ". IsInXRefObjectsList depends on
 * that cache and returns false until the method has run. For each entry, the name and type parsed
 * from the dictionary key are replaced by the NAME and TYPE stored on the object whenever the
 * object can be opened.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;

namespace SolriNia.Logic
{
  class AthDrawingObjects : AthObjectBase
  {
    //---
    public enum ObjRefTypeEnum
    {
      Ref,
      xRef,
    };

    /// <summary>
    /// Both lists are filled by SetDataIterationMethod and stay null until it runs.
    /// </summary>
    private Ename[] _refObjects = null;
    private Ename[] _xRefObjects = null;

    public AthDrawingObjects()
    {
      CanRenameObjects = true;
    }

    //---
    public Ename[]  GetReferenceObjects(ObjRefTypeEnum refType)
    {
      //---
      string type = string.Empty;

      // The data item read is {"CPL_LOBJ", "REF"} or {"CPL_LOBJ", "XREF"}, and its keys are the
      // entities returned.
      if (refType == ObjRefTypeEnum.xRef)
        type = "XREF";
      else if (refType == ObjRefTypeEnum.Ref)
        type = "REF";

      //---
      DtaFilePointer libFile = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kRead, new object[] { "CPL_LOBJ", type }, null);
      DataItem    di = libFile.get(null);
      // Stays empty when the data item is missing, so the result is then an empty array.
      object[]    aObj = new object[] {};
      
      if (di != null)
        di.getKeyList(ref aObj);

      DtaFilePointer.close(ref libFile);

      // Keys that are not Ename become null entries rather than being dropped.
      Ename[] arrRefObj = Array.ConvertAll<object, Ename>(aObj, obj => obj as Ename);

      return arrRefObj;
    }

    public bool IsInXRefObjectsList(string type, Ename drwObj)
    {
      if (drwObj == null || _xRefObjects == null)
          return false;

      List<Ename> lstXRef = new List<Ename>(_xRefObjects);
      // Lookup uses Ename equality. With an empty type, any listed entity matches; otherwise the
      // object's stored TYPE must equal type exactly, case included.
      int iIndex = lstXRef.IndexOf(drwObj);
      if (iIndex >= 0)
      {
        if (string.IsNullOrEmpty(type))
          return true;

        using (DtaFilePointer filePtr = DtaFilePointer.lobjOpen(drwObj))
        {
          if (filePtr != null)
          {
            string strObjListTypeValue = string.Empty;
            filePtr.get(new object[] { string.Empty, "TYPE" }, ref strObjListTypeValue);

            if(strObjListTypeValue == type)
              return true;
          }
        }
      }

      return false;
    }

    public override bool SetDataIterationMethod(string objectTypeFilter, AthLibraryDataIterator methodForTreeIteration)
    {
      CurrentFilter = objectTypeFilter;
      _methodForTreeIteration = methodForTreeIteration;

      if (_methodForTreeIteration == null)
        return false;

      _refObjects = GetReferenceObjects(ObjRefTypeEnum.Ref);
      _xRefObjects = GetReferenceObjects(ObjRefTypeEnum.xRef);
      IterateOverDrawingDataTree(new string[] { "CPL_OBJ" });
      
      return true;
    }

    private void IterateOverDrawingDataTree(string[] dictPath)
    {
      //---
      string[] strLibs = Main.dictDir(dictPath);

      if (dictPath == null || strLibs == null)
        return;

      foreach (string strLibToCheck in strLibs)
      {
        if (string.IsNullOrEmpty(strLibToCheck))
          continue;

        //---
        string strLibType = Main.strLibType(strLibToCheck);
        string strLibName = Main.strLibName(strLibToCheck);
        string strLabel = string.Empty;

        //---
        Ename oEname = GetObjectEname(dictPath, strLibToCheck);
        // When no entity matches the key, the parsed name and type are kept and the callback
        // receives null as customData.
        if (oEname != null)
        {
          string strCatObjFullName = Main.lobjLabel(oEname, (-1).ToString());
          DtaFilePointer filePtr = DtaFilePointer.lobjOpen(oEname);
          if (filePtr != null)
          {
            if (filePtr.get(new object[] { "", "LABEL" }, ref strLabel) && !string.IsNullOrEmpty(strLabel))
              strLabel = "     " + Main.bezGet(strLabel);

            filePtr.get(new object[] {"", "NAME"}, ref strLibName);
            filePtr.get(new object[] { "", "TYPE" }, ref strLibType);
            DtaFilePointer.close(ref filePtr);
          }
        }

        // An entry with no type is skipped together with everything beneath it. The filter then
        // works as in the catalog walk: an empty filter passes everything, folders always pass,
        // and other entries must match ignoring case. An entry that fails the filter is also not
        // descended into.
        if (strLibType == null)
          continue;

        //---
        if (!string.IsNullOrEmpty(CurrentFilter) && CurrentFilter.ToUpper() != strLibType.ToUpper() && strLibType.ToUpper() != "FOLDER")
          continue;

        string dictName = string.Empty;
        foreach (object key in dictPath)
        {
          if ((string)key == "CPL_OBJ")
            continue;

          dictName += Main.strLibName((string)key) + "\\";
        }
        dictName += strLibName;

        _methodForTreeIteration(strLibName, strLibName + strLabel, strLibType, dictName, oEname);

        // Every reported entry is descended into, not only folders; the child listing decides
        // whether anything lies below.
        List<string> lstDicts = new List<string>(dictPath);
        lstDicts.AddRange(new string[] { strLibToCheck });
        IterateOverDrawingDataTree(lstDicts.ToArray());
      }
    }

    private Ename GetObjectEname(string[] dictPath, string objectsFullName)
    {
      // Returns the first entity under dictPath whose objDictName(…, true) equals the full key.
      // Returns null when the key has no type or when nothing matches.
      Ename oEnameToReturn = null;
      List<string> lstDictPath = new List<string>(dictPath);
      string strLibTypeToSearch = Main.strLibType(objectsFullName);

      if (strLibTypeToSearch == null)
        return null;

      Ename[] edicts = Main.objDictDir(lstDictPath.ToArray());
      if (edicts != null && edicts.Length > 0)
      {
        foreach (Ename oEname in edicts)
        {
          if (Main.objDictName(oEname, true) == objectsFullName)
          {
            oEnameToReturn = oEname;
            break;
          }
        }
      }

      return oEnameToReturn;
    }
  }
}
