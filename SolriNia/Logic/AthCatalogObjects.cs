/*
 * Walks a configuration tree rooted at "*ATE*" depth first and reports each entry to a callback
 * supplied by the caller. SetDataIterationMethod stores the type filter and the callback in the
 * base class. It then loads the "*ATE_XREF*" listing into _refObjectPaths, which
 * IsInRefObjectsList searches, and only after that starts the recursive walk. If that listing
 * cannot be read, nothing is walked and the method returns false.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;

namespace SolriNia.Logic
{
  class AthCatalogObjects : AthObjectBase
  {
    public AthCatalogObjects()
    {
      CanRenameObjects = false;
    }

    public override bool SetDataIterationMethod(string objectTypeFilter, AthLibraryDataIterator methodForTreeIteration)
    {
      CurrentFilter = objectTypeFilter;
      _methodForTreeIteration = methodForTreeIteration;

      if (_methodForTreeIteration == null)
        return false;

      object[] refObjects = new object[] { "*ATE_XREF*" };
      if (Main.cfgDir(refObjects, ref _refObjectPaths))
      {
        object[] cfgPath = new object[] { "*ATE*" };
        IterateOverCatalogDataTree(cfgPath);

        return true;
      }

      return false;
    }

    private bool IterateOverCatalogDataTree(object[] cfgPath)
    {
      //---
      if (_methodForTreeIteration == null)
        return false;

      object[] aObjects = new object[] {};

      if (cfgPath != null && Main.cfgDir(cfgPath, ref aObjects) && aObjects != null)
      {
        foreach (object obj in aObjects)
        {
          if (string.IsNullOrEmpty((string)obj))
            continue;

          List<object> refPath = new List<object>(cfgPath);
          refPath.AddRange(new object[] { obj });

          string objType = string.Empty;
          List<object> typePath = new List<object>(refPath);
          // Each entry's attributes sit one level below it under an empty key, so the type of "B"
          // in folder {"*ATE*", "A"} is read from {"*ATE*", "A", "B", "", "TYPE"}.
          typePath.AddRange(new object[] { "", "TYPE" });

          if (!Main.cfgGet(typePath.ToArray(), ref objType))
            continue;

          
          // Folders always pass the filter so their children can still be reached; an empty filter
          // lets everything through, and otherwise the type must match the filter ignoring case.
          if (!string.IsNullOrEmpty(CurrentFilter) && objType.ToUpper() != "FOLDER" && objType.ToUpper() != CurrentFilter.ToUpper())
            continue;

          List<object> labelPath = new List<object>(refPath);
          labelPath.AddRange(new object[] { "", "LABEL" });
          string objLabel = string.Empty;

          if (Main.cfgGet(labelPath.ToArray(), ref objLabel) && !string.IsNullOrEmpty(objLabel))
            objLabel = "     " + Main.bezGet(objLabel);

          string objName = (string)refPath[refPath.Count - 1];
          objName = Main.strLibName(objName);

          string dictName = string.Empty;
          // The path given to the callback drops the root key and joins the rest with backslashes,
          // so cfgPath {"*ATE*", "A"} with obj "B" yields strLibName("A") + "\" + strLibName("B").
          foreach (object key in cfgPath)
          {
            if ((string)key == "*ATE*")
              continue;

            dictName += Main.strLibName((string)key) + "\\";
          }
          dictName += objName;

          _methodForTreeIteration(objName, objName + objLabel, objType, dictName, null);

          // Only folders are descended into, and the result of the recursive call is ignored.
          if (objType.ToUpper() == "FOLDER")
            IterateOverCatalogDataTree(refPath.ToArray());
        }
      }
      
      return false;
    }
  }
}
