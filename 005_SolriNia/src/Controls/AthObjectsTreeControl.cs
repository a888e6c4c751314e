/*
 * Shows a WinForms tree of catalog, object-library or drawing objects, rebuilt by CreateTree once
 * on Load and again whenever the tree type, library type, sub-type or filter changes. The three
 * providers are created in Load, and CreateTree does nothing until they exist and the handle is
 * created, so property changes made earlier only take effect at Load. Each rebuild records the
 * expanded paths, clears the nodes, lets the chosen provider feed node data through a callback,
 * prunes empty folders and re-expands the recorded paths. Selecting a node updates two labels and
 * raises NodeClick, and label editing renames through AthObjectHandler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SolriNia.Logic;
using Cpl_Net;
using NetBase;
using System.Windows;

namespace SolriNia.Controls
{
    /// <summary>
    /// Marked COM-visible with an auto-dispatch class interface, so the control can be hosted
    /// through COM as well as in WinForms.
    /// </summary>
    [DefaultProperty("LibraryType")]
    [Docking(DockingBehavior.Ask)]
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class AthObjectsTreeControl : UserControl
    {
        /// <summary>
        /// Raised after every selection change with no arguments; handlers read SelectedNode to see
        /// what was picked.
        /// </summary>
        public event AthNodeClickEventHandler NodeClick;

        /// <summary>
        /// Drawing is the default, so a control whose TreeType is never set builds the drawing
        /// tree.
        /// </summary>
        private AthTreeTypeEnum _treeType = AthTreeTypeEnum.Drawing;
        private String _libType = string.Empty;
        private String _libSubType = string.Empty;
        private bool _filter = false;
        /// <summary>
        /// The three providers stay null until Load; CreateTree checks _objLibrary to tell whether
        /// Load has run.
        /// </summary>
        private AthLibraryObjects _objLibrary = null;
        private AthCatalogObjects _objCatalog = null;
        private AthDrawingObjects _objDrawing = null;
        /// <summary>
        /// Set by AfterSelect and SelectNodeByEname; it is null when nothing, or a node that is not
        /// an AthTreeObject, is selected.
        /// </summary>
        private AthTreeObject _selectedNode;

        private System.ComponentModel.IContainer components = null;
        private TreeView treeView;
        private Label libObjectPath;
        private ImageList treeImageList;
        private Label objReferencedByCount;

        [Category("ATHENA")]
        public bool ShowReferenceCount
        {
            get { return objReferencedByCount.Visible; }
            set { objReferencedByCount.Visible = value; }
        }

        [Category("ATHENA")]
        public bool ShowSelectedNodePath
        {
            get { return libObjectPath.Visible; }
            set { libObjectPath.Visible = value; }
        }

        [Category("ATHENA")]
        public bool Filter
        {
            get { return _filter; }
            set
            {
                // Assigning the current value returns early, so there is no config write and no
                // rebuild.
                if (_filter == value) return;
                _filter = value;

                // The stored filter is null when filtering is off, the number 1 when LibType
                // equals LibSubType, and LibSubType otherwise; e.g. LibType "A" with LibSubType
                // "B" stores "B".
                Object filter = null;
                if (!_filter) filter = null;
                else if (LibType == LibSubType) filter = 1;
                else if (_filter) filter = LibSubType;

                // This is the key the Drawing branch of CreateTree reads back as its type filter,
                // so the write has to come before the rebuild.
                Main.cfgSet(new object[] { "*OBJ_LIB*", LibType, "FILTER" }, filter);

                CreateTree();
            }
        }

        [Category("ATHENA")]
        public AthTreeTypeEnum TreeType
        {
            get { return _treeType; }
            set
            {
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
                // LibType also becomes CurrentFilter of the library and drawing providers and the
                // reference type in GetObjectReference.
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

        public AthTreeObject SelectedNode
        {
            get { return _selectedNode; }
        }

        public AthObjectsTreeControl()
        {
            InitializeComponent();
        }

        private void AthObjectsTreeControl_Load(object sender, EventArgs e)
        {
            // Nothing is built in the designer or while disabled; the providers then stay null and
            // CreateTree keeps returning early.
            if (this.DesignMode || !this.Enabled) return;

            _objLibrary = new AthLibraryObjects();
            _objCatalog = new AthCatalogObjects();
            _objDrawing = new AthDrawingObjects();

            // Set to a backslash, the same separator the path helpers split on.
            treeView.PathSeparator = @"\";
            treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
            treeView.HideSelection = false;
            treeView.Sorted = true;
            // Sorting goes through NodeSorter, which places folders before other nodes.
            treeView.TreeViewNodeSorter = new NodeSorter();

            CreateTree();
        }

        public AthTreeObject SelectNodeByEname(Ename nodeObject)
        {
            if (nodeObject == null || treeView == null)
            {
                return null;
            }

            // Only AthDrwLibTreeObject nodes carry an Ename, so this finds nodes of the Drawing
            // tree only.
            AthTreeObject retNode = FindByEname(nodeObject, treeView.Nodes);
            if (retNode != null)
            {
                // Setting SelectedNode raises AfterSelect, which updates the labels and fires
                // NodeClick. When no node matches, the tree keeps its selection but SelectedNode
                // becomes null.
                treeView.SelectedNode = retNode;
            }

            this._selectedNode = retNode;
            return retNode;
        }

        /// <summary>
        /// Drops the last backslash-separated part: "A\B\C" gives "A\B", and "A" gives an empty
        /// string, which GetParentNodeCollection turns into null so that the node goes to the root.
        /// </summary>
        public static string GetParentNodePath(string childNodePath)
        {
            if (String.IsNullOrEmpty(childNodePath)) return childNodePath;

            string[] retVal = childNodePath.Split('\\');
            if (retVal.Length > 0)
            {
                List<string> test1 = new List<string>(retVal);
                test1.RemoveAt(test1.Count - 1);
                retVal = test1.ToArray();
            }
            else
            {
                return string.Empty;
            }
            return String.Join(@"\", retVal);
        }

        /// <summary>
        /// Walks the path one part at a time, matching each part against node keys (Name), starting
        /// at the root; "A\B" returns the children of node B under root node A. It returns null for
        /// an empty path or when any part is missing, so the callbacks in CreateTree need parents
        /// delivered before their children or the child lands at the root.
        /// </summary>
        public static TreeNodeCollection GetParentNodeCollection(TreeView treeView, String parentPath)
        {
            if (treeView == null || string.IsNullOrEmpty(parentPath)) return null;

            TreeNode parentNode = null;
            string[] retVal = parentPath.Split('\\');
            foreach (string pathPart in retVal)
            {
                TreeNodeCollection newParentNodeColl = null;

                if (parentNode == null)
                {
                    newParentNodeColl = treeView.Nodes;
                }
                else
                {
                    newParentNodeColl = parentNode.Nodes;
                }

                int indexInColl = -1;
                if ((indexInColl = newParentNodeColl.IndexOfKey(pathPart)) < 0)
                {
                    return null;
                }
                parentNode = newParentNodeColl[indexInColl];
            }

            if (parentNode != null)
            {
                return parentNode.Nodes;
            }

            return null;
        }

        public string GetLibraryFileName()
        {
            if (_objLibrary == null)
            {
                return string.Empty;
            }

            // The filter is set before FileName is read, so the reported name belongs to the
            // current LibType.
            _objLibrary.CurrentFilter = LibType;
            return _objLibrary.FileName;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The cast yields null for nodes that are not AthTreeObject; the path label then shows
            // ":" and the reference label keeps its previous text.
            _selectedNode = e.Node as AthTreeObject;
            if (_selectedNode != null)
            {
                string[] path = GetFolderPath(_selectedNode);
                libObjectPath.Text = Main.libFolderPath(path);

                if (_selectedNode.ReferencedBy.Count > 0)
                {
                    // E.g. three referrers give "3 " followed by the text Main.getMsg returns for
                    // CPL_LIB_023.
                    objReferencedByCount.Text = _selectedNode.ReferencedBy.Count.ToString() + " " + Main.getMsg("CPL_LIB_023", "Referenz(en)");
                }
                else
                {
                    objReferencedByCount.Text = String.Empty;
                }
            }
            else
            {
                libObjectPath.Text = ":";
            }

            // Raised for every selection, including nodes that are not AthTreeObject.
            if (NodeClick != null)
            {
                NodeClick();
            }
        }
        

        public void CreateTree()
        {
            // Returns early until the handle exists, the control is enabled and Load has created
            // the providers.
            if (!IsHandleCreated || !Enabled || _objLibrary == null) return;

            // Both providers filter on LibType; the catalog receives it through
            // SetDataIterationMethod instead.
            _objLibrary.CurrentFilter = LibType;
            _objDrawing.CurrentFilter = LibType;

            libObjectPath.Text = String.Empty;
            objReferencedByCount.Text = String.Empty;

            // Expanded paths are captured before Clear because the rebuilt nodes are new objects
            // and can only be matched by path.
            List<string> treeStatus = GetExpandedTreeStatus(treeView.Nodes);
            treeView.Nodes.Clear();

            switch (TreeType)
            {
                case AthTreeTypeEnum.Catalog:
                    // The delegate receives a node's name (used as its key), label, type,
                    // backslash path and custom data, and places the node under the collection of
                    // its parent path, or at the root when that is not found.
                    _objCatalog.SetDataIterationMethod(LibType, delegate(String nodeText, String nodeLabel, String nodeType, String nodePath, object customData)
                    {
                        TreeNodeCollection parentNodeColl = GetParentNodeCollection(this.treeView, GetParentNodePath(nodePath));
                        if (parentNodeColl == null)
                        {
                            parentNodeColl = treeView.Nodes;
                        }

                        AthCatalogTreeObject newNodeObject = new AthCatalogTreeObject(nodeText, nodeLabel, nodeType);
                        parentNodeColl.Add(newNodeObject);
                        // Folder detection here ignores case; folders get image 0. Other nodes get
                        // image 2 when their reference is in the catalog's reference list, with
                        // referrers read from config under *ATE_XREF*, and image 1 otherwise.
                        if (nodeType.ToUpper() == "FOLDER")
                        {
                            newNodeObject.ImageIndex = 0;
                        }
                        else
                        {
                            string refObj = GetObjectReference(newNodeObject);
                            if (_objCatalog.IsInRefObjectsList(refObj))
                            {
                                string[] refFromObjs = { };
                                Main.cfgGet(new object[] { "*ATE_XREF*", refObj }, ref refFromObjs);
                                newNodeObject.ReferencedBy.AddRange(refFromObjs);

                                newNodeObject.ImageIndex = 2;
                            }
                            else
                            {
                                newNodeObject.ImageIndex = 1;
                            }
                        }
                        // The selected image follows the normal image, so the icon does not change
                        // on selection.
                        newNodeObject.SelectedImageIndex = newNodeObject.ImageIndex;
                    }
                    );
                    break;
                case AthTreeTypeEnum.ObjectLibrary:
                    _objLibrary.SetDataIterationMethod(LibType, delegate(String nodeText, String nodeLabel, String nodeType, String nodePath, object customData)
                    {
                        TreeNodeCollection parentNodeColl = GetParentNodeCollection(this.treeView, GetParentNodePath(nodePath));
                        if (parentNodeColl == null)
                        {
                            parentNodeColl = treeView.Nodes;
                        }
                        AthLibTreeObject newNodeObject = new AthLibTreeObject(nodeText, nodeLabel, nodeType);
                        parentNodeColl.Add(newNodeObject);
                        // Nodes with an empty type, or a type that differs from a non-empty
                        // CurrentFilter, keep the default image and get no referrers.
                        if (!string.IsNullOrEmpty(nodeType) && nodeType.ToUpper() == "FOLDER")
                        {
                            newNodeObject.ImageIndex = 0;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(nodeType))
                            {
                                // The type is upper-cased before comparing, so it matches only an
                                // upper-case filter; type "half" matches filter "HALF" but not
                                // "Half".
                                if (string.IsNullOrEmpty(_objLibrary.CurrentFilter) ||
                                    nodeType.ToUpper() == _objLibrary.CurrentFilter)
                                {
                                    string refObj = GetObjectReference(newNodeObject);
                                    if (_objLibrary.IsInRefObjectsList(refObj))
                                    {
                                        newNodeObject.ReferencedBy.AddRange(_objLibrary.GetReferencedBy(refObj));
                                        newNodeObject.ImageIndex = 2;
                                    }
                                    else
                                    {
                                        newNodeObject.ImageIndex = 1;
                                    }
                                }
                            }
                        }
                        newNodeObject.SelectedImageIndex = newNodeObject.ImageIndex;
                    }
                    );
                    break;
                case AthTreeTypeEnum.Drawing:
                    string filterObjType = "";
                    // Read once per rebuild from the key the Filter setter writes, and used only
                    // for the HALF library type below.
                    Main.cfgGet(new object[] { "*OBJ_LIB*", LibType, "FILTER" }, ref filterObjType);

                    _objDrawing.SetDataIterationMethod(LibType, delegate(String nodeText, String nodeLabel, String nodeType, String nodePath, object customData)
                    {
                        TreeNodeCollection parentNodeColl = GetParentNodeCollection(this.treeView, GetParentNodePath(nodePath));
                        if (parentNodeColl == null)
                        {
                            parentNodeColl = treeView.Nodes;
                        }
                        // The custom data is the object's Ename, kept on the node for FindByEname
                        // and used in the xref checks.
                        AthDrwLibTreeObject newNodeObject = new AthDrwLibTreeObject(nodeText, nodeLabel, nodeType, customData as Ename);
                        // Folder detection here is case-sensitive, as it is in RemoveEmptyFolders
                        // and NodeSorter.
                        if ("FOLDER" == nodeType)
                        {
                            newNodeObject.ImageIndex = 0;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(nodeType))
                            {
                                if (string.IsNullOrEmpty(_objDrawing.CurrentFilter) ||
                                    nodeType.ToUpper() == _objDrawing.CurrentFilter)
                                {
                                    bool objInRefObjList = _objDrawing.IsInXRefObjectsList(LibType, customData as Ename);

                                    // filter objects on LEVEL 1 - OBJ_TYPE
                                    switch (LibType)
                                    {
                                        case "HALF":
                                            // For HALF, the object's GEN/TYPE value is read from
                                            // its data file. If it has a type, a filter type is
                                            // set and the two differ ignoring case, the object is
                                            // skipped; type "x" with filter "X" passes.
                                            DtaFilePointer entityDataFile = DtaFilePointer.open(DtaType.kRelData, DtaFilePointer.kRead, customData as Ename);
                                            if (entityDataFile != null)
                                            {
                                                string enttTypeStr = String.Empty;
                                                bool hasTyp = entityDataFile.get(CFG.Path("GEN", "TYPE"), ref enttTypeStr);
                                                // Closed before the decision, so the file is
                                                // released on both paths.
                                                DtaFilePointer.close(ref entityDataFile);
                                                if (hasTyp && !String.IsNullOrEmpty(filterObjType) && enttTypeStr.ToUpper() != filterObjType.ToUpper())
                                                {
                                                    return;
                                                }
                                            }
                                            break;
                                        default:
                                            // For other library types, an active Filter hides
                                            // objects that are already in the xref list.
                                            if (Filter)
                                            {
                                                if (objInRefObjList)
                                                {
                                                    return;
                                                }
                                            }
                                            break;
                                    }

                                    // In this tree image 2 marks objects in the xref list and
                                    // image 3 the others; image 1 is not used.
                                    if (objInRefObjList)
                                    {
                                        newNodeObject.ImageIndex = 2;
                                    }
                                    else
                                    {
                                        newNodeObject.ImageIndex = 3;
                                    }
                                }
                            }
                        }
                        newNodeObject.SelectedImageIndex = newNodeObject.ImageIndex;

                        // The node is added only here, after the checks, so the returns above
                        // leave it out of the tree entirely.
                        parentNodeColl.Add(newNodeObject);
                    }
                    );
                    break;
            }

            // Pruning runs before expansion is restored, so removed folders cannot be re-expanded.
            RemoveEmptyFolders(treeView.Nodes);

            SetExpandedTreeStatus(treeView.Nodes, treeStatus);
        }

        public void Clear()
        {
            // Only the nodes and labels are cleared; the selected node field and the providers are
            // kept, and the next CreateTree rebuilds.
            treeView.Nodes.Clear();
            libObjectPath.Text = String.Empty;
            objReferencedByCount.Text = String.Empty;
        }

        public int CountNodes()
        {
            // Counts root nodes only, not their descendants.
            return treeView.Nodes.Count;
        }

        public AthTreeObject GetFirstNode()
        {
            if (treeView.Nodes.Count <= 0)
            {
                return null;
            }
            return treeView.Nodes[0] as AthTreeObject;
        }

        public void treeViewEditable(bool b)
        {
            treeView.LabelEdit = b;
        }

        /// <summary>
        /// Collects the path string of every expanded node at any depth, recursing into collapsed
        /// nodes too, so a nested node keeps its state even when its parent is collapsed.
        /// </summary>
        private List<String> GetExpandedTreeStatus(TreeNodeCollection rootNodeCollection)
        {
            List<String> retColl = new List<String>();
            if (rootNodeCollection == null || rootNodeCollection.Count < 0) return retColl;

            for (int i = rootNodeCollection.Count - 1; i >= 0; i--)
            {
                AthTreeObject childNode = rootNodeCollection[i] as AthTreeObject;
                if (childNode != null)
                {
                    if (childNode.IsExpanded)
                    {
                        string[] pathOfNodeAsArray = GetFolderPath(childNode);
                        retColl.Add(Main.libFolderPath(pathOfNodeAsArray));
                    }
                    if (childNode.Nodes.Count > 0)
                    {
                        var childResults = GetExpandedTreeStatus(childNode.Nodes);
                        retColl.AddRange(childResults);
                    }
                }
            }
            return retColl;
        }

        /// <summary>
        /// Expands nodes whose path is in the list and collapses the rest; it returns false without
        /// touching the tree when the list is empty.
        /// </summary>
        private bool SetExpandedTreeStatus(TreeNodeCollection rootNodeCollection, List<String> treeStatus)
        {
            if (treeStatus == null || treeStatus.Count <= 0)
            {
                return false;
            }

            if (rootNodeCollection == null || rootNodeCollection.Count < 0)
            {
                return false;
            }

            for (int i = rootNodeCollection.Count - 1; i >= 0; i--)
            {
                AthTreeObject childNode = rootNodeCollection[i] as AthTreeObject;
                if (childNode != null)
                {
                    string[] pathOfNodeAsArray = GetFolderPath(childNode);
                    String pathOfNodeAsString = Main.libFolderPath(pathOfNodeAsArray);
                    if (treeStatus.Contains(pathOfNodeAsString))
                    {
                        childNode.Expand();
                    }
                    else
                    {
                        // Collapse(true) also collapses descendants, but the recursion below
                        // re-expands any that are listed.
                        childNode.Collapse(true);
                    }
                    if (childNode.Nodes.Count > 0)
                    {
                        SetExpandedTreeStatus(childNode.Nodes, treeStatus);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works bottom-up: children are cleaned first, so a folder holding only empty folders is
        /// removed too. Iterating backwards keeps the unvisited indices valid while nodes are
        /// removed.
        /// </summary>
        private void RemoveEmptyFolders(TreeNodeCollection rootNodeToClean)
        {
            if (rootNodeToClean == null)
            {
                return;
            }

            if (rootNodeToClean.Count < 0)
            {
                return;
            }

            for (int i = rootNodeToClean.Count - 1; i >= 0; i--)
            {
                AthTreeObject childNode = rootNodeToClean[i] as AthTreeObject;
                if (childNode != null)
                {
                    if (childNode.Type == "FOLDER")
                    {
                        RemoveEmptyFolders(childNode.Nodes);

                        if (childNode.Nodes.Count <= 0)
                        {
                            rootNodeToClean.Remove(childNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list of Names from the root down; node C under B under root A gives A, B, C.
        /// A parent that is not an AthTreeObject ends the walk as if the node were a root.
        /// </summary>
        public string[] GetFolderPath(AthTreeObject treeObj)
        {
            if (treeObj == null)
            {
                return new string[0];
            }

            if (treeObj.Parent == null)
            {
                return new string[] { treeObj.Name };
            }

            return (new List<String>(GetFolderPath(treeObj.Parent as AthTreeObject)) { treeObj.Name }).ToArray();
        }

        /// <summary>
        /// Depth-first search that returns the first match and descends only through
        /// AthDrwLibTreeObject nodes; subtrees under other node kinds are not searched.
        /// </summary>
        public static AthTreeObject FindByEname(Ename enameObj, TreeNodeCollection nodes)
        {
            if (enameObj == null || nodes == null || nodes.Count == 0)
            {
                return null;
            }

            foreach (TreeNode node in nodes)
            {
                AthDrwLibTreeObject aNode = node as AthDrwLibTreeObject;
                if (aNode != null)
                {
                    if (enameObj.Equals(aNode.GetEname()))
                    {
                        return aNode;
                    }
                    else
                    {
                        var retVal = FindByEname(enameObj, aNode.Nodes);
                        if (retVal != null)
                        {
                            return retVal;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The type is LibType, or the node's own Type when LibType is empty. The exact runtime
        /// type selects Main.ateRef for catalog nodes or Main.libRef for library nodes; any other
        /// node, drawing nodes included, yields an empty string.
        /// </summary>
        public String GetObjectReference(AthTreeObject treeNode)
        {
            if (treeNode == null)
            {
                return null;
            }

            String type = LibType;
            if (String.IsNullOrEmpty(LibType))
            {
                type = treeNode.Type;
            }

            string[] path = GetFolderPath(treeNode);

            if (treeNode.GetType() == typeof(AthCatalogTreeObject))
            {
                return Main.ateRef(type, path);
            }
            else if (treeNode.GetType() == typeof(AthLibTreeObject))
            {
                return Main.libRef(type, path);
            }

            return string.Empty;
        }

        /// <summary>
        /// Folders sort before all other nodes, and two folders compare as equal, so text does not
        /// decide their relative order. Other nodes compare by Text using string.CompareTo, which
        /// is culture-sensitive.
        /// </summary>
        public class NodeSorter : System.Collections.IComparer
        {
            public int Compare(object thisObj, object otherObj)
            {
                AthTreeObject thisNode = thisObj as AthTreeObject;
                AthTreeObject otherNode = otherObj as AthTreeObject;

                if (thisNode.Type == "FOLDER" && otherNode.Type == "FOLDER") return 0;

                if (thisNode.Type == "FOLDER") return -1;
                if (otherNode.Type == "FOLDER") return 1;

                return thisNode.Text.CompareTo(otherNode.Text);
            }
        }

        /// <summary>
        /// Needs a selected node and LabelEdit switched on through treeViewEditable, because
        /// TreeNode.BeginEdit refuses to edit otherwise.
        /// </summary>
        internal void BeginEdit()
        {
            if (!(this.SelectedNode.IsEditing))
            {
                this.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// These parts are combined into the node text when an edit ends: a rename shows the new
        /// name plus _tempNodeTxt2, and a cancelled or empty edit shows _tempNodeTxt1 plus
        /// _tempNodeTxt2.
        /// </summary>
        public String _tempNodeTxt1 = String.Empty;
        public String _tempNodeTxt2 = String.Empty;
        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label means the edit was cancelled; an empty label is handled the same way.
            if (e.Label != null && e.Label.Length > 0)
            {
                AthObjectHandler _objHandler = new AthObjectHandler(this.LibType);
                var teeest = e.Label;
                // Rename may change the name through the ref argument, and the resulting value
                // becomes both the node key and the start of its text.
                _objHandler.Rename(e.Node, e.Node.Text, ref teeest);
                this.SelectedNode.Name = teeest;
                e.Node.Text = teeest + _tempNodeTxt2;
                // Cancelling the edit stops the tree from replacing the Text just set with the raw
                // typed label.
                e.CancelEdit = true;
            }
            else
            {
                e.Node.Text = _tempNodeTxt1 + _tempNodeTxt2;
            }

            // Editing is switched off again after each edit, and the tree is re-sorted because the
            // new text may change the node's place.
            this.treeView.LabelEdit = false;
            this.treeView.Sort();
            this.treeView.SelectedNode = e.Node;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Image list entries 0 to 3 are the folder, object, referenced-object and
        /// object-in-drawing icons that match the ImageIndex values set in CreateTree.
        /// AfterLabelEdit is wired here, while AfterSelect is wired in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AthObjectsTreeControl));
            this.treeView = new TreeView();
            this.treeImageList = new ImageList(this.components);
            this.libObjectPath = new Label();
            this.objReferencedByCount = new Label();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.treeImageList;
            this.treeView.Location = new System.Drawing.Point(0, 2);
            this.treeView.Margin = new Padding(2);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(309, 392);
            this.treeView.TabIndex = 1;
            this.treeView.AfterLabelEdit += new NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "AI_Folder.ico");
            this.treeImageList.Images.SetKeyName(1, "AI_Object.ico");
            this.treeImageList.Images.SetKeyName(2, "AI_ObjectRef.ico");
            this.treeImageList.Images.SetKeyName(3, "AI_ObjectInDrw.ico");
            // 
            // libObjectPath
            // 
            this.libObjectPath.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.libObjectPath.AutoSize = true;
            this.libObjectPath.Location = new System.Drawing.Point(2, 396);
            this.libObjectPath.Margin = new Padding(2, 0, 2, 0);
            this.libObjectPath.Name = "libObjectPath";
            this.libObjectPath.Size = new System.Drawing.Size(38, 13);
            this.libObjectPath.TabIndex = 2;
            this.libObjectPath.Text = "Path...";
            // 
            // objReferencedByCount
            // 
            this.objReferencedByCount.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.objReferencedByCount.AutoSize = true;
            this.objReferencedByCount.Location = new System.Drawing.Point(2, 410);
            this.objReferencedByCount.Margin = new Padding(2, 0, 2, 0);
            this.objReferencedByCount.Name = "objReferencedByCount";
            this.objReferencedByCount.Size = new System.Drawing.Size(96, 13);
            this.objReferencedByCount.TabIndex = 3;
            this.objReferencedByCount.Text = "Reference count...";
            // 
            // AthObjectsTreeControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.objReferencedByCount);
            this.Controls.Add(this.libObjectPath);
            this.Controls.Add(this.treeView);
            this.Margin = new Padding(2);
            this.Name = "AthObjectsTreeControl";
            this.Size = new System.Drawing.Size(310, 427);
            this.Load += new EventHandler(this.AthObjectsTreeControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    #region TreeObjects

    /// <summary>
    /// Base node: Name holds the object name used as the key in paths and lookups, Text holds the
    /// displayed label, and Type holds the object type, with "FOLDER" marking folders.
    /// </summary>
    public abstract class AthTreeObject : TreeNode
    {

        private String _type = string.Empty;
        private List<string> _referencedBy = new List<string>();

        #region Init
        public AthTreeObject(string objectName, String objLabel, String objectType)
            : base(objectName)
        {
            ReferencedBy = new List<string>();
            Name = objectName;
            Text = objLabel;
            Type = objectType;
        }
        #endregion

        public String Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Filled with referrers in CreateTree; its Count drives the reference label.
        /// </summary>
        public List<string> ReferencedBy
        {
            get { return _referencedBy; }
            set { _referencedBy = value; }
        }
    }

    public class AthCatalogTreeObject : AthTreeObject
    {
        public AthCatalogTreeObject(string objectName, String objLabel, String objectType
            )
            : base(objectName, objLabel, objectType)
        {
        }
    }

    public class AthLibTreeObject : AthTreeObject
    {
        public AthLibTreeObject(string objectName, String objLabel, String objectType
            )
            : base(objectName, objLabel, objectType)
        {
        }
    }

    /// <summary>
    /// Drawing-tree node that also carries the Ename passed in CreateTree, which FindByEname reads.
    /// </summary>
    public class AthDrwLibTreeObject : AthTreeObject
    {
        private Ename _objEname = null;
        public AthDrwLibTreeObject(string objectName, String objLabel, String objectType, Ename objEname
            )
            : base(objectName, objLabel, objectType)
        {
            this._objEname = objEname;
        }

        public Ename GetEname()
        {
            return _objEname;
        }
    }

    #endregion

}
