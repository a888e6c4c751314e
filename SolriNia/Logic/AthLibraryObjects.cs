/*
 * Walks the object library loaded under the current filter, reports each node to a callback, and
 * keeps a map from library object names to the names that reference them. SetDataIterationMethod
 * stores the callback and refills that map from the XREF branch of the shared configuration. It
 * then reads the LIB subtree and walks it depth first, passing each node that has a TYPE to the
 * callback with its name, display text, type and backslash-joined path. GetReferencedBy reads the
 * map, so it depends on SetDataIterationMethod having run first.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;

namespace SolriNia.Logic
{
  class AthLibraryObjects : AthObjectBase
  {
    /// <summary>
    /// Keys are XREF entry names. Entries whose reference list is null or empty are never added.
    /// </summary>
    private Dictionary<string, string[]> _referencedByLibObjects = new Dictionary<string, string[]>();

    public AthLibraryObjects()
    {
      CanRenameObjects = true;
    }

    //--- 
    public override bool SetDataIterationMethod(string isNotBeingUsed, AthLibraryDataIterator methodForTreeIteration)
    {
      // The callback is stored before the null test, so passing null also replaces a callback set
      // earlier.
      _methodForTreeIteration = methodForTreeIteration;

      if (_methodForTreeIteration == null)
        return false;

      // The result is ignored, so iteration runs even when the references could not be read.
      GetReferencedLibraryObjects(CurrentFilter, ref _refObjectPaths, ref _referencedByLibObjects);

      // GetLibraryObjects turns this into the lookup path *OBJ_LIB*, CurrentFilter, LIB.
      DataItem    libObjects = GetLibraryObjects(new object[] { "*OBJ_LIB*" });
      // Starting empty keeps the paths of top-level nodes equal to their bare names.
      string      cfgPath = string.Empty;
      IterateOverLoadedLibraryDataTree(libObjects, cfgPath);

      // Returns false even after a successful iteration.
      return false;
    }

    public string[] GetReferencedBy(string refName)
    {
      // Throws KeyNotFoundException for names with no references or not loaded yet.
      return _referencedByLibObjects[refName];
    }

    private bool GetObjTypeForObjLib(object[] cfgPath, out string objType)
    {
      objType = "";
      object[] aObjects = new object[]{ };

      // A failed read or a null key list leaves objType empty.
      if (cfgPath != null && Main.cfgDir(cfgPath, ref aObjects) && aObjects != null)
      {
        if (aObjects.Length >= 3)
        {
          List<object> lstObjId = new List<object>(aObjects);
          // Both TYPE and SUBTYPE must be present; the last remaining key is taken as the type.
          if (lstObjId.Remove("TYPE") && lstObjId.Remove("SUBTYPE") && lstObjId.Count >= 1)
          {
            // For example, with keys TYPE, X, SUBTYPE, Y the list after removal is X, Y, so
            // objType is Y.
            objType = (string)lstObjId[lstObjId.Count - 1];

            return true;
          }
        }
      }

      objType = string.Empty;
      return false;
    }

    //---
    public static bool GetReferencedLibraryObjects(string objTypeToShow, ref object[] refObjects, ref Dictionary<string, string[]> referencedByLibObjects)
    {
      //--- initialize references
      if(!Main.cfgDir(new object[]{"*OBJ_LIB*", objTypeToShow, "XREF"}, ref refObjects))
        return false;

      //---
      referencedByLibObjects.Clear();

      // Each key is cast to string, so a key of another type throws InvalidCastException.
      foreach (object refObj in refObjects)
      {
        string[] aReferences = new string[] { };
        // Aborts on the first unreadable entry, leaving the dictionary partly filled.
        if (Main.cfgGet(new object[] { "*OBJ_LIB*", objTypeToShow, "XREF", (string)refObj }, ref aReferences))
        {
          if (aReferences != null && aReferences.Length > 0)
            referencedByLibObjects.Add((string)refObj, aReferences);
        }
        else
          return false;
      }

      return true;
    }

    private DataItem GetLibraryObjects(object[] cfgPath)
    {
      // The caller's array is copied before it is extended, so it stays unchanged.
      List<object> refPath = new List<object>(cfgPath);
      refPath.AddRange(new object[] { CurrentFilter, "LIB" });
      return Main.cfgGet(refPath.ToArray());
    }

    private void IterateOverLoadedLibraryDataTree(DataItem libObjects, string cfgPath)
    {
      if (libObjects == null)
        return;

      //---
      object[] aKeys = new object[] { };
      // Keys are visited in the order getKeyList returns them.
      libObjects.getKeyList(ref aKeys);

      foreach (object key in aKeys)
      {
        if (string.IsNullOrEmpty((string)key))
          continue;

        //---
        DataItem diToNode = libObjects.get(key);
        if (diToNode == null)
          continue;

        //---
        string objLabel = string.Empty;
        // The label sits under the node's "" subtree. When present, it is localised and appended
        // after five spaces, so name X with label L shows as X followed by five spaces and the
        // localised L.
        if (diToNode.get(new object[] { "", "LABEL" }, ref objLabel))
          if (!string.IsNullOrEmpty(objLabel))
            objLabel = "     " + Main.bezGet(objLabel);

        //---
        string objName = Main.strLibName((string)key);

        //---
        string objType = string.Empty;
        // A node without TYPE is skipped together with all of its children, since the recursion
        // below is never reached.
        if (!diToNode.get(new object[] { "", "TYPE" }, ref objType))
          continue;

        //---
        if (!string.IsNullOrEmpty(cfgPath))
          if (cfgPath.Length > 0 && cfgPath[cfgPath.Length - 1] != '\\')
            cfgPath += "\\";

        // The trailing backslash added above stays on cfgPath for later siblings and is added only
        // once. The last argument is null on every call.
        _methodForTreeIteration(objName, objName + objLabel, objType, cfgPath + objName, null);

        // Children get the path extended by the folder name, e.g. "A\B".
        if (objType.ToUpper() == "FOLDER")
          IterateOverLoadedLibraryDataTree(diToNode, cfgPath + objName);
      }
    }

    /// <summary>
    /// Read afresh from *OBJ_LIB*, CurrentFilter, LBR on each access.
    /// </summary>
    public string FileName
    {
      get
      {
        string strFileName = string.Empty;
        // Yields an empty string when no file is configured for the current filter.
        if (!Main.cfgGet(new object[] { "*OBJ_LIB*", CurrentFilter, "LBR" }, ref strFileName))
          strFileName = string.Empty;

        return strFileName;
      }
    }
  }
}
