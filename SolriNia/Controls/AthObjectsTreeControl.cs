/*
 * A WinForms user control that shows catalog, object-library or drawing objects as a folder tree
 * and reports the selected node's path and reference count. Changing TreeType, LibType, LibSubType
 * or Filter rebuilds the tree through CreateTree, but a rebuild only happens once the handle
 * exists and the Load handler has created the three data sources. CreateTree records which folders
 * were expanded and clears the tree. It then gives the chosen data source a callback that places
 * each item it receives under the folder named by its backslash path, prunes empty folders and
 * reopens the recorded paths. Nodes are found by Name, which path lookup, expansion state and
 * object references all use, while Text is what is shown and sorted.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Cpl_Net;
using SolriNia.Logic;

namespace SolriNia.Controls
{
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComVisible(true)]
	[DefaultProperty("LibraryType")]
	[Docking(DockingBehavior.Ask)]
	public partial class AthObjectsTreeControl : UserControl
	{
		#region --- Event - Delegates

		public event AthNodeClickEventHandler NodeClick;

		#endregion Event - Delegates

		/// <summary>
		/// Defaults to the drawing tree, so a control that never sets TreeType shows drawing
		/// objects.
		/// </summary>
		private AthTreeTypeEnum _treeType = AthTreeTypeEnum.Drawing;

		private string _libType = string.Empty;
		private string _libSubType = string.Empty;

		bool _filter = false;

		[Category("ATHENA")]
		public bool ShowReferenceCount
		{
			// There is no backing field: the label's own Visible flag is the stored state, and
			// ShowSelectedNodePath works the same way.
			get { return objReferencedByCount.Visible; }
			set
			{
				objReferencedByCount.Visible = value;
			}
		}

		[Category("ATHENA")]
		public bool ShowSelectedNodePath
		{
			get { return libObjectPath.Visible; }
			set
			{
				libObjectPath.Visible = value;
			}
		}

		#region --- Public Properties

		[Category("ATHENA")]
		public bool Filter
		{
			get { return _filter; }
			set
			{
				// Returning early on an unchanged value avoids rewriting the configuration and
				// rebuilding the tree.
				if (_filter == value) 
					return;
				_filter = value;
				object objData = null;
				// The stored value is null when the filter is turned off, 1 when LibType equals
				// LibSubType, and otherwise the LibSubType text. For example, LibType "HALF" with
				// LibSubType "X" stores "X".
				if (!_filter) // remove filter
					objData = null;
				else if (LibType == LibSubType) // set value=1
					objData = 1;
				else if (_filter) // set value = LibSubType
					objData = LibSubType;

				// The drawing tree reads this same entry back as its type filter during
				// CreateTree, so it is written before the rebuild below.
				Main.cfgSet(new object[] { "*OBJ_LIB*", LibType, "FILTER" }, objData);

				CreateTree();
			}
		}

		[Category("ATHENA")]
		public AthTreeTypeEnum TreeType
		{
			get { return _treeType; }
			set
			{
				// Each of these setters rebuilds only on an actual change, and CreateTree itself
				// does nothing until Load has run.
				if (_treeType == value) return;
				_treeType = value;

				CreateTree();
			}
		}


		[Category("ATHENA")]
		public string LibType
		{
			get { return _libType; }
			set
			{
				if (_libType == value) return;
				_libType = value;
				CreateTree();
			}
		}

		[Category("ATHENA")]
		public string LibSubType
		{
			get { return _libSubType; }
			set
			{
				if (_libSubType == value) return;
				_libSubType = value;
				CreateTree();
			}
		}


      /// <summary>
      /// Set by AfterSelect and SelectNodeByEname, and null until a node is selected.
      /// </summary>
      AthTreeObject _selectedNode = null;
		public AthTreeObject SelectedNode
		{
			get { return _selectedNode; }
		}

		/// <summary>
		/// Selects the tree node which belongs to the given entity
		/// </summary>
		/// <param name="nodeObject"></param>
		/// <returns></returns>
		public AthTreeObject SelectNodeByEname(Ename nodeObject)
		{
			if (nodeObject == null || treeView == null)
				return null;

			AthTreeObject foundNode = FindByEname(nodeObject, treeView.Nodes);
			if (foundNode != null)
				treeView.SelectedNode = foundNode;
			// Assigned even when nothing matched, so a failed lookup clears SelectedNode while the
			// tree's own selection stays as it was.
			_selectedNode = foundNode;
			return foundNode;
		}

		#endregion --- Public Properties

		#region --- Members - Atheana Objects

		/// <summary>
		/// These data sources are created in Load, and while any is null CreateTree does nothing.
		/// </summary>
		AthLibraryObjects _objLibrary = null;
		AthCatalogObjects _objCatalog = null;
		AthDrawingObjects _objDrawing = null;

		#endregion

		#region --- Constructor

		public AthObjectsTreeControl()
		{
			InitializeComponent();
		}

		private void AthObjectsTreeControl_Load(object sender, EventArgs e)
		{
			// In the designer, or when the control is disabled, no data sources are created, so
			// later CreateTree calls do nothing.
			if (DesignMode || !Enabled) return;

			_objLibrary = new AthLibraryObjects();
			_objCatalog = new AthCatalogObjects();
			_objDrawing = new AthDrawingObjects();

			// Matches the backslash that node paths, GetParentNodeCollection and GetParentNodePath
			// split on.
			treeView.PathSeparator = "\\";

			treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			treeView.HideSelection = false;

			// With Sorted set, NodeSorter places each node as it is added.
			treeView.Sorted = true;
			treeView.TreeViewNodeSorter = new NodeSorter();


			// This is the first real build; property changes made before this point were only
			// stored.
			CreateTree();
		}

		#endregion Konstruktor

		#region --- Custom Members

		/// <summary>
		/// Searches the parent node path for a TreeNodeCollection which contains all treeNodes with inside the parent path
		/// </summary>
		/// <param name="treeView"></param>
		/// <param name="parentPath"></param>
		/// <returns></returns>
		public static TreeNodeCollection GetParentNodeCollection(TreeView treeView, string parentPath)
		{
			if (treeView == null || string.IsNullOrEmpty(parentPath))
				return null;


			TreeNode currentNode = null;
			foreach (string folderName in parentPath.Split('\\'))
			{
				TreeNodeCollection getNodes = null;
				if (currentNode == null)
					getNodes = treeView.Nodes;
				else
					getNodes = currentNode.Nodes;

				// find Index of folderName
				int index = -1;
				// Segments are matched against node keys (Name), not display text. For example,
				// "All\Folder1" finds "All" among the root nodes and then "Folder1" among its
				// children, and returns that node's children; if either segment is missing the
				// result is null.
				if ((index = getNodes.IndexOfKey(folderName)) < 0)
				{   // if -1, parent path doesn't exist!
					return null;
				}

				currentNode = getNodes[index];
			}

			if (currentNode != null)
				return currentNode.Nodes;

			return null;
		}

		#region --- Methods

		/// <summary>
		/// Returns the path of a parent folder
		/// </summary>
		/// <param name="childNodePath">E.g.: "All\Folder1\Folder1\Object1"</param>
		/// <returns>E.g.: "All\Folder1\Folder1"</returns>
		public static string GetParentNodePath(string childNodePath)
		{
			if (string.IsNullOrEmpty(childNodePath))
				return childNodePath;

			string[] path_parts = childNodePath.Split('\\');
			if (path_parts.Length > 0)
			{
				List<string> nodes = new List<string>(path_parts);
				// Split always yields at least one element, so a single-segment path such as
				// "Object1" becomes an empty string, which callers treat as the root.
				nodes.RemoveAt(nodes.Count - 1); // remove last property
				path_parts = nodes.ToArray();
			}
			else
				return string.Empty;

			return string.Join("\\", path_parts);
		}
		#endregion

		public string GetLibraryFileName()
		{
			if (_objLibrary == null)
				return string.Empty;

			// The library's file name depends on its current filter, so LibType is applied before
			// the name is read.
			_objLibrary.CurrentFilter = LibType;
			return _objLibrary.FileName;
		}

		#endregion

		#region --- Methods - TreeView Events

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A node that is not an AthTreeObject gives null, which shows ":" in the path label
			// and still raises NodeClick.
			_selectedNode = e.Node as AthTreeObject;
			if (_selectedNode != null)
			{
				string[] dirs = GetFolderPath(_selectedNode);
				libObjectPath.Text = Main.libFolderPath(dirs);

				if (_selectedNode.ReferencedBy.Count > 0)
				{
					// For three referencing entries the label reads "3 " followed by the localized
					// message text.
					objReferencedByCount.Text = _selectedNode.ReferencedBy.Count.ToString() + " " + Main.getMsg("CPL_LIB_023", "Referenz(en)");
				}
				else
					objReferencedByCount.Text = string.Empty;
			}
			else
				libObjectPath.Text = ":";

			if (NodeClick != null)
				NodeClick();
		}

		public void CreateTree()
		{
			// Before the handle exists or Load has created the data sources this returns silently,
			// and Load performs the first build.
			if (!IsHandleCreated || !Enabled || _objLibrary == null || _objCatalog == null || _objDrawing == null)
				return;

			_objLibrary.CurrentFilter = LibType;
			_objDrawing.CurrentFilter = LibType;

			libObjectPath.Text = string.Empty;
			objReferencedByCount.Text = string.Empty;

			// Expanded folder paths are captured before clearing, so the rebuilt tree can reopen
			// the same folders by path.
			List<string> treeStatus = GetExpandedTreeStatus(treeView.Nodes);
			treeView.Nodes.Clear();

			switch (TreeType)
			{
				case AthTreeTypeEnum.Catalog:
					// The parent is looked up from the item's path minus its last segment. If that
					// folder is not in the tree yet, the item lands at the root, so parents must
					// be delivered before their children.
					_objCatalog.SetDataIterationMethod(LibType, delegate(string nodeText, string nodeLabel, string nodeType, string nodePath, object customData)
					{
						TreeNodeCollection parentNodes = GetParentNodeCollection(treeView, GetParentNodePath(nodePath));
						if (parentNodes == null) parentNodes = treeView.Nodes;

						AthCatalogTreeObject objTreeCatalog = new AthCatalogTreeObject(nodeText, nodeLabel, nodeType);
						parentNodes.Add(objTreeCatalog);

						// Image indexes follow the image list: 0 for a folder, 1 for an object and
						// 2 for an object that appears in the reference list.
						if (nodeType.ToUpper() == "FOLDER")
							objTreeCatalog.ImageIndex = 0;
						else
						{
							string objectReference = GetObjectReference(objTreeCatalog);
							if (_objCatalog.IsInRefObjectsList(objectReference))
							{
								string[] referencedBy = new string[] { };
								// The referencing list for a catalog object comes from the
								// configuration, keyed by the object's reference string.
								Main.cfgGet(new object[] { "*ATE_XREF*", objectReference }, ref referencedBy);
								objTreeCatalog.ReferencedBy.AddRange(referencedBy);
								objTreeCatalog.ImageIndex = 2;
							}
							else
								objTreeCatalog.ImageIndex = 1;
						}

						objTreeCatalog.SelectedImageIndex = objTreeCatalog.ImageIndex;

					});
					break;

				case AthTreeTypeEnum.ObjectLibrary:

					_objLibrary.SetDataIterationMethod(LibType, delegate(string nodeText, string nodeLabel, string nodeType, string nodePath, object customData)
					{
						TreeNodeCollection parentNodes = GetParentNodeCollection(treeView, GetParentNodePath(nodePath));
						if (parentNodes == null) parentNodes = treeView.Nodes;

						AthLibTreeObject objTreeLibrary = new AthLibTreeObject(nodeText, nodeLabel, nodeType);
						// Nodes are added before the type check, so items whose type does not
						// match the current filter still appear but keep the default image.
						parentNodes.Add(objTreeLibrary);

						if (!string.IsNullOrEmpty(nodeType) && nodeType.ToUpper() == "FOLDER")
						{
							objTreeLibrary.ImageIndex = 0;
						}
						else if (!string.IsNullOrEmpty(nodeType) && (string.IsNullOrEmpty(_objLibrary.CurrentFilter) || nodeType.ToUpper() == _objLibrary.CurrentFilter))
						{
							string objectReference = GetObjectReference(objTreeLibrary);
							if (_objLibrary.IsInRefObjectsList(objectReference))
							{
								// Unlike the catalog branch, the referencing list here comes from
								// the library object itself.
								objTreeLibrary.ReferencedBy.AddRange(_objLibrary.GetReferencedBy(objectReference));
								objTreeLibrary.ImageIndex = 2;
							}
							else
								objTreeLibrary.ImageIndex = 1;
						}

						objTreeLibrary.SelectedImageIndex = objTreeLibrary.ImageIndex;

					});

					break;

				case AthTreeTypeEnum.Drawing:
					/* Check objektes for its filter type */
					string filterObjType = string.Empty;
					// Read once per rebuild; this is the value the Filter setter stored, and it is
					// used below only for "HALF" libraries.
					Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "FILTER" }, ref filterObjType);

					_objDrawing.SetDataIterationMethod(LibType, delegate(string nodeText, string nodeLabel, string nodeType, string nodePath, object customData)
					{
						TreeNodeCollection parentNodes = GetParentNodeCollection(treeView, GetParentNodePath(nodePath));
						if (parentNodes == null) parentNodes = treeView.Nodes;

						// This node is added only at the end of the callback, so each return
						// inside it leaves the item out of the tree.
						AthDrwLibTreeObject objDrwLibTreeObject = new AthDrwLibTreeObject(nodeText, nodeLabel, nodeType, customData as Ename);

						// This folder test compares exact case, while the other two branches
						// upper-case the type first.
						if (nodeType == "FOLDER")
							objDrwLibTreeObject.ImageIndex = 0;
						else if (!string.IsNullOrEmpty(nodeType) && (string.IsNullOrEmpty(_objDrawing.CurrentFilter) || nodeType.ToUpper() == _objDrawing.CurrentFilter))
						{
							/* Check if title is in reference objects list*/
							bool xrefSymbol = _objDrawing.IsInXRefObjectsList(LibType, customData as Ename);

							// Check for filter
							switch (LibType)
							{
								// "HALF" items are kept when no filter value is stored or when the
								// GEN/TYPE value in their data file matches it, ignoring case. The
								// cross-reference Filter flag is not consulted for this library
								// type.
								case "HALF":
									/* Check objektes for its filter type */
									{
										DtaFilePointer fp = DtaFilePointer.open(DtaType.DBASE, DtaFilePointer.kRead, customData as Ename);
										// An item whose data file cannot be opened, or which has
										// no type value, is kept and shown normally.
										if (fp == null)
											break;

										string get_Typ = string.Empty;
										bool hasTyp = fp.get(NetBase.CFG.Path(new object[] { "GEN", "TYPE" }), ref get_Typ);
										DtaFilePointer.close(ref fp);
										if (hasTyp)
										{
											if (string.IsNullOrEmpty(filterObjType) || get_Typ.ToUpper() == filterObjType.ToUpper())
											{ }
											else
												return;
										}

									}
									break;

								default: /*ignore this type of objects*/

									/* if filter is on and xref obj than return - NO OUTPUT allowed */
									if (Filter && xrefSymbol) return;

									break;
							}

							/* Out ...*/
							if (xrefSymbol)
								objDrwLibTreeObject.ImageIndex = 2;
							else
								objDrwLibTreeObject.ImageIndex = 3;
						}
						// Items found in the cross-reference list show image 2 and other drawing
						// objects show image 3; the selected image mirrors the normal one.
						objDrwLibTreeObject.SelectedImageIndex = objDrwLibTreeObject.ImageIndex;

						parentNodes.Add(objDrwLibTreeObject);

					});
					break;
			}

			// Pruning runs after every item is placed, so folders left empty by the filters above
			// disappear before the saved expansion state is reapplied.
			RemoveEmptyFolders(treeView.Nodes);
			SetExpandedTreeStatus(treeView.Nodes, treeStatus);
		}

		public void Clear()
		{
			treeView.Nodes.Clear();
			libObjectPath.Text = string.Empty;
			objReferencedByCount.Text = string.Empty;
		}

		/// <summary>
		/// Counts only root-level nodes, not their descendants.
		/// </summary>
		public int CountNodes()
		{
			return treeView.Nodes.Count;
		}

		public AthTreeObject GetFirstNode()
		{
			return treeView.Nodes.Count > 0 ? (AthTreeObject)treeView.Nodes[0] : null;
		}

		public void treeViewEditable(bool b)
		{
			treeView.LabelEdit = b;
		}

		#endregion

		#region --- Methods - Treenode Features

		/// <summary>
		/// Gets all expanded tree nodes into a string list
		/// </summary>
		/// <returns>AtheneObjectTreeNode - List</returns>
		private List<string> GetExpandedTreeStatus(TreeNodeCollection rootNodeCollection)
		{
			// Recurses into every node that has children, collapsed or not, so expanded folders
			// inside collapsed parents are remembered too.
			List<string> expandedList = new List<string>();
			if (rootNodeCollection == null || rootNodeCollection.Count < 0)
				return expandedList;

			for (int i = (rootNodeCollection.Count - 1); i >= 0; i--)
			{
				AthTreeObject objCatTreeObject = rootNodeCollection[i] as AthTreeObject;
				if (objCatTreeObject != null)
				{
					if (objCatTreeObject.IsExpanded)
					{
						string[] dirs = GetFolderPath(objCatTreeObject);
						expandedList.Add(Main.libFolderPath(dirs));
					}

					if (objCatTreeObject.Nodes.Count > 0)
					{
						List<string> expanded = GetExpandedTreeStatus(objCatTreeObject.Nodes);
						expandedList.AddRange(expanded);
					}
				}
			}
			return expandedList;
		}


		/// <summary>
		/// Sets expended status of TreeView nodes
		/// </summary>
		/// <param name="rootNodeCollection"></param>
		/// <param name="treeStatus"></param>
		/// <returns></returns>
		private bool SetExpandedTreeStatus(TreeNodeCollection rootNodeCollection, List<string> treeStatus)
		{
			// With nothing recorded, the tree is left as built.
			if (treeStatus == null || treeStatus.Count <= 0)
				return false;

			if (rootNodeCollection == null || rootNodeCollection.Count < 0)
				return false;

			for (int i = (rootNodeCollection.Count - 1); i >= 0; i--)
			{
				AthTreeObject CatNode = rootNodeCollection[i] as AthTreeObject;
				if (CatNode != null)
				{
					string[] dirs = GetFolderPath(CatNode);
					string path = Main.libFolderPath(dirs);
					// A node whose path was recorded is expanded; any other node is collapsed
					// together with its descendants. Children are visited afterwards, so their own
					// recorded state overrides that recursive collapse.
					if (treeStatus.Contains(path))
						CatNode.Expand();
					else
						CatNode.Collapse(true); // collapse all

					if (CatNode.Nodes.Count > 0)
					{
						SetExpandedTreeStatus(CatNode.Nodes, treeStatus);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Removes a treeObject, if object is empty (empty folder)
		/// </summary>
		/// <param name="rootNodeToClean"></param>
		private void RemoveEmptyFolders(TreeNodeCollection rootNodeToClean)
		{
			if (rootNodeToClean == null || rootNodeToClean.Count < 0)
				return;

			// Walking backwards keeps the indexes of unvisited nodes valid while nodes are
			// removed. Children are cleaned first, so a folder that holds only empty folders is
			// removed too; only Type exactly "FOLDER" counts as a folder.
			for (int i = (rootNodeToClean.Count - 1); i >= 0; i--)
			{
				AthTreeObject currNode = rootNodeToClean[i] as AthTreeObject;
				if (currNode != null && currNode.Type == "FOLDER")
				{
					RemoveEmptyFolders(currNode.Nodes);

					if (currNode.Nodes.Count <= 0)
						rootNodeToClean.Remove(currNode); // remove empty node
				}
			}
		}

		/// <summary>
		/// Gets the folder path of current node
		/// </summary>
		/// <param name="treeObj"></param>
		/// <returns></returns>
		public string[] GetFolderPath(AthTreeObject treeObj)
		{
			// Returns node keys from the root down; for example, "Obj" inside "Folder1" inside
			// "All" gives {"All", "Folder1", "Obj"}.
			return
					(treeObj == null || treeObj.Parent == null) ?
					new[] { treeObj.Name } :
					new List<string>(GetFolderPath(treeObj.Parent as AthTreeObject))
					{
						 treeObj.Name
					}.ToArray();
		}

		#region --- Methods - Helper to find Objects

		#region --- Helper - TreeView Object Filters

		/// <summary>
		/// A depth-first search that returns the first drawing node whose entity equals the given
		/// one; nodes of other classes are skipped together with their children.
		/// </summary>
		public static AthTreeObject FindByEname(Ename enameObj, TreeNodeCollection nodes)
		{
			if (enameObj == null || nodes == null || nodes.Count == 0) return null;

			foreach (TreeNode treeNode in nodes)
			{
				AthDrwLibTreeObject objTreeNode = treeNode as AthDrwLibTreeObject;
				if (objTreeNode == null)
					continue;
				/* Find object in TreeView*/
				if (enameObj.Equals(objTreeNode.GetEname()))
					return objTreeNode;
				/* Find in sub nodes */
				AthTreeObject findObjTreeNode = FindByEname(enameObj, objTreeNode.Nodes);
				if (findObjTreeNode != null)
					return findObjTreeNode;
			}
			return null;
		}
		#endregion --- Helper - TreeView Object Filters

		#region --- Helper - SelectedTreeNode Getter

		/// <summary>
		/// Gets the reference string
		/// </summary>
		/// <param name="treeNode"></param>
		/// <returns></returns>
		public string GetObjectReference(AthTreeObject treeNode)
		{
			if (treeNode == null) return null;

			// An empty LibType falls back to the node's own type.
			string libType = LibType;
			if (string.IsNullOrEmpty(LibType))
				libType = treeNode.Type;

			string[] objectPath = GetFolderPath(treeNode);

			// Exact type checks give catalog nodes a catalog reference and library nodes a library
			// reference; drawing nodes get an empty string.
			if (treeNode.GetType() == typeof(AthCatalogTreeObject))
				return Main.ateRef(libType, objectPath);

			if (treeNode.GetType() == typeof(AthLibTreeObject))
				return Main.libRef(libType, objectPath);

			return string.Empty;
		}

		/// <summary>
		/// Opens the object to edit name
		/// </summary>
		internal void BeginEdit()
		{
			// Needs a selected node, because SelectedNode stays null until a selection has
			// happened.
			if (!SelectedNode.IsEditing)
			{
				SelectedNode.BeginEdit();
			}

		}

		/// <summary>
		/// After a rename the node shows the new name followed by _tempNodeTxt2; after an empty
		/// edit it shows _tempNodeTxt1 followed by _tempNodeTxt2. This class never sets either
		/// field.
		/// </summary>
		public string _tempNodeTxt1 = string.Empty;
		public string _tempNodeTxt2 = string.Empty;
		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label != null && e.Label.Length > 0)
			{
				AthObjectHandler handler = new AthObjectHandler(LibType);
				string newName = e.Label;
				// Rename receives the old text and may change newName through ref; the final name
				// becomes both the selected node's key and the start of its text.
				handler.Rename(e.Node, e.Node.Text, ref newName);
				SelectedNode.Name = newName;
				e.Node.Text = newName + _tempNodeTxt2;
				// Cancelling stops the TreeView from replacing Text with the raw typed label, so
				// the text set just above is kept.
				e.CancelEdit = true; // cancel this edit action!
			}
			else
			{
				// no alteration, no change!
				e.Node.Text = _tempNodeTxt1 + _tempNodeTxt2;
			}

			// Editing is switched off after each edit, so treeViewEditable(true) must be called
			// again before the next one. Re-sorting places the renamed node by its new text.
			treeView.LabelEdit = false;
			treeView.Sort();
			treeView.SelectedNode = e.Node;
		}
		#endregion --- Helper - SelectedTreeNode Getter


		#endregion

		#endregion

		#region --- Class - TreeView Sorting 

		/// <summary>
		/// This class is an implementation of the 'IComparer' interface.
		/// </summary>
		public class NodeSorter : IComparer
		{
			/// <summary>
			/// Compares two nodes and return value as:
			///    Less than zero -Node1 is less then Node2
			///    Zero - Node1 is equal to Node2.
			///    Greater than zero - Node1 is greater then Node2.
			/// </summary>
			/// <param name="thisObj">Node to be compared</param>
			/// <param name="otherObj">Node to be compared</param>
			/// <returns>Integer</returns>
			public int Compare(object thisObj, object otherObj)
			{
				// Get AthTreeObject
				AthTreeObject thisNode = thisObj as AthTreeObject;
				// Both arguments are taken as AthTreeObject nodes. Folders tie with each other and
				// come before everything else, and the remaining nodes are ordered by a
				// culture-sensitive comparison of display text, not key.
				AthTreeObject otherNode = otherObj as AthTreeObject;

				// Sort by types first
				// If both are directories, they are equal
				if (thisNode.Type == "FOLDER" && otherNode.Type == "FOLDER")
					return 0;
				// Directories are always "first"
				if (thisNode.Type == "FOLDER")
					return -1;
				if (otherNode.Type == "FOLDER")
					return 1;
				// Sort by names
				return thisNode.Text.CompareTo(otherNode.Text);
			}
		}

		#endregion --- Class - TreeView Sorting 
	}
}
