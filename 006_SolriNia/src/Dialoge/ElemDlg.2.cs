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
            // Builds the flat list of tree nodes in depth-first order: each path in the tree maps
            // to the field name stored under its empty key, and children follow their parent.
            // Compound fields are listed but their children are not descended into.
            DataItem elem = (DataItem)Main.cfgGet("*ELEM*");
            if( elem == null || tree == null ) return new CplMap_Unsorted<string[],string>();
            // An empty path is treated as the root "0". A null stack is not handled here, because
            // Length is read before the null test below.
            if( stack.Length == 0 ) stack = CplArray.Append(stack, "0");
            string name = "";
            if( stack != null && stack.Length > 0 )
                tree.get(CplArray.Append(stack, ""), ref name);
            // The node is added before its children are visited, so parents always come ahead of
            // their descendants in the result. The order of entries in the list drives the
            // indentation in cpl_elem_tree_txt.
            lst.Add(stack, name);
            string obj = "";
            elem.get(new object[] { "FIELD", name, "OBJ" }, ref obj);
            string type = "ELEVATION";
            bool main_compound = false;
            int? main_compound_c = null;
            // COMPOUND is looked up on the configured element type of this field. Only the value 1
            // counts as compound; a missing entry or any other number leaves the node expandable.
            Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "COMPOUND" }, ref main_compound_c);
            if( main_compound_c == 1 ) main_compound = true;
            DataKey skey = new DataKey();
            skey.set(stack);
            DataItem node_tree = null;
            if( tree != null ) node_tree = tree.get(skey);
            object[] node_keys = new object[] { };
            if( !main_compound )
            {
                if( node_tree != null ) node_tree.getKeyList(ref node_keys);
                // The empty key holds the node's own field name, not a child, so it is dropped
                // before recursing. Without this the node would recurse into itself.
                node_keys = CplArray.Remove(node_keys, "");
            }
            foreach( string node_key in node_keys )
            {
                // The same list instance is passed down and returned, so every level of the
                // recursion appends to one shared map.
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
                // Compound fields hide their SUB children, so they are not shown as expandable,
                // even though the generator data has SUB entries.
                if( has_children && main_compound_c == 1 ) has_children = false;
                string label = "";
                // A field with no assigned element type shows the "not assigned" message instead
                // of a label.
                if( obj.Length == 0 ) label = Main.getMsg("ATH_DRAW_014", "nicht zugeordnet");
                else Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "LABEL" }, ref label);
                string indent = "";
                for( int i = 0; i < ( stack.Length - 1 ); i++ ) indent += "\t";
                indent += ( has_children ) ? "-" : "";
                indent += Main.getMsg(label, label);
                int? no_tree_c = null;
                Main.cfgGet(new object[] { "*ATH_ELEM*", type, obj, "", "LIST" }, ref no_tree_c);
                // Only an explicit LIST value of 0 hides an entry; a missing LIST entry keeps it.
                // Hidden entries leave no gap, so indexes into the returned array do not line up
                // with indexes into obj_lst.
                if( no_tree_c == null || no_tree_c != 0 ) lst = CplArray.Append(lst, indent);
            }
            return lst;
        }

        // <summary>
        // cpl_elem_init_field
        // </summary>
        public static DataItem cpl_elem_init_field( string[] stack, string source, string cvar, string view)
        {
            string type = "ELEVATION";

            // The field key is the path joined with backslashes, followed directly by the view
            // number with no separator. Example: the path {"0","1"} with view "1" gives "0\11".
            string stack_str = cpl.lst_key(stack, "\\");
            if( view != null && view.Length > 0 ) stack_str += view;
            DataItem tree = Main.cfgGet(new object[] { "*ELEM*", "TREE" });
            if( tree == null ) tree = new DataItem();
            // The old field data and all child nodes in the tree are cleared first, so entries
            // from an earlier element type do not survive the change of type.
            Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str }, null);
            DataKey skey = new DataKey();
            skey.set(stack);
            DataItem node_tree = null;
            if( tree != null ) node_tree = tree.get(skey);
            object[] node_keys = new object[] { };
            if( node_tree != null ) node_tree.getKeyList(ref node_keys);
            node_keys = CplArray.Remove(node_keys, "");
            foreach( string node_key in node_keys ) tree.set(CplArray.Append(stack, node_key), null);

            node_tree = null;
            node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type });
            node_keys = new object[] { };
            if( node_tree != null ) node_tree.getKeyList(ref node_keys);
            if( node_keys.Length > 0 && CplArray.Contains(node_keys, source) )
            {
                object[] field_keys = new object[] { };

                Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "OBJ" }, source);
                node_tree = null;
                node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "FIELD", "0" });
                field_keys = new object[] { };
                if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                field_keys = CplArray.Remove(field_keys, "");

                bool chk_str = false;
                object value = null;
                DataItem pt = null;
                foreach( string field_key in field_keys )
                {
                    // chk_str and value carry over from one key to the next. A key that is not
                    // listed keeps the kind and default of the previous key, and CUT switches to
                    // node mode.
                    if( field_key == "TYPE" || field_key == "SYMBOL" ) { value = ""; chk_str = true; }
                    else if( field_key == "DEPTH" || field_key == "VT" || field_key == "FB0" || field_key == "FB1" || field_key == "FB2" || field_key == "FB3" || field_key == "FB4" || field_key == "B0" || field_key == "B1" || field_key == "B2" || field_key == "B3" || field_key == "B4" || field_key == "LENGTH" ) value = 0.0;
                    else if( field_key == "CUT" ) chk_str = false;
                    bool cont = false;
                    // Values saved in FIELD0 for this source come first; the configured defaults
                    // are used only when nothing is stored there.
                    if( chk_str ) cont = Main.cfgGet(new object[] { "*ELEM*", "FIELD0", source, field_key }, ref value );
                    else
                    {
                        pt = Main.cfgGet(new object[] { "*ELEM*", "FIELD0", source, field_key });
                        cont = pt != null;
                    }
                    if( !cont )
                    {
                        if( chk_str ) cont = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", field_key }, ref value);
                        else cont = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", field_key }, ref pt);
                    }
                    if( cont )
                    {
                        if( chk_str ) Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, field_key }, value);
                        else Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, field_key }, pt);
                    }
                }
                string type_s = "";
                if( Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", source, "", "TYPE" }, ref type_s) )
                    Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "TYPE" }, type_s);
                int dummy = 0;
                if( Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", source, "", "DUMMY" }, ref dummy) )
                    Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "DUMMY" }, dummy);
                int door = 0;
                if( Main.cfgGet(new object[] { "*ATH_ELEM*", "ELEVATION", source, "", "DOOR" }, ref door) )
                    Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "DOOR" }, door);
                string cut0 = "G";
                // Every corner cut without its own value takes the overall CUT value, which
                // defaults to "G" when none is set.
                Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "CUT", "CUT" }, ref cut0);
                string[] cut_keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                string cut_s = "";
                foreach( string cut_key in cut_keys )
                {
                    if( !Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "CUT", cut_key }, ref cut_s) )
                        Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "CUT", cut_key }, cut0);
                }

                node_tree = null;
                node_tree = Main.cfgGet(new object[] { "*ELEM*", "FIELD0", source });
                field_keys = new object[] { };
                if( node_tree != null ) node_tree.getKeyList(ref field_keys);

                // The first field initialized from a source is stored as that source's FIELD0
                // template. Later fields of the same type then start from it.
                if( field_keys.Length == 0 )
                {
                    node_tree = null;
                    node_tree = Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str });
                    if( node_tree != null ) Main.cfgSet(new object[] { "*ELEM*", "FIELD0", source }, node_tree);
                }
                // The tree node's empty key names the field. This is the link that
                // cpl_elem_tree_obj reads back.
                tree.set(CplArray.Append(stack, ""), stack_str);
                Main.cfgSet(new object[] { "*ELEM*", "TREE" }, tree);

                /* Also search for the variants. If there are no variants in the PG, check the field0 for SUB entries and also perhaps init these fields */
                DataItem variants_node = cpl_elem_variants(source);
                if( variants_node == null ) variants_node = new DataItem();
                field_keys = new object[] { };
                if( variants_node != null ) variants_node.getKeyList(ref field_keys);
                field_keys = CplArray.Remove(field_keys, "");
                // An unknown or empty variant falls back to the first configured variant. cvar
                // stays empty only when the type has no variants.
                if( field_keys.Length > 0 && !(CplArray.Contains(field_keys, cvar )) ) cvar = (string)field_keys[0];
                bool has_sub = false;
                bool has_sub0 = false;
                DataKey vkey = new DataKey();
                vkey.set(new object[] { cvar, "SUB" });
                if( variants_node != null && variants_node.get(vkey) != null ) has_sub = true;
                vkey.set(new object[] { cvar, "SUB0" });
                if( variants_node != null && variants_node.get(vkey) != null ) has_sub0 = true;
                // With no variants, a synthetic variant "0" is built from the type's own AXIS and
                // SUB entries.
                if( cvar == null || cvar.Length == 0 ) /* Nothing was found -> so we use the SUB and AXIS entries of the field0 */
                {
                    cvar = "0";
                    node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS" });
                    variants_node.set(new object[] { cvar, "AXIS" }, node_tree);
                    node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "SUB" });
                    variants_node.set(new object[] { cvar, "SUB" }, node_tree);
                }
                else if( !has_sub && !has_sub0 )
                {
                    node_tree = null;
                    node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "SUB" });
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    foreach( string field_key in field_keys )
                    {
                        node_tree = null;
                        node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "SUB", field_key });
                        variants_node.set(new object[] { cvar, "SUB", field_key }, node_tree);
                    }
                }
                else if( Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS" }) != null && Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "SUB" }) == null )
                {
                    node_tree = null;
                    node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS" });
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    foreach( string field_key in field_keys )
                    {
                        node_tree = null;
                        node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS", field_key });
                        variants_node.set(new object[] { cvar, "AXIS", field_key }, node_tree);
                    }
                }

                /* At least there's no variants for the left and right element view */
                if( Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS" }) != null && Main.cfgGet(new object[] { "*ATH_ELEM*", type, source,"SUB" }) == null )
                {
                    node_tree = null;
                    node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS" });
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    foreach( string field_key in field_keys )
                    {
                        node_tree = null;
                        node_tree = Main.cfgGet(new object[] { "*ATH_ELEM*", type, source, "AXIS", field_key });
                        variants_node.set(new object[] { cvar, "AXIS", field_key }, node_tree);
                    }
                }
                Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "VARIANT" }, cvar);
                if( cvar != null && cvar.Length > 0 ) /* Copy the AXIS and SUB0 of the variant into the field */
                {
                    vkey.set(new object[] { cvar, "AXIS" });
                    node_tree = null;
                    if( variants_node != null ) node_tree = variants_node.get(vkey);
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    field_keys = CplArray.Remove(field_keys, "");
                    string[] axis_keys = new string[] { "ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END", "OFFSET", "DLO" };
                    foreach( string field_key in field_keys )
                    {
                        foreach( string axis_key in axis_keys )
                        {
                            value = "";
                            // Each entry is read first as a string and then as a double. Missing
                            // entries are written as null, which clears stale values.
                            if( !variants_node.get(new object[] { cvar, "AXIS", field_key, axis_key }, ref value) )
                            {
                                value = 0.0;
                                if( !variants_node.get(new object[] { cvar, "AXIS", field_key, axis_key }, ref value) ) value = null;
                            }
                            if( value != null )
                            {
                                // ANGLE values are converted with gRad. VT, DEPTH, B0 and OFFSET
                                // go through cpl_elem_init_value; other doubles are stored as they
                                // are.
                                if( ( axis_key == "ANGLE" ) && ( value.GetType() == typeof(double) ) ) value = Main.gRad((double)value);
                                else if( ( value.GetType() == typeof(double) ) && ( CplArray.Contains(new string[] { "VT", "DEPTH", "B0", "OFFSET" }, axis_key ) ) ) value = cpl_elem_init_value((double)value);
                            }
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "AXIS", field_key, axis_key }, value);
                            int is_div = 1;
                            // IS_DIV is copied only when it is explicitly 0. The value 1 is not
                            // written, and the write repeats for every axis key in the inner loop.
                            if( variants_node.get(new object[] { cvar, "AXIS", field_key, "IS_DIV" }, ref is_div) && is_div == 0 )
                            {
                                Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "AXIS", field_key, "IS_DIV" }, 0);
                            }
                        }
                    }
                    vkey.set(new object[] { cvar, "SUB0" });
                    node_tree = null;
                    if( variants_node != null ) node_tree = variants_node.get(vkey);
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    field_keys = CplArray.Remove(field_keys, "");
                    foreach( string field_key0 in field_keys )
                    {
                        vkey.set(new object[] { cvar, "SUB0", field_key0 });
                        node_tree = null;
                        if( variants_node != null ) node_tree = variants_node.get(vkey);
                        object[] field_keys0 = new object[] { };
                        if( node_tree != null ) node_tree.getKeyList(ref field_keys0);
                        foreach( string field_key1 in field_keys0 )
                        {
                            value = "";
                            if( !variants_node.get(new object[] { cvar, "SUB0", field_key0, field_key1 }, ref value) )
                            {
                                value = 0.0;
                                if( !variants_node.get(new object[] { cvar, "SUB0", field_key0, field_key1 }, ref value) ) value = null;
                            }
                            if( value != null )
                            {
                                if( ( field_key1 == "ANGLE" ) && ( value.GetType() == typeof(double) ) ) value = Main.gRad((double)value);
                                else if( value.GetType() == typeof(double) ) value = cpl_elem_init_value((double)value);
                            }
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB0", field_key0, field_key1 }, value);
                        }
                    }
                    vkey.set(new object[] { cvar, "SUB" });
                    node_tree = null;
                    if( variants_node != null ) node_tree = variants_node.get(vkey);
                    field_keys = new object[] { };
                    if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                    field_keys = CplArray.Remove(field_keys, "");
                    foreach( string field_key0 in field_keys )
                    {
                        vkey.set(new object[] { cvar, "SUB", field_key0 });
                        node_tree = null;
                        if( variants_node != null ) node_tree = variants_node.get(vkey);
                        object[] field_keys0 = new object[] { };
                        if( node_tree != null ) node_tree.getKeyList(ref field_keys0);
                        foreach( string field_key1 in field_keys0 )
                        {
                            value = "";
                            if( !variants_node.get(new object[] { cvar, "SUB", field_key0, field_key1 }, ref value) )
                            {
                                value = 0.0;
                                if( !variants_node.get(new object[] { cvar, "SUB", field_key0, field_key1 }, ref value) ) value = null;
                            }
                            if( value != null )
                            {
                                if( ( field_key1 == "ANGLE" ) && ( value.GetType() == typeof(double) ) ) value = Main.gRad((double)value);
                                else if( value.GetType() == typeof(double) ) value = cpl_elem_init_value((double)value);
                            }
                            Main.cfgSet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB", field_key0, field_key1 }, value);
                        }
                        bool does_left, does_right, has_field;
                        does_left = does_right = has_field = false;
                        string f1 = "";
                        if( Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB", field_key0, "FIELD" }, ref f1) ) has_field = true;
                        if( Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB", field_key0, "FIELD0" }) != null ) does_left = true;
                        if( Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB", field_key0, "FIELD1" }) != null ) does_right = true;
                        // A sub field with separate left and right types is initialized once per
                        // view. The view opposite the current one is done first, so the current
                        // view is written last.
                        if( does_left && does_right )
                        {
                            int? view_c1 = null;
                            Main.cfgGet(new object[] { "*ELEM*", "VIEW" }, ref view_c1);
                            if( view_c1 != null )
                            {
                                int view0 = (int)view_c1;
                                // This assumes the view is 0 or 1. For example, view 1 gives views
                                // {0, 1}.
                                int view1 = 1 - (int)view_c1;
                                int[] views = new int[] { view1, view0 };
                                string field_s = "";
                                foreach( int view_i in views )
                                {
                                    field_s = "FIELD" + view_i.ToString();
                                    Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "SUB", field_key0, field_s }, ref f1);
                                    cpl_elem_init_field(CplArray.Append(stack, field_key0), f1, "", view_i.ToString());
                                }
                            }
                        }
                        else if( has_field && !does_left && !does_right )
                        {
                            // The empty cvar makes the child pick its first variant.
                            cpl_elem_init_field(CplArray.Append(stack, field_key0), f1, "", "");
                        }
                    }
                }
                string[] dloAxis = new string[] { };
                node_tree = null;
                node_tree = Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "AXIS" });
                field_keys = new object[] { };
                if( node_tree != null ) node_tree.getKeyList(ref field_keys);
                foreach( string axis_key in field_keys )
                {
                    double dlo = 0.0;
                    // DLO axes are gathered in reverse order because each one is inserted at the
                    // front.
                    if( Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "AXIS", axis_key, "DLO" }, ref dlo) && dlo == 1.0 ) dloAxis = CplArray.InsertAt(dloAxis, 0, axis_key);
                }
                /* Calc the outline of this part to position the DLOs */
                VertexArray erg = null;
                if( dloAxis.Length > 0 )
                {
                    DataItem gen = new DataItem();
                    Vertex3ArrayEx erg1 = new Vertex3ArrayEx();
                    // The whole element is calculated so that the outline of this field can be
                    // found by its "FIELD\path" tag. If no tag matches, erg stays null.
                    Main.elemCalc(Main.cfgGet("*ELEM*"), ref gen, ref erg1);
                    string field_view = "FIELD\\" + cpl.lst_key(stack, "\\");
                    erg = null;
                    for( int i = 0; i < erg1.len(); i++ )
                    {
                        Vertex2ArrayEx erg2 = erg1.getVertex2ArrayEx(i);
                        for( int j = 0; j < erg2.len(); j++ ) if( erg2.getVertexArrayEx(j).getStr() == field_view ) erg = erg2.getVertexArrayEx(j).getVl();
                    }
                }
                string[] parallel_keys;
                double? dlo_ang;
                double? dlo_x;
                foreach( string dlo_key in dloAxis )
                {
                    parallel_keys = cpl_elem_axis_parallel(Main.cfgGet("*ELEM*"), stack_str, dlo_key);
                    dlo_ang = null;
                    Main.cfgGet(new object[] { "*ELEM*", "FIELD", stack_str, "AXIS", dlo_key, "ANGLE" }, ref dlo_ang);
                    dlo_x = null;
                    // The DLO position is the outline's extreme x along the axis angle. Axes
                    // without an ANGLE are skipped.
                    if( dlo_ang != null ) dlo_x = Main.gVlExtmaxX(erg, (double)dlo_ang);
                    if( dlo_x != null ) Main.elemAxisDloSet(Main.cfgGet("*ELEM*"), stack_str, (double)dlo_x, parallel_keys, false);
                }
            }
            else
            {
                tree.set(CplArray.Append(stack, ""), "");
                Main.cfgSet(new object[] { "*ELEM*", "TREE" }, tree);
            }

            return (DataItem)Main.cfgGet("*ELEM*");
        }

        // <summary>
        // cpl_elem_img_get_axis
        // </summary>
        public static int cpl_elem_img_get_axis(Vertex3ArrayEx erg, Point3d px, string skey0)
        {
            int axis = -1;
            DataItem axis_tree = cpl_elem_axis_filter(erg);
            if( axis_tree == null ) axis_tree = new DataItem();
            VertexArray px_dis = new VertexArray();
            DataKey skey = new DataKey();
            skey.set(skey0);
            DataItem node_tree = axis_tree.get(skey);
            object[] axis_keys = new object[] { };
            if( node_tree != null ) node_tree.getKeyList(ref axis_keys);
            axis_keys = CplArray.Remove(axis_keys, "");
            foreach( int axis_key in axis_keys )
            {
                VertexArray axis_ln = new VertexArray();
                if( axis_tree.get(new object[] { skey0, axis_key }, ref axis_ln) )
                {
                    Main.g2d(ref axis_ln);
                    px_dis.append(axis_ln);
                }
            }
            if( px_dis.len() > 0 )
            {
                Vertex vn = Main.gVlNear(px_dis, px);
                foreach( int axis_key in axis_keys )
                {
                    VertexArray px_dis0 = new VertexArray(vn);
                    VertexArray px_dis1 = new VertexArray();
                    axis_tree.get(new object[] { skey0, axis_key }, ref px_dis1);
                    Main.g2d(ref px_dis1);
                    double rndl = double.MaxValue;
                    // If _RNDL is not configured, the tolerance is double.MaxValue, so every axis
                    // matches and the last axis key is returned.
                    Main.cfgGet("_RNDL", ref rndl);
                    if( px_dis0.Equal(px_dis1, rndl) ) axis = axis_key;
                }
            }
            return axis;
        }

        // <summary>
        // cpl_elem_img_get_field
        // </summary>
        public static string[] cpl_elem_img_get_field( Vertex3ArrayEx erg, Point3d px, string[] stack0 )
        {
            string[] stack = new string[] { };
            if( !cpl_elem_field_compoundp(stack0) )
            {
                for( int i = 0; i < erg.len(); i++ )
                {
                    Vertex2ArrayEx erg1 = erg.getVertex2ArrayEx(i);
                    for( int j = 0; j < erg1.len(); j++ )
                    {
                        if( erg1.getVertexArrayEx(j).getStr().GetType() == typeof(string) )
                        {
                            string[] str0 = erg1.getVertexArrayEx(j).getStr().Split("\\".ToCharArray());
                            // The tag "FIELD\0\1" becomes the path {"0","1"}. It must be exactly
                            // one level deeper than stack0.
                            string[] str = CplArray.RemoveAt(str0, 0);
                            VertexArray vl = erg1.getVertexArrayEx(j).getVl();
                            bool tt_a = ( "FIELD" == (string)str0[0] );
                            bool tt_b = ( str.Length == ( stack0.Length + 1 ) );
                            bool tt_c = Main.gVlPtInside(vl, px);
                            if( tt_a && tt_b && tt_c ) stack = str;
                        }
                    }
                }
            }
            return stack;
        }

        // <summary>
        // ath_elem_reset
        // </summary>
        public static void ath_elem_reset()
        {
            DataItem node_tree = Main.cfgGet("*ATH_ELEM*");
            object[] node_keys = new object[] { };
            if( node_tree != null ) node_tree.getKeyList(ref node_keys);
            string section = "";
            if( node_keys.Length > 0 ) section = (string)node_keys[0];

            if( System.Windows.Forms.MessageBox.Show(Main.getMsg("ATH_DRAW_020", "Alle Einstellungen zuruecksetzen"), "ATHENA", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes )
            {
                VertexArray vl = new VertexArray();
                // VL is saved before the rebuild and restored after it, so the reset does not lose
                // the picked outline.
                Main.cfgGet(new object[] { "*ELEM*", "VL" }, ref vl);
                DataItem elem = Main.elemUpd2011();
                Main.cfgSet("*ELEM*", elem);
                Main.cfgSet(new object[] { "*ELEM*", "VL" }, vl);

                Ename pGe = new Ename();
                if( Main.editObj(ref pGe, "ELEM") )
                {
                    DtaFilePointer pt = DtaFilePointer.open(DtaType.Dwg, DtaFilePointer.kReadWrite, pGe, null);
                    pt.set(new object[] { "", "NAME" }, "");
                    pt.set(new object[] { "", "ORDER" }, "");
                    pt.set(new object[] { "", "LABEL" }, "");
                    pt.set(new object[] { "", "OBJ" }, null);
                    pt.lobjSet(new object[] { "", "CREATE" }, (double)Main.acadGetVar("cdate"));
                    pt.lobjSet(new object[] { "", "CHANGE" }, (double)Main.acadGetVar("cdate"));
                }
                Main.elemInit();
            }
        }

        // <summary>
        // cpl_dcl_image_elem
        // </summary>
        public void cpl_dcl_image_elem(DataItem obj, DataItem parm)
        {
            if( obj == null ) return;
            object[] keys = new object[] { };
            if( obj.get("GEN") != null ) obj.get("GEN").getKeyList(ref keys);
            foreach( string key in keys ) obj.set(key, obj.get(new object[] { "GEN", key }));
            VertexArray erg = new VertexArray();
            if( !obj.get("VL", ref erg) && obj.get("OUTL", ref erg) ) obj.set("VL", erg);
            displayImage1.gdx().clear();
            cpl_dcl_image_elem(displayImage1.gdx(), obj, parm);
            displayImage1.Invalidate();
        }

        #endregion
    }
}
