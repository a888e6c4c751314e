/*
 * Shows build projects as children of a fixed root node, with their lots nested by each lot's TOP
 * reference and, when no file is set, groups added under their parent. reload fills Map and MapInv
 * (node to item and back), and the selection methods read them, so it must run first. Selections
 * are exchanged with the configuration under *BUILD*: action writes the selected item and its
 * index, and defaults reads them back and selects the matching node. The static m_fileName and
 * m_fileID choose whether items come from the global dictionaries or from one drawing.
 */
using Cpl_Net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriNia.Controls {
  public partial class CplBuildTreeView : System.Windows.Forms.TreeView {
    /// <summary>
    /// Static, so shared by every instance. Null means items are read from the global dictionaries;
    /// otherwise they are read from this file's drawing.
    /// </summary>
    public static string m_fileName = null;
    public static int? m_fileID     = null;
    /// <summary>
    /// Both maps stay null until reload runs, and the root node is in neither.
    /// </summary>
    public Dictionary<TreeNode,Ename> Map;
    public Dictionary<Ename, TreeNode> MapInv;
    List<TreeNode> _treeNodeList = new List<TreeNode>();
    public string callingDlg     = "";
    public Ename projectFilter   = new Ename();
    /// <summary>
    /// defaults sets this while it changes the selection, so action writes nothing to the
    /// configuration in that window.
    /// </summary>
    public bool m_defaults_is_running = false;
    public CplBuildTreeView() {
      InitializeComponent();
    }
    /// <summary>
    /// Returns -1 with no selection and 0 when the selected node is not in MapInv (the root).
    /// Otherwise it returns the node's position among MapInv's values plus one, so the second entry
    /// gives 2.
    /// </summary>
    public int getSelectedIndex() {
      if (SelectedNode == null) return -1;
      TreeNode[] nodes = new TreeNode[MapInv.Values.Count];
      MapInv.Values.CopyTo(nodes, 0);
      int i = CplArray.IndexOf(nodes, SelectedNode);
      return i == -1 ? 0 : i + 1;
    }
    public Ename getSelectedItem() {
      // Null with no selection, for a node of another tree, or for the root; otherwise the mapped
      // item.
      if (SelectedNode == null || SelectedNode.TreeView != this) return null;
      if (SelectedNode == Nodes[0]) return null;
      return Map[SelectedNode];
    }
    public bool selectItem(Ename e) {
      if (e == null) {
        Ename e1 = new Ename();
        bool ret = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e1);
        if (ret && MapInv != null && MapInv.ContainsKey(e1)) selectItem(e1);
        else SelectedNode = Nodes[0];

        this.Select();
        return false;
      }
      // An unknown item selects the root and reports false.
      if (!MapInv.ContainsKey(e)) {
        SelectedNode = Nodes[0];
        return false;
      }
      TreeNode node = MapInv[e];

      if (node == null) return false;
      SelectedNode = node;
      return true;
    }
    public void reload() {
      Nodes.Clear();
      Ename select = getSelectedItem();
      Map = new Dictionary<TreeNode, Ename>();
      MapInv = new Dictionary<Ename, TreeNode>();
      // The root node; every project becomes its child.
      TreeNode nd = Nodes.Add(Main.getMsg("ATH_BUILD_036", "Aufträge"));
      Ename[] libs = new Ename[0];
      // Without a file, each BUILD_PROJECT dictionary entry is resolved with dictXRec, and entries
      // that fail are reported and skipped.
      if (m_fileName == null) {
        libs = new Ename[0];
        string[] ss = Main.dictDir("BUILD_PROJECT");
        for (int i = 0; i < ss.GetLength(0); i++) {
          string[] path = new string[] { "BUILD_PROJECT", ss[i] };
          Ename lib = new Ename();
          if (!Main.dictXRec(ref lib, path, false))
            MessageBox.Show("dictXRec " + path[0] + " fehlgeschlagen");
          else libs = CplArray.Append(libs, lib);
        }
      } else {
        // cpl_file_find may rewrite m_fileName. Projects are read from the drawing only when the
        // resolved name is non-empty and m_fileID is set, and an empty result shows a warning.
        Main.cpl_file_find(m_fileName, ref m_fileName);
        if (m_fileName != null && m_fileName.Length > 0) {
          libs = new Ename[0];
          if (m_fileID != null) libs = Main.dwgDictDir((int)m_fileID, "BUILD_PROJECT");
          if (libs.Length == 0) {
            string msg = Main.getMsg("ATH_OBJ028", "Keine Objekte gefunden");
            MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
      // A non-empty projectFilter replaces the whole list with that single project.
      if (!Ename.isNullOrEmpty((object)projectFilter))
        libs = new Ename[] { projectFilter };
      for (int i = 0; i < libs.Length; i++) {
        DtaFilePointer fp = DtaFilePointer.open(DtaType.IRIS, DtaFilePointer.kReadWrite, libs[i]);
        DtaFilePointer.close(ref fp);
        // Each project is mapped both ways before buildSubTree adds its lots and groups beneath
        // it.
        TreeNode nd_t = nd.Nodes.Add(itemText(libs[i]));
        Map.Add(nd_t, libs[i]);
        MapInv.Add(libs[i], nd_t);
        buildSubTree(nd_t, libs[i]);
        nd_t.Expand();
      }
      nd.Expand();
      // Sort reorders the displayed nodes, so the maps are refilled below in the new depth-first
      // order, which is the order getSelectedIndex and defaults count positions in.
      Sort();

      _treeNodeList.Clear();
      if (Nodes.Count > 0) getSortedTreeNodeList(this.Nodes[0]);
      Dictionary<TreeNode, Ename> tmp = new Dictionary<TreeNode, Ename>(Map);
      Map = new Dictionary<TreeNode, Ename>();
      MapInv = new Dictionary<Ename, TreeNode>();
      // Drops the root, which has no entry in Map.
      _treeNodeList.RemoveAt(0);
      foreach (TreeNode e in _treeNodeList) {
        Ename e1 = tmp[e];
        Map.Add(e, e1);
        MapInv.Add(e1, e);
      }
    }
    private void getSortedTreeNodeList(TreeNode node) {
      // Each child is reached twice, once from its parent's loop and once through its previous
      // sibling's NextNode, so the Contains check keeps it to one entry in preorder.
      if (!_treeNodeList.Contains(node)) _treeNodeList.Add(node);
      if (node.Nodes.Count != 0) {
        foreach (TreeNode e in node.Nodes)
          getSortedTreeNodeList(e);
      }
      if (node.NextNode != null) getSortedTreeNodeList(node.NextNode);
    }
    /// <summary>
    /// Builds the label as NAME (or "*GRP*" when \TYPE is GROUP), then OFFER, then LABEL localized
    /// for the configured country, separated by blanks. Missing parts are left out: NAME "L1" with
    /// no OFFER and a LABEL localizing to "Floor" gives "L1 Floor", while no NAME with OFFER "7"
    /// gives " 7".
    /// </summary>
    private string itemText(Ename e) {
      DtaFilePointer fp = DtaFilePointer.open(DtaType.IRIS, DtaFilePointer.kReadWrite, e);
      string country = "-1";
      Main.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country);
      string txt = null;
      string type = null;
      string name = null;
      string bez = null;
      DataKey key = new DataKey();
      key.set("\\TYPE");
      if (fp.get(key, ref type) && type == "GROUP") name = "*GRP*";
      else {
        key.set("NAME");
        fp.get(key, ref name);
      }
      key.set("OFFER");
      fp.get(key, ref txt);
      key.set("LABEL");
      if (fp.get(key, ref bez)) bez = Main.bezGet(bez, country);
      string r = name;
      if (txt != null) r += " " + txt;
      if (bez != null) r += " " + bez;
      DtaFilePointer.close(ref fp);
      return r;
    }
    /// <summary>
    /// Adds under root every lot whose TOP matches e0 in its e0 and e1 fields and recurses into
    /// each, then adds the matching groups as leaves.
    /// </summary>
    private void buildSubTree(TreeNode root, Ename e0) {
      Ename[] e = new Ename[0];
      // Lots come from the BUILD_LOT dictionary without a file, otherwise from cpl_build_obj_lots
      // for e0.
      if (m_fileName == null) {
        e = new Ename[0];
        string[] ss = Main.dictDir("BUILD_LOT");
        for (int i = 0; i < ss.GetLength(0); i++) {
          string[] path = new string[] { "BUILD_LOT", ss[i] };
          Ename e1 = new Ename();
          if (!Main.dictXRec(ref e1, path, false))
            MessageBox.Show("dictXRec " + path[0] + " fehlgeschlagen");
          else e = CplArray.Append(e, e1);
        }
      } else {
        e = Dialoge.BuildAdminDlg.cpl_build_obj_lots(e0);
      }
      for (int i = 0; i < e.GetLength(0); i++) {
        Ename e1 = new Ename();
        DtaFilePointer fp = DtaFilePointer.open(DtaType.IRIS, DtaFilePointer.kReadWrite, e[i]);
        DataKey key = new DataKey();
        key.set("TOP");
        fp.get(key, ref e1);
        string s = "";
        fp.get("NAME", ref s);
        if (s == "1") Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, e[i]);
        DtaFilePointer.close(ref fp);
        if (e1.e0 == e0.e0 && e1.e1 == e0.e1) {
          TreeNode nd = root.Nodes.Add(itemText(e[i]));
          Map.Add(nd, e[i]);
          MapInv.Add(e[i], nd);
          buildSubTree(nd, e[i]);  // Rekursion
        }
      }
      // With a file set, only the SUB lots above are listed; the groups come from this drawing.
      e = new Ename[0];
      if (m_fileName == null) {
        string[] ss = Main.dictDir("BUILD_GROUP");
        for (int i = 0; i < ss.GetLength(0); i++) {
          string[] path = new string[] { "BUILD_GROUP", ss[i] };
          Ename e1 = new Ename();
          if (!Main.dictXRec(ref e1, path, false))
            MessageBox.Show("dictXRec " + path[0] + " fehlgeschlagen");
          else e = CplArray.Append(e, e1);
        }
      }
      for (int i = 0; i < e.GetLength(0); i++) {
        // e1 is read from the group's TOP, so a group is added only under its parent.
        Ename e1 = new Ename();
        using (DtaFilePointer fp = DtaFilePointer.open(DtaType.IRIS, DtaFilePointer.kReadWrite, e[i])) {
          DataKey key = new DataKey();
          key.set("TOP");
          fp.get(key, ref e1);
          if (e1.e0 == e0.e0 && e1.e1 == e0.e1) {
            TreeNode nd = root.Nodes.Add(itemText(e[i]));
            Map.Add(nd, e[i]);
            MapInv.Add(e[i], nd);
          }
        }
      }
    }
    /// <summary>
    /// Writes the selected item, or null for the root or no selection, to RENUMBER/BUILD for the
    /// Renumber dialog and to OBJ otherwise. It then stores getSelectedIndex as ACT.
    /// </summary>
    public void action() {
      if (m_defaults_is_running) return;
      Ename e = null;
      if (getSelectedItem() != null) {
        e = new Ename();
        e = getSelectedItem();
      }
      if (callingDlg == "Renumber") {
        Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, e);
      } else {
        Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, e);
      }
      int iact = getSelectedIndex();
      Main.cfgSet(new object[] { "*BUILD*", "ACT" }, iact);
    }
    /// <summary>
    /// Reads the stored item and sets ACT to its position among MapInv's keys plus one. When the
    /// item is absent, ACT is 0, the stored item is cleared and the root is selected.
    /// </summary>
    public void defaults() {
      m_defaults_is_running = true;
      Ename e0 = new Ename();
      bool ret = false;
      if (callingDlg == "Renumber") {
        ret = Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref e0);
      } else {
        ret = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e0);
      }
      Ename[] keys = new Ename[MapInv.Keys.Count];
      MapInv.Keys.CopyTo(keys, 0);
      int i = CplArray.IndexOf(keys, e0);
      i = (i == -1) ? 0 : i + 1;
      Main.cfgSet(new object[] { "*BUILD*", "ACT" }, i);
      bool b = (i == 0);
      if (b) {
        Main.cfgSet(new object[] { "*BUILD*", "ACT" }, 0);
        if (callingDlg == "Renumber") { 
          Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, null);
        } else {
          Main.cfgSet(new object[] { "*BUILD*", "OBJ" }, null);
        }
        SelectedNode = this.Nodes[0];
      }
      // A found item is selected through selectItem before focus moves to the tree.
      if (ret && MapInv != null && MapInv.ContainsKey(e0)) selectItem(e0);
      this.Select();
      m_defaults_is_running = false;
    }
  }
}
