using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls
{
	/// <summary>
	/// A tree of a catalog in the configuration (e.g. "*ATH_PIPE*"): one node for each of its groups,
	/// the entries below it whose own data (their entry "") is not of TYPE OBJECT (the catalog's objects,
	/// which the dialogs list themselves); its text the entry's own TEXT (a message key or text) or its
	/// key. A node's path is the keys from the catalog down to it.
	/// </summary>
	public class CFGTreeControl : TreeView
	{
		/// <summary>Fills the tree from the configuration's catalog at <paramref name="root"/>, leaving out the entries keyed as in <paramref name="filter"/>.</summary>
		public void createTree(string[] filter, string[] root)
		{
			Nodes.Clear();
			Add(Nodes, Main.cfgGet(root), filter ?? new string[0]);
		}

		static void Add(TreeNodeCollection nodes, DataItem dir, string[] filter)
		{
			if (dir == null || !dir.isDir()) return;
			string[] keys = new string[0];
			dir.getKeyList(ref keys);
			foreach (string k in keys)
			{
				DataItem item = dir.get(k);
				if (k.Length == 0 || !item.isDir() || System.Array.IndexOf(filter, k) >= 0) continue;
				string txt = "", type = "";
				item.get(new object[] { "", "TYPE" }, ref type);
				if (type == "OBJECT") continue;
				item.get(new object[] { "", "TEXT" }, ref txt);
				TreeNode n = nodes.Add(k, txt.Length > 0 ? Main.getMsg(txt, txt) : k);
				Add(n.Nodes, item, filter);
			}
		}

		/// <summary>Selects the node at <paramref name="path"/>; where there is none, the nearest node above it.</summary>
		public void setTreeNode(string[] path)
		{
			TreeNode sel = null;
			TreeNodeCollection nodes = Nodes;
			foreach (string k in path ?? new string[0])
			{
				if (!nodes.ContainsKey(k)) break;
				sel = nodes[k];
				nodes = sel.Nodes;
			}
			if (sel != SelectedNode) SelectedNode = sel;
		}

		/// <summary>The path of <paramref name="node"/>; empty for none.</summary>
		public string[] getPath(TreeNode node)
		{
			var l = new List<string>();
			for (; node != null; node = node.Parent) l.Insert(0, node.Name);
			return l.ToArray();
		}
	}
}
