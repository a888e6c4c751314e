/*
 * Defines the shared contract for walking a library tree. A subclass stores a type filter and a
 * callback through SetDataIterationMethod, then reports each visited entry with its name, label
 * text, type, backslash path and optional extra data. It also holds capability flags that only
 * subclasses can set, plus the reference paths searched by IsInRefObjectsList.
 */
namespace SolriNia.Logic
{
  public abstract class AthObjectBase
  {
    //---
    public delegate void AthLibraryDataIterator(
      string name, string label, string type, string path, object customData);

    public string CurrentFilter
    {
      get { return _objTypeFilter; }
      set { _objTypeFilter = value; }
    }

    //---
    public bool IsInRefObjectsList(string objPath)
    {
      // The match is exact and case-sensitive; with the default empty array it returns false.
      foreach (object refObj in _refObjectPaths)
      {
        if ((string)refObj == objPath)
          return true;
      }

      return false;
    }

    public bool CanRenameObjects
    {
      get { return _canRenameObjects; }
      protected set { _canRenameObjects = value; }
    }

    public bool CanRemoveObjects
    {
      get { return _canRemoveObjects; }
      protected set { _canRemoveObjects = value; }
    }

    public bool CanImportObjects
    {
      get { return _canImportObjects; }
      protected set { _canImportObjects = value; }
    }

    //---
    protected object[] _refObjectPaths = new object[] { };

    /// <summary>
    /// Each subclass sets this inside SetDataIterationMethod before walking, and the walk does
    /// nothing while it is null.
    /// </summary>
    protected AthLibraryDataIterator _methodForTreeIteration = null;
    
    private string   _objTypeFilter = string.Empty;
    private bool     _canRenameObjects = false;
    private bool     _canRemoveObjects = false;
    private bool     _canImportObjects = false;
    
    public abstract bool SetDataIterationMethod(string objectTypeFilter, AthLibraryDataIterator methodForTreeIteration);
  }
}
