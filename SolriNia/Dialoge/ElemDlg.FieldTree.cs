/*
 * Flattens a stored field tree into an ordered map of node paths and field names, then turns that
 * map into tab-indented display lines. cpl_elem_tree_obj walks the tree depth-first, and its
 * result feeds cpl_elem_tree_txt, which reads each entry's label and list flag from the ELEVATION
 * element configuration.
 */
using System;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Form ElemDlg
    /// </summary>
    public partial class ElemDlg : CplForm
    {
        #region FUNCTIONS

        // <summary>
        // cpl_elem_tree_obj
        // </summary>
        public static CplMap_Unsorted<string[],string> cpl_elem_tree_obj( DataItem tree, string[] stack, CplMap_Unsorted<string[],string> lst )
        {
            DataItem elem = Main.cfgGet("*ELEM*");
            if( elem == null || tree == null ) return new CplMap_Unsorted<string[],string>();
            // An empty path starts the walk at the root key "0".
            if( stack.Length == 0 ) stack = CplArray.Append(stack, "0");
            string name = "";
            if( stack != null && stack.Length > 0 )
                tree.get(CplArray.Append(stack, ""), ref name);
            // Each parent is added before its children, so the map keeps depth-first order.
            lst.Add(stack, name);
            string obj = "";
            elem.get(new object[] { "FIELD", name, "OBJ" }, ref obj);
            string type = "ELEVATION";
            bool main_compound = false;
            int? main_compound_c = null;
            Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "COMPOUND" }, ref main_compound_c);
            // A compound element (COMPOUND equal to 1) is still listed, but its subtree is not
            // walked.
            if( main_compound_c == 1 ) main_compound = true;
            DataKey skey = new DataKey();
            skey.set(stack);
            DataItem node_tree = null;
            if( tree != null ) node_tree = tree.get(skey);
            object[] node_keys = new object[] { };
            if( !main_compound )
            {
                if( node_tree != null ) node_tree.getKeyList(ref node_keys);
                // The empty key holds the node's own name, so it is dropped from the child keys.
                node_keys = CplArray.Remove(node_keys, "");
            }
            foreach( string node_key in node_keys )
            {
                // Each child extends the path by its key, so {"0"} becomes {"0","2"}, and the same
                // map is passed down.
                lst = cpl_elem_tree_obj(tree, CplArray.Append(stack, node_key), lst);
            }
            return lst;
        }

        // <summary>
        // cpl_elem_tree_txt
        // </summary>
        public static string[] cpl_elem_tree_txt(DataItem gen, CplMap_Unsorted<string[],string> obj_lst)
        {
            string[] lst = new string[] { };
            if( gen == null ) return lst;
            string type = "ELEVATION";
            int? view_c = null;
            gen.get("VIEW", ref view_c);
            foreach( var item in obj_lst )
            {
                var stack = item.Key;
                var name = item.Value;
                DataKey key = new DataKey();
                key.set(new object[] { "FIELD", name, "SUB" });
                DataItem node_tree = null;
                if( gen != null ) node_tree = gen.get(key);
                bool has_children = (node_tree != null);
                string obj = "";
                gen.get(new object[] { "FIELD", name, "OBJ" }, ref obj);
                int? main_compound_c = null;
                Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "COMPOUND" }, ref main_compound_c);
                // Compound elements get no "-" mark even with a SUB node, because
                // cpl_elem_tree_obj does not walk their subtree.
                if( has_children && main_compound_c == 1 ) has_children = false;
                string label = "";
                if( obj.Length == 0 ) label = Main.getMsg("ATH_DRAW_014", "nicht zugeordnet");
                else Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "LABEL" }, ref label);
                string indent = "";
                // Depth sets the tab count: path {"0","2","5"} gives two tabs.
                for( int i = 0; i < ( stack.Length - 1 ); i++ ) indent += "\t";
                indent += ( has_children ) ? "-" : "";
                indent += Main.getMsg(label, label);
                int? no_tree_c = null;
                Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "LIST" }, ref no_tree_c);
                // A line is kept unless LIST is configured as 0, so a missing setting counts as
                // shown.
                if( no_tree_c == null || no_tree_c != 0 ) lst = CplArray.Append(lst, indent);
            }
            return lst;
        }

        #endregion
    }
}
