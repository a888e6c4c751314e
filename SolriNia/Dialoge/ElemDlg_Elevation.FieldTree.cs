/*
 * Keeps the elevation dialog's field assignments in sync with a tree of nodes, using the shared
 * static maps _treeData, _fieldData, _field0Data and _elemData. Each tree node stores its object
 * name under an empty child key, and _fieldData maps that name to its field data, including an OBJ
 * entry. ath_elem_field_set writes a value for a node and copies both maps back into _elemData.
 * cpl_elem_tree_obj walks a tree recursively into a map of node paths to object names, and
 * cpl_elem_tree_txt turns that map into tab-indented label lines. cpl_elem_dlg_field_view_assoc
 * finds other field keys at the same depth that share the same OBJ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public partial class ElemDlg_Elevation : SolriNia.Basics.CplForm
    {

        public static object ath_elem_field_set(string[] stack, string[] key, object val)
        {
        string obj = "";
        // A node's own value sits under an empty last key, so stack ["0","2"] is read at
        // ["0","2",""].
        if (stack != null && stack.Length > 0) _treeData.get(CplArray.Append(stack, ""), ref obj);
            
        string typ = "ELEVATION";
        string fieldObj = "";
        _fieldData.get(new object[] { obj, "OBJ" }, ref fieldObj);
        
        bool subObject = false;
        int? objType = null;
        Cpl_Net.Main.elemGet(new object[] { typ, fieldObj, "", "COMPOUND" }, ref objType);
        // Only a COMPOUND value of exactly 1 counts as compound; null or any other value takes the
        // plain branch.
        subObject = (objType == 1);

        if(subObject) {
            object[] stackKeys = new object[0];
                    object[] treePath = (object[])stack;
                    if (_treeData != null) _treeData.getKeyList(ref stackKeys, (object)treePath);
                    
            string subStackObj = "";
            // Each pass overwrites subStackObj, so afterwards it holds the last child's object
            // name, or stays empty when the node has no children.
            foreach(string path in stackKeys) {
                object[] subStack = CplArray.Append<string>(stack, path);
                subStack = CplArray.Append<object>(subStack, "");
                _treeData.get(subStack, ref subStackObj);
            }

            string obj0 = "";
            _fieldData.get(new object[] { subStackObj, "OBJ" }, ref obj0);
            string[] not_edit = new string[0];
            Cpl_Net.Main.elemGet(new object[] { typ, obj0, "", "NOT_EDIT"}, ref not_edit);
            string lstKey = key[key.Length - 1];

            // The write is skipped only when the last key segment is listed in the child object's
            // NOT_EDIT array.
            if(not_edit.Length == 0 || !CplArray.Contains(not_edit, lstKey)) {
                // The same value goes to two places: _fieldData under the tree object name, and
                // _field0Data under the field's OBJ name.
                _fieldData.set((object[])NetBase.CFG.Path(new object[] { subStackObj, key }), val);
                _field0Data.set((object[])NetBase.CFG.Path(new object[] { obj0, key }), val);
            }
        }
        else {
            _fieldData.set((object[])NetBase.CFG.Path(new object[] { obj, key }), val);
            _field0Data.set((object[])NetBase.CFG.Path(new object[] { fieldObj, key }), val);
        }

        // The maps are stored back on the element only when they are directories.
        if (_fieldData.isDir()) _elemData.att_set("FIELD", _fieldData);
        if (_field0Data.isDir()) _elemData.att_set("FIELD0", _field0Data);
        return val;
    }

    public static string[] cpl_elem_dlg_field_view_assoc(string[] stack, string cfield)
    {
        string[] stacks = new string[0];
        // Returns an empty array when cfield equals the key that lst_key builds from the stack.
        if (cfield == cpl.lst_key(stack, "\\"))
        {
            return stacks;
        }

        string obj = "";
        _fieldData.get(new object[]{ cfield, "OBJ"}, ref obj);

        string stk = cpl.lst_key(stack, "\\");
        object[] keyObj = new object[0];
                    if (_fieldData != null) _fieldData.getKeyList(ref keyObj);
        foreach(string key in keyObj) {
            string[] path = key.Split('\\');
            string lstObj = "";
            _fieldData.get(new object[]{ key, "OBJ"}, ref lstObj);
            if (cfield == key) {
                continue;
            }

            // Only keys of the same depth match, so a two-element stack matches "a\b" but not
            // "a\b\c".
            if (stack.Length != path.Length) {
                continue;
            }

            if (obj == lstObj) {
                // Inserting at index 0 returns matches in the reverse of key-list order.
                stacks = CplArray.InsertAt<string>(stacks, 0, key);
            }
        }
        return stacks;
    }

    public static CplMap_Unsorted<string[], string> cpl_elem_tree_obj(Cpl_Net.DataItem tree, string[] stack, CplMap_Unsorted<string[], string> lst)
    {
        Cpl_Net.DataItem gen=_elemData.gen_from_cfg(true);
        if (gen==null || tree==null) return new CplMap_Unsorted<string[],string>();

        string typ = "ELEVATION";
        // An empty stack starts the walk at root "0".
        if (stack.Length==0) stack = CplArray.Append<string>(stack, "0");

        string path_obj="";
        if (stack != null && stack.Length > 0) tree.get(CplArray.Append(stack, ""), ref path_obj);
        // Each node adds itself before any recursion into its children.
        lst.Add(stack, path_obj);

        string obj="";
        if (_fieldData != null) _fieldData.get(new object[]{path_obj,"OBJ"}, ref obj);

        bool subObject=false; int? objType=null;
        Cpl_Net.Main.elemGet(new object[]{typ,obj,"","COMPOUND"}, ref objType);
        subObject=(objType==1);

        Cpl_Net.DataKey dataKey = new Cpl_Net.DataKey();
        dataKey.set(stack);
        Cpl_Net.DataItem item = null; if (tree!=null) item=tree.get(dataKey);

        object[] keyObj=new object[0];
        // Compound nodes are recorded, but their children are not visited.
        if (!subObject) {
            if (item != null) item.getKeyList(ref keyObj);
            // The empty key holds the node's own value, so it is removed to keep it from being
            // walked as a child.
            keyObj=CplArray.Remove<object>(keyObj, "");
        }

        foreach(string next in keyObj) lst=cpl_elem_tree_obj(tree, CplArray.Append(stack, next), lst);

        return lst;
    }

    public static string[] cpl_elem_tree_txt(Cpl_Net.DataItem gen, CplMap_Unsorted<string[], string> obj_lst)
    {
        string[] str = new string[0];
        if (gen==null) return str;

        string typ="ELEVATION";
        int? flView=null; gen.get("VIEW",ref flView);

        foreach(KeyValuePair<string[], string> item in obj_lst) {
            string[] stack=item.Key;
            string path_obj=item.Value;

            Cpl_Net.DataItem parent=null;
            if (gen != null) parent=gen.get(new object[]{ "FIELD",path_obj,"SUB"});
            bool hasParent= parent!=null;

            string obj="";
            gen.get(new object[]{ "FIELD",path_obj,"OBJ"}, ref obj);
            int? objType=null;
            Cpl_Net.Main.elemGet(new object[]{typ,obj,"","COMPOUND"}, ref objType);
            // The "-" marker is shown only for fields with a SUB entry whose object is not
            // compound.
            hasParent = hasParent && objType != 1;

            string objLB=""; if (obj.Length==0) objLB=Cpl_Net.Main.getMsg("ATH_DRAW_014","nicht zugeordnet");
            else {
                Cpl_Net.Main.elemGet(new object[]{typ,obj,"","LABEL"}, ref objLB);
            }

            // Indentation is depth minus one, so a three-element stack gets two tabs.
            string valStr = ""; for (int i=0;i<stack.Length-1;i++) valStr+="\t";
            valStr+=hasParent?"-":"";
            valStr+=Cpl_Net.Main.getMsg(objLB, objLB);

            bool inList=false; int? isList=null;
            Cpl_Net.Main.elemGet(new object[]{typ,obj,"","LIST"}, ref isList);
            // Objects whose LIST value is 0 are left out; null or any other value keeps the line.
            inList=(isList == 0);
            if (!inList) str=CplArray.Append<string>(str, valStr);
        }

        return str;
    }
}
}
