/*
 * Base for the tree walkers over catalog, drawing and library objects. A subclass stores a type
 * filter and a callback in SetDataIterationMethod and reports each entry through the callback with
 * its name, display label, type, path and optional custom data. The protected af array holds
 * reference names that the subclass loads and that IsInRefObjectsList searches.
 */
using Cpl_Net;
using NetBase;
using System;

namespace SolriNia.Logic
{
  public abstract class AthObjectBase
  {
    #region Events

    /// <summary>
    /// The label argument is the name combined with the display text, and customData carries the
    /// drawing object's Ename or null.
    /// </summary>
    public delegate void AthLibraryDataIterator(string name, string label, string type, string path, object customData);

    #endregion Events

    #region Other Members


    #region Methods
    public abstract bool SetDataIterationMethod(string objectTypeFilter, AthLibraryDataIterator methodForTreeIteration);
    #endregion Methods

    #region Properties
    public string CurrentFilter
    {
      get { return _objTypeFilter; }
      set { _objTypeFilter = value; }
    }
    #endregion Properties

    #endregion Other Members


    #region Methods

    /// <summary>
    /// Each element of af is cast to string and compared by value. The result is false while af is
    /// still empty.
    /// </summary>
    public Boolean IsInRefObjectsList(string objPath)
    {
      foreach (string refPath in af)
      {
        if (refPath == objPath){
          return true;
        }
      }
      return false;
    }
    #endregion Methods

    #region Properties
    public Boolean CanRenameObjects
    {
      get { return _canRenameObjects; }
      protected set { _canRenameObjects = value; }
    }

    /// <summary>
    /// CanRemoveObjects and CanImportObjects default to false, and the constructors of the three
    /// walker classes set only CanRenameObjects.
    /// </summary>
    public Boolean CanRemoveObjects {
      get { return _canRemoveObjects; }
      protected set { _canRemoveObjects = value; }
    }

    public Boolean CanImportObjects {
      get { return _canImportObjects; }
      protected set { _canImportObjects = value; }
    }

    #endregion Properties

    #region Fields
    protected object[] af = new object[] { };
    protected AthLibraryDataIterator _methodForTreeIteration;
    private bool _canRenameObjects;
    private bool _canRemoveObjects;
    private bool _canImportObjects;
    private string _objTypeFilter = string.Empty;
    #endregion Fields
  }
}
