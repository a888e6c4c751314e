/*
 * Lists the library named by CurrentFilter from the *OBJ_LIB* configuration. First it collects the
 * library's cross-references into af and a name-to-referrers map. Then it walks the item tree
 * under the LIB key, reporting each entry with a TYPE to the iteration callback and recursing into
 * FOLDER entries. The display path is built as a backslash-joined string of names. FileName reads
 * the library's LBR value.
 */
using Cpl_Net;
using Microsoft.Win32;
using NetBase;
using System.Collections.Generic;

namespace SolriNia.Logic
{
  internal class AthLibraryObjects : AthObjectBase
  {
    #region Constructors

    public AthLibraryObjects()
    {
      CanRenameObjects = true;
    }

    #endregion Constructors
    #region Methods

    public override bool SetDataIterationMethod(
      string isNotBeingUsed,
      AthLibraryDataIterator methodForTreeIteration)
    {
      if ((_methodForTreeIteration = methodForTreeIteration) == null) { return false; }
      // The library is selected by CurrentFilter, which the caller must set beforehand, not by the
      // first argument.
      GetReferencedLibraryObjects(CurrentFilter, ref af, ref _referencedByLibObjects);

      DataItem items = GetLibraryObjects(new object[] { "*OBJ_LIB*" });

      string cfgPath = string.Empty;
      IterateOverLoadedLibraryDataTree(items, cfgPath);

      return false;
    }

    public string[] GetReferencedBy(string refName)
    {
      // Only references with a non-empty referrer list are stored, so any other name makes the
      // dictionary indexer throw KeyNotFoundException.
      return _referencedByLibObjects[refName];
    }
    #endregion Methods

    #region Other Methods
    /// <summary>
    /// Succeeds only when the listing has at least three keys and contains both TYPE and SUBTYPE.
    /// The last remaining key is returned; for example, {"TYPE","SUBTYPE","X"} gives "X".
    /// </summary>
    private bool GetObjTypeForObjLib(object[] cfgPath,out string objType)
    {
      objType = "";

      object[] paths = new object[] { };
      if (cfgPath != null && Main.cfgDir(cfgPath, ref paths))
      {
        if (paths != null && paths.Length >= 3)
        {
          List<object> pathsList = new List<object>(paths);
          if (pathsList.Remove("TYPE") && pathsList.Remove("SUBTYPE") && pathsList.Count >= 1)
          {
            objType = (string)pathsList[pathsList.Count - 1];
            return true;
          }
        }
      }
      objType = string.Empty;
      return false;
    }

    public static bool GetReferencedLibraryObjects(
      string objTypeToShow,
      ref object[] refObjects,
      ref Dictionary<string, string[]> referencedByLibObjects)
    {
      // The dictionary is cleared only once the XREF directory has been listed, so a failed
      // listing keeps the previous contents.
      if (!Main.cfgDir(new object[] { "*OBJ_LIB*", objTypeToShow, "XREF" }, ref refObjects)) { return false; }
      
      referencedByLibObjects.Clear();

      foreach (object refObj in refObjects)
      {
        string[] referencedBy = new string[] { };
        if (!Main.cfgGet(new object[] { "*OBJ_LIB*", objTypeToShow, "XREF", (string)refObj }, ref referencedBy))
        {
          // Stops at the first failed read and returns false, leaving the dictionary partly
          // filled.
          return false;
        }
        if (referencedBy != null && referencedBy.Length > 0)
        {
          referencedByLibObjects.Add((string)refObj, referencedBy);
        }
      }
      return true;
    }

    private DataItem GetLibraryObjects(object[] cfgPath)
    {
      var curCfgPath = new List<object>(cfgPath);
      curCfgPath.AddRange(new object[] { CurrentFilter, "LIB" });

      DataItem items = Main.cfgGet(curCfgPath.ToArray());
      return items;
    }

    private void IterateOverLoadedLibraryDataTree(
      DataItem libObjects,
      string cfgPath)
    {
      if (libObjects == null) { return; }

      object[] paths = new object[] { };
      libObjects.getKeyList(ref paths);

      foreach (object path in paths)
      {
        if (string.IsNullOrEmpty((string)path)) { continue; }
        DataItem lObject = libObjects.get(path);

        if (lObject == null) { continue; }

        string label = string.Empty;
        if (lObject.get(new object[] { "", "LABEL" }, ref label) && !string.IsNullOrEmpty(label)) { label = "     " + Main.bezGet(label); }
        string name = Main.strLibName((string)path);

        string type = string.Empty;
        // Items without TYPE are skipped before the callback, so their subtrees are never visited.
        if (!lObject.get(new object[] { "", "TYPE" }, ref type)) { continue; }

        // A trailing backslash is added once per level. Top-level items get just their name, and
        // an item under folder "F" gets "F\name".
        if (!string.IsNullOrEmpty(cfgPath) && cfgPath.Length > 0)
        {
          if (cfgPath[cfgPath.Length - 1] != '\\') { cfgPath += "\\"; }
        }

        _methodForTreeIteration(name, name + label, type, cfgPath + name, null);

        if (type.ToUpper() == "FOLDER")
        {
          IterateOverLoadedLibraryDataTree(lObject, cfgPath + name);
        }
      }
    }

    #endregion Other Methods

    #region Properties

    public string FileName
    {
      get
      {
        string path = string.Empty;
        if (!Main.cfgGet(new object[] { "*OBJ_LIB*", CurrentFilter, "LBR" }, ref path)) { path = string.Empty; }
        return path;
      }
    }

    #endregion Properties
    #region Fields

    private Dictionary<string, string[]> _referencedByLibObjects = new Dictionary<string, string[]>();

    #endregion Fields
 
  }
}
