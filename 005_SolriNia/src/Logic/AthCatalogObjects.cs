/*
 * Walks the catalog configuration tree under *ATE* and reports each entry that passes the type
 * filter to the iteration callback. Entries of type FOLDER always pass the filter, so the tree
 * structure survives filtering, and the walk recurses into each of them. Before walking, the keys
 * under *ATE_XREF* are loaded into the inherited af array, which IsInRefObjectsList then checks.
 */
using Cpl_Net;
using NetBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Logic
{
  internal class AthCatalogObjects : AthObjectBase
  {
    #region Constructors

    public AthCatalogObjects()
    {
      CanRenameObjects = false;
    }

    #endregion Constructors
    #region Methods

    public override bool SetDataIterationMethod(
      string objectTypeFilter,
      AthLibraryDataIterator methodForTreeIteration)
    {
      CurrentFilter = objectTypeFilter;

      // A null callback stops the walk before af is loaded.
      if ((_methodForTreeIteration = methodForTreeIteration) == null) { return false; }

      // If *ATE_XREF* cannot be listed, the tree is not walked at all.
      if (Main.cfgDir(new object[] { "*ATE_XREF*" }, ref af))
      {
        IterateOverCatalogDataTree(new object[] { "*ATE*" });
        return true;
      }
      return false;
    }

    #endregion Methods
    #region Other Methods

    private bool IterateOverCatalogDataTree(object[] cfgPath)
    {
      if (_methodForTreeIteration == null) { return false; }

      object[] folders = new object[] { };
      if (cfgPath == null || !Main.cfgDir(cfgPath, ref folders)) { return false; }
      if (folders == null) { return false; }

      foreach (object current in folders)
      {
        // Every key is cast to string, so a non-string key would throw.
        string itemNameRaw = (string)current;
        if (string.IsNullOrEmpty(itemNameRaw)) { continue; }

        List<object> newCfgPath = new List<object>(cfgPath);
        newCfgPath.AddRange(new object[] { itemNameRaw });

        string type = string.Empty;
        List<object> newCfgPath2 = new List<object>(newCfgPath);
        newCfgPath2.AddRange(new object[] { "", "TYPE" });
        // Entries without a TYPE value are skipped entirely, including their subtrees.
        if (!Main.cfgGet(newCfgPath2.ToArray(), ref type)) { continue; }

        // Matching is case-insensitive, and an empty filter lets everything through.
        if (!(string.IsNullOrEmpty(CurrentFilter) || type.ToUpper() == "FOLDER"
              || type.ToUpper() == CurrentFilter.ToUpper()))
        {
          continue;
        }

        List<object> newCfgPath3 = new List<object>(newCfgPath);
        newCfgPath3.AddRange(new object[] { "", "LABEL" });
        string label = string.Empty;
        if (Main.cfgGet(newCfgPath3.ToArray(), ref label) && !string.IsNullOrEmpty(label))
        {
          // The display label is the name followed by five spaces and the text resolved by
          // Main.bezGet.
          label = "     " + Main.bezGet(label);
        }

        string name = (string)newCfgPath[newCfgPath.Count - 1];
        name = Main.strLibName(name);

        string path = string.Empty;
        // The *ATE* root is left out of the display path. For cfgPath {"*ATE*","A","B"} and item
        // "C", the path is strLibName("A")\strLibName("B")\strLibName("C").
        foreach (object dir in cfgPath)
        {
          if ((string)dir != "*ATE*") { path = path + Main.strLibName((string)dir) + "\\"; }
        }
        path += name;

        _methodForTreeIteration(name, name + label, type, path, null);

        if (type.ToUpper() == "FOLDER")
        {
          IterateOverCatalogDataTree(newCfgPath.ToArray());
        }
      }

      return false;

    }
    #endregion Other Methods
  }
}
