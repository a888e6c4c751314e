/*
 * Fills and reacts to the transom, receptor and join tabs of a front dialog, reading and writing
 * the data of the FRONT object being edited. Each defaults method sets m_defaults_is_running,
 * opens the FRONT data file through Main.editObj and DtaFilePointer.open, and reads the current
 * choice from the "*FRONT*" configuration. It replaces that choice with the first valid key when
 * it is not in the list, stores it back, refills the list and labels, redraws the preview through
 * imageFront, then closes its pointers and clears the flag. The action methods return at once
 * while that flag is set, so control changes made while filling are ignored. Otherwise they write
 * the user's change to the configuration or the data file and call the matching defaults method to
 * redraw the tab.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia
{
namespace Dialoge
{
    public partial class FrontPlusDlg : SolriNia.Basics.CplForm
    {
        
        /// <summary>
        /// Rebuilds the transom tab from stored data. When no FRONT object is being edited, fpFP
        /// stays a default-constructed pointer and every later read goes through it.
        /// </summary>
        private void transomDefaults() {

            // Filling the list box and setting checkboxes below can raise control events, and the
            // action handlers return early while this flag is true.
            m_defaults_is_running = true;

            Ename entFP = new Ename();
            DtaFilePointer fpFP = new DtaFilePointer();
            if ( Main.editObj(ref entFP, "FRONT") ){
                fpFP = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite , entFP );
            }

            // The build object's pointer is opened only when the configuration names one, and it
            // is closed at the end together with fpFP.
            Ename entBu = new Ename();
            Main.cfgGet( new object[] {"*FRONT*", "BUILD"}, ref entBu );

            DtaFilePointer fpBu = new DtaFilePointer();
            if ( !Ename.isNullOrEmpty(entBu)) {
                fpBu = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite, entBu);
            }

            // The keys of this DataItem are the transom types and its values are the display texts
            // added to transomTypeLb below.
            DataItem transom_types = transomTypes(fpFP);

            bool isDiffer = false;
            // The first read uses a string seed. If it fails, it is retried with an int seed. A
            // successful retry sets isDiffer, which sends later reads to the TRANSOM/DIFFER/number
            // branch instead of TRANSOM/type.
            object transom_type = "";
            if ( !Main.cfgGet(new System.Object[] {"*FRONT*","TRANSOM","TYPE"}, ref transom_type ) )
            {
                transom_type = 0;
                isDiffer = Main.cfgGet(new System.Object[] {"*FRONT*","TRANSOM","TYPE"}, ref transom_type );
            }
            
            object [] transom_type_lst = new object[0];
            if (transom_types!=null) transom_types.getKeyList(ref transom_type_lst );
            
            
            // Array.IndexOf compares with Equals, so a boxed int 2 matches a key 2. An unknown
            // stored value falls back to the first key, and isDiffer then depends only on whether
            // that key is an int. With an empty key list the stored value is kept as it is.
            if ((transom_type_lst.Length != 0) &&
                (System.Array.IndexOf(transom_type_lst,transom_type) ==-1)
                )
            {
                transom_type = transom_type_lst[0];
                isDiffer = transom_type is int;
            }
            
            // The corrected type is written back so that the action handlers and later refreshes
            // read the same value.
            Main.cfgSet(new System.Object[] {"*FRONT*","TRANSOM","TYPE"}, transom_type );

            transomTypeLb.Items.Clear();

            // The key list is read again in the same order used to add rows, so row index and key
            // index stay equal. The SelectedIndex lookup below relies on this.
            transom_type_lst = new object[0];
            if (transom_types != null) transom_types.getKeyList(ref transom_type_lst    );
            foreach (object transom_key in transom_type_lst ) {

                string transom_string = "";
                transom_types.get(transom_key, ref transom_string);

                bool is_bar = false;
                Ename key_bar_ent = new Ename();
                // Int keys point to per-number data under TRANSOM/DIFFER, and named keys point to
                // TRANSOM/key. This is the same split as the isDiffer branch further down.
                if ( transom_key.GetType() == typeof(Int32) )
                    is_bar = fpFP.get(new System.Object[] {"TRANSOM","DIFFER",transom_key,"BAR","OBJ"}, ref key_bar_ent);
                else
                    is_bar = fpFP.get(new System.Object[] {"TRANSOM", transom_key, "BAR","OBJ"}, ref key_bar_ent );
                
                bool is_glazing = false;
                Ename key_glazing_ent = new Ename();
                if ( transom_key.GetType() == typeof(Int32) )
                    is_glazing = fpFP.get(new System.Object[]{"TRANSOM","DIFFER",transom_key,"GLAZING","OBJ"},ref key_glazing_ent );
                else
                    is_glazing = fpFP.get(new System.Object[]{"TRANSOM", transom_key, "GLAZING","OBJ"},ref key_glazing_ent );
                                
                // Two marker columns come before a tab. The first shows "*" when a bar object is
                // stored and the second when a glazing object is stored; for example, bar only
                // gives "* \tText".
                transom_string = ((is_bar)? "*" : " ") + ((is_glazing)? "*" : " ") + "\t" + transom_string;
                transomTypeLb.Items.Add(transom_string);
            }
                        
            // The row is selected only when the type is non-empty and present in the key list.
            // Otherwise the freshly cleared list keeps no selection.
            if ( transom_type.ToString().Length>0 && CplArray.Contains(transom_type_lst, transom_type) ) {
                transomTypeLb.SelectedIndex = CplArray.IndexOf(transom_type_lst, transom_type);
            }
            
            Ename bar_ent = new Ename();
            Ename glazing_ent = new Ename();
            DataItem bar_dta = new DataItem();
            DataItem glazing_dta = new DataItem();
            double width = 0.0, depth=0.0;
            // Bar and glazing objects, their parameter data and the width and depth are read from
            // one place for the chosen type. Missing values leave the empty or zero defaults set
            // just above.
            if (isDiffer)
            {
                fpFP.get(new System.Object[] {"TRANSOM","DIFFER",transom_type,"BAR","OBJ"},ref bar_ent );
                bar_dta = fpFP.get(new System.Object[] {"TRANSOM","DIFFER",transom_type,"BAR","PARM"});
                fpFP.lobjGet(new System.Object[] {"TRANSOM","DIFFER",transom_type,"WIDTH"},ref width );
                fpFP.lobjGet(new System.Object[] {"TRANSOM","DIFFER",transom_type,"DEPTH"},ref depth );

                fpFP.get(new System.Object[] {"TRANSOM","DIFFER",transom_type,"GLAZING","OBJ"},ref glazing_ent );
                glazing_dta = fpFP.get(new System.Object[] {"TRANSOM","DIFFER",transom_type,"GLAZING","PARM"});
            }
            else
            {
                fpFP.get(new System.Object[] {"TRANSOM",transom_type,"BAR","OBJ"},ref bar_ent );
                bar_dta = fpFP.get(new System.Object[] {"TRANSOM",transom_type,"BAR","PARM"});
                fpFP.lobjGet(new System.Object[] {"TRANSOM", transom_type, "WIDTH"},ref width );
                fpFP.lobjGet(new System.Object[] {"TRANSOM", transom_type, "DEPTH"},ref depth );

                fpFP.get(new System.Object[] {"TRANSOM", transom_type, "GLAZING","OBJ"},ref glazing_ent );
                glazing_dta = fpFP.get(new System.Object[] {"TRANSOM", transom_type, "GLAZING","PARM"});
            }
            
            string formatted_val = "";
            // Both sizes are shown with the dialog's current format from getFormat(), passing
            // "kFloat" and 1 to LabelFormatVal.
            Methods.LabelFormatVal(ref formatted_val, width,"kFloat", 1, (lFormat)getFormat() );
            widthTransomTabLbl.Text = formatted_val;

            formatted_val = "";
            Methods.LabelFormatVal(ref formatted_val, depth,"kFloat", 1, (lFormat)getFormat() );
            depthTransomTabLbl.Text = formatted_val;
            
            // The preview is shown when at least one of bar or glazing is set. Each checkbox and
            // label reflects only its own object, and an unset one is cleared.
            if (!Ename.isNullOrEmpty(bar_ent) || !Ename.isNullOrEmpty(glazing_ent) ) {
                if (!Ename.isNullOrEmpty(bar_ent)) {
                    isBarTransomTabChk.Checked = true;
                    barLabelTransomTabLbl.Text = Main.lobjLabel(bar_ent, "-1");
                }
                else {
                    isBarTransomTabChk.Checked = false;
                    barLabelTransomTabLbl.Text = "";
                }

                if (!Ename.isNullOrEmpty(glazing_ent)) {
                    isGlazingTransomTabChk.Checked = true;
                    glazingLabelTransomTabLbl.Text = Main.lobjLabel(glazing_ent, "-1");
                }
                else {
                    isGlazingTransomTabChk.Checked = false;
                    glazingLabelTransomTabLbl.Text = "";
                }

                barImgTransomTabDp.Visible = true;
                imageBarFront(this.barImgTransomTabDp, bar_ent, bar_dta, glazing_ent, glazing_dta );
            }
            else {
                // With neither object stored, everything is cleared and the preview control is
                // hidden rather than drawn empty.
                isBarTransomTabChk.Checked = false;
                barLabelTransomTabLbl.Text = "";
                isGlazingTransomTabChk.Checked = false;
                glazingLabelTransomTabLbl.Text = "";
                barImgTransomTabDp.Visible = false;
            }
            
            // transom_lst holds the axis numbers highlighted in the preview. The count of
            // intermediate transoms comes from TRANSOM/INT/NBR, and the head sits one above it.
            // For example, NBR = 3 gives intermediates 1 to 3, sill 0 and head 4.
            int [] transom_lst = new int[0];

            int isBase = 0, isInt = 0;
            fpFP.lobjGet(new object[] {"TRANSOM", "INT", "NBR"}, ref isBase );
            isInt = isBase + 1;
                        
            // An "as string" cast of an int type gives null, so the named comparisons below fail
            // for DIFFER numbers. Those numbers are handled first by isDiffer.
            if (isDiffer)
                transom_lst = new []{(int)transom_type};
            else if ("INT"==transom_type as string ) {
                // "INT" highlights the numbers 1 to isBase, leaving out any number listed under
                // TRANSOM/DIFFER because those have their own settings. For example, NBR = 3 with
                // DIFFER holding 2 gives {1, 3}.
                for (int ix=0; ix<isBase; ix++) {

                    object [] diff = new object[0];
                    if (fpFP!=null) fpFP.dir( new System.Object[] {"TRANSOM","DIFFER"}, ref diff );

                    if (!CplArray.Contains(diff, (object)(ix+1)) ) transom_lst = CplArray.Append(transom_lst,(ix+1) );
                }
            }
            else if ("SILL"==transom_type as string )
                transom_lst = new int[]{0};
            else if ("HEAD"==transom_type as string )
                transom_lst = new int[]{isInt};
                                            
            // This preview description puts imageFront into transom mode, relative to the axis,
            // with the numbers in transom_lst marked as active.
            DataItem f_mode = new DataItem();
            f_mode.set("MODE","TRANSOM");
            f_mode.set(new object[] {"TRANSOM","REL"},"AXIS");
            f_mode.set(new object[] {"TRANSOM","ACT"},transom_lst);
            f_mode.set(new object[] {"TRANSOM","TYPE"},"INT");
            f_mode.set(new object[] {"TRANSOM","MODE"},"AXIS");
            
            imageFront(fpFP, f_mode );
            
            // Both pointers are closed before the flag is cleared, so handlers woken after this
            // point see the data already written.
            DtaFilePointer.close(ref fpBu);
            DtaFilePointer.close(ref fpFP);

            m_defaults_is_running = false;
        }
        
        /// <summary>
        /// Handles receptor tab events, named by key: "receptorType", "isBar" and "barEdit".
        /// Changes are written to the configuration or the FRONT data, and receptorDefaults then
        /// redraws the tab. It does nothing while a defaults method is running.
        /// </summary>
        private void receptorAction(string key)
        {
            if (m_defaults_is_running)
                return;
                         
            Ename entFP = new Ename();
            DtaFilePointer fpFP = new DtaFilePointer();
            if ( Main.editObj(ref entFP, "FRONT") ){
                fpFP = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite , entFP );
            }

            Ename entBu = new Ename();
            Main.cfgGet( new object[] {"*FRONT*", "BUILD"}, ref entBu );

            DtaFilePointer fpBu = new DtaFilePointer();
            if ( !Ename.isNullOrEmpty(entBu)) {
                fpBu = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite, entBu);
            }

            // Called with the build pointer on each event. When no build is configured, this is
            // the default-constructed pointer.
            buildRenumberPrefix(fpBu);

            DataItem receptor_map = receptorMap(fpFP);
                        
            // Types with no entry in receptor_map are set to null in receptor_types.
            // receptorDefaults filters the same way, so the key list read again below lines up row
            // for row with receptorTypeLb.
            DataItem receptor_types = FrontDlg.cpl_front_receptor_types();

            string receptor_type = "";
            Main.cfgGet( new object[] {"*FRONT*","RECEPTOR"}, ref receptor_type );

            Ename barEnt = new Ename();
            // The bar object is looked up only when a receptor type is configured. Otherwise
            // barEnt stays empty and serves as the default choice in ObjSelect.
            if (receptor_type.ToString().Length>0 )
                fpFP.get(new object[] {"RECEPTOR", receptor_type, "BAR","OBJ"}, ref barEnt );

            object [] receptor_type_lst = new object[0];
            if (receptor_types!=null) receptor_types.getKeyList(ref receptor_type_lst );
            
            foreach (object xx in receptor_type_lst ) {
                if (receptor_map.get(xx)==null)
                    receptor_types.set(xx, null);
            }
            
            if (key=="receptorType")
            {
                // The list box index is used directly as an index into the filtered key list.
                int ix = receptorTypeLb.SelectedIndex;

                receptor_type_lst = new object[0];
                if (receptor_types!=null) receptor_types.getKeyList(ref receptor_type_lst );

                object receptorKey = receptor_type_lst[ix];
                // The configuration is changed and the tab refreshed only when a different type is
                // chosen, so clicking the current row does nothing.
                if ( (string)(receptorKey) != (string)(receptor_type) ) 
                {
                    Main.cfgSet(new System.Object[] {"*FRONT*","RECEPTOR"}, receptorKey );
                    
                    receptorDefaults();                    
                }
            }
            else if (key=="isBar")
            {
                // When checked, the user picks a bar, with the dialog handle as owner and the
                // current bar as default. If nothing is picked, nothing is stored, and the refresh
                // below then sets the checkbox back from the stored data.
                if (isBarReceptorTabChk.Checked)
                {
                    Ename bar = new Ename();
                    bar = LanlaVo.LspDlg.ObjSelect("BAR",barEnt, Handle.ToInt64() );
                    
                    if (!Ename.isNullOrEmpty(bar) ) {
                        
                        barEnt = bar ;
                        
                        // The bar's parameters are stored next to the object. receptorDefaults
                        // reads that PARM entry and passes it to imageBarFront for the preview.
                        DataItem barParm = ath.barParmGet(barEnt);
                        
                        fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","OBJ"}, barEnt );
                        fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","PARM"}, barParm );
            
                    }
                }
                else
                {
                    // Unchecking removes both the object and its parameters, so the list marker
                    // and preview disappear on refresh.
                    fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","OBJ"}, null );
                    fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","PARM"}, null );
                }
                
                receptorDefaults();
                
            }
            else if (key=="barEdit")
            {
                // Same selection as the "isBar" branch but without the checkbox. The tab is
                // refreshed only when a bar was actually picked.
                Ename bar = new Ename();
                bar = LanlaVo.LspDlg.ObjSelect("BAR",barEnt, Handle.ToInt64() );
                
                if (!Ename.isNullOrEmpty(bar) ) {
                    
                    barEnt = bar ;
                    
                    DataItem barParm = ath.barParmGet(barEnt);
                    
                    fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","OBJ"}, barEnt );
                    fpFP.lobjSet(new System.Object[] {"RECEPTOR",receptor_type,"BAR","PARM"}, barParm );
        
                    receptorDefaults();
                }
            }

            // Both pointers opened at the top are closed on every path through the branches above.
            DtaFilePointer.close(ref fpBu);
            DtaFilePointer.close(ref fpFP);

            return;
        }
        
        /// <summary>
        /// Rebuilds the receptor tab. It filters types by receptorMap, corrects the configured
        /// type, marks the rows that have a bar, shows the sizes and bar preview, and draws the
        /// front in receptor mode.
        /// </summary>
        private void receptorDefaults()
        {

            m_defaults_is_running = true;
            
            Ename entFP = new Ename();
            DtaFilePointer fpFP = new DtaFilePointer();
            if ( Main.editObj(ref entFP, "FRONT") ){
                fpFP = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite , entFP );
            }

            Ename entBu = new Ename();
            Main.cfgGet( new object[] {"*FRONT*", "BUILD"}, ref entBu );

            DtaFilePointer fpBu = new DtaFilePointer();
            if ( !Ename.isNullOrEmpty(entBu)) {
                fpBu = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite, entBu);
            }

            DataItem receptor_map = receptorMap(fpFP);
            
            DataItem receptor_types = FrontDlg.cpl_front_receptor_types();

            object [] receptor_type_lst = new object[0];
            if (receptor_types!=null) receptor_types.getKeyList(ref receptor_type_lst );
            
            // The foreach casts each key to string, so the receptor type keys must all be strings.
            foreach (string xx in receptor_type_lst ) {
                if (receptor_map.get(xx)==null)
                    receptor_types.set(xx, null);
            }
            
            string receptor_type = "";
            Main.cfgGet( new object[] {"*FRONT*","RECEPTOR"}, ref receptor_type );

            
            receptor_type_lst = new object[0];
            if (receptor_types!=null) receptor_types.getKeyList(ref receptor_type_lst );
            // An unknown configured type falls back to the first available key. With no keys, the
            // configured value is kept, and if it is empty the disabled branch below runs.
            if ((receptor_type_lst.Length!=0) && !(CplArray.Contains(receptor_type_lst, (object)receptor_type)) )
                receptor_type = (string)(receptor_type_lst[0]);
            
            Main.cfgSet(new System.Object[] {"*FRONT*","RECEPTOR"}, receptor_type );

            receptorTypeLb.Items.Clear();

            receptor_type_lst = new object[0];
            if (receptor_types!=null) receptor_types.getKeyList(ref receptor_type_lst );
            foreach (string receptorKey in receptor_type_lst ) {

                string receptor_string = "";
                receptor_types.get(receptorKey, ref receptor_string);
                
                Ename barEnt = new Ename();
                bool is_bar = fpFP.get(new System.Object[] {"RECEPTOR",receptorKey, "BAR","OBJ"},ref barEnt );
                
                // A leading "*" marks each type that has a bar object stored, followed by a tab
                // and the display text.
                receptor_string = ((is_bar)? "*" : " ") + "\t" + receptor_string;

                receptorTypeLb.Items.Add(receptor_string);
                
            }
            
            // A non-empty type fills sizes, checkbox, label and preview. An empty one clears them
            // and disables the list, checkbox and edit button.
            if (receptor_type.Length>0 )
            {

                if ( receptor_type.Length>0 && CplArray.Contains(receptor_type_lst, (object)receptor_type) )
                    receptorTypeLb.SelectedIndex = CplArray.IndexOf(receptor_type_lst, (object)receptor_type);
            
                double width = 0.0, depth=0.0;
                fpFP.lobjGet(new System.Object[] {"RECEPTOR", receptor_type,"WIDTH"},ref width );
                fpFP.lobjGet(new System.Object[] {"RECEPTOR", receptor_type,"DEPTH"},ref depth );
            
                Ename barEnt = new Ename();
                fpFP.get(new System.Object[] {"RECEPTOR", receptor_type, "BAR","OBJ"},ref barEnt );
                DataItem barParm = fpFP.get(new System.Object[] {"RECEPTOR", receptor_type, "BAR","PARM"});
            
            
                string formatted_val = "";
                Methods.LabelFormatVal(ref formatted_val, width,"kFloat", 1, (lFormat)getFormat() );
                widthReceptorTabLbl.Text = formatted_val;

                formatted_val = "";
                Methods.LabelFormatVal(ref formatted_val, depth,"kFloat", 1, (lFormat)getFormat() );
                depthReceptorTabLbl.Text = formatted_val;
            
            
                // The preview is drawn only when a bar exists, passing the stored PARM and no
                // glazing. Otherwise the preview control is hidden.
                if (!Ename.isNullOrEmpty(barEnt) ) {
                    isBarReceptorTabChk.Checked = true;
                    barLabelReceptorTabLbl.Text = Main.lobjLabel(barEnt, "-1");
                    
                    barImgReceptorTabDp.Visible = true;
                    imageBarFront(this.barImgReceptorTabDp, barEnt, barParm, null, null );
                }
                else {
                    isBarReceptorTabChk.Checked = false;
                    barLabelReceptorTabLbl.Text = "";

                    barImgReceptorTabDp.Visible = false;
                }
            }
            else
            {
                receptorTypeLb.Enabled = false;
                
                widthReceptorTabLbl.Text = "";
                depthReceptorTabLbl.Text = "";
        
                isBarReceptorTabChk.Checked = false;
                isBarReceptorTabChk.Enabled = false;
                barEditReceptorTabBtn.Enabled = false;
                barLabelReceptorTabLbl.Text = "";
            
                barImgReceptorTabDp.Visible = false;
            }
            
            // The preview runs in MAIN mode with RECEPTOR as its sub-mode, naming the current
            // type. The type may be an empty string when none is available.
            DataItem f_mode = new DataItem();
            f_mode.set("MODE","MAIN");
            f_mode.set("MAIN_MODE","RECEPTOR");
            f_mode.set("RECEPTOR",receptor_type);
            
            imageFront(fpFP, f_mode );

            DtaFilePointer.close(ref fpBu);
            DtaFilePointer.close(ref fpFP);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles join tab events, named by key. It first rebuilds the same selection that the
        /// defaults method shows: bar type, join type, continuous bar, adjacent bar, selected cuts
        /// and their data. It then changes the configuration or the ATTACH data for that key and
        /// calls joinDefaults where a redraw is needed.
        /// </summary>
        private void joinAction(string key)
        {
            if (m_defaults_is_running)
                return;
            
            Ename entFP = new Ename();
            DtaFilePointer fpFP = new DtaFilePointer();
            if ( Main.editObj(ref entFP, "FRONT") ){
                fpFP = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite , entFP );
            }

            string bar_type = "";
            Main.cfgGet( new object[] {"*FRONT*", "ATTACH", "BAR_TYPE"}, ref bar_type );

            DataItem join_types = joinTypes();                        

            string j_type = "";
            Main.cfgGet(new object[] {"*FRONT*","JOIN","TYPE"}, ref j_type ) ;
            
            string j_t = "";
            // The configured letter selects the data branch. For example, "L" reads under
            // ATTACH/L_JOIN/bar_type, and any other value uses an empty branch name.
            if ( "T" == (j_type) )              j_t = "T_JOIN";
            else if ( ("I" == (j_type)) )       j_t = "I_JOIN";
            else if ( ("L" == (j_type)) )       j_t = "L_JOIN";
            else                                j_t = "";
            
            
            // The continuous bars are the entries under ATTACH/join/bar type. A configured bar not
            // in that list is replaced by the first entry; with no entries it is kept.
            object [] cont_bar_labels = new object[0];
            if (fpFP!=null) fpFP.dir( new System.Object[] {"ATTACH",j_t,bar_type},ref cont_bar_labels );
            
            Ename cont_bar = new Ename();
            Main.cfgGet(new object[] {"*FRONT*","JOIN","CONT"}, ref cont_bar );
            if ( !CplArray.Contains(cont_bar_labels, (object)cont_bar) && cont_bar_labels.Length>0)
                cont_bar = (Ename)(cont_bar_labels[0]);

            // The adjacent bars are listed below the chosen continuous bar, with the same fallback
            // to the first entry.
            object [] adj_bar_labels = new object[0];
            if (fpFP!=null)
                fpFP.dir( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar},ref adj_bar_labels );
            
            Ename adj_bar = new Ename();
            Main.cfgGet(new object[] {"*FRONT*","JOIN","ADJ"}, ref adj_bar );
            if ( !CplArray.Contains(adj_bar_labels, (object)adj_bar) && adj_bar_labels.Length>0)
                adj_bar = (Ename)(adj_bar_labels[0]);
            

            Ename bgr_cont = new Ename(), bgr_adj = new Ename();
            object [] cuts = new String[0];
            // Background objects and the cut names are read only when the pointer and both bars
            // exist. Otherwise cuts stays an empty array.
            if (fpFP!=null &&
                !Ename.isNullOrEmpty(cont_bar) &&
                !Ename.isNullOrEmpty(adj_bar) )
            {
                fpFP.get( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"BGR_CONT"},ref bgr_cont );
                fpFP.get( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"BGR_ADJ" },ref bgr_adj  );
                fpFP.dir( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ"}, ref cuts );
            }

            // cut_sel holds every selected cut name. cut is the first of them and is the key used
            // by the single-cut reads and writes below.
            string [] cut_sel = new string[0];
            Main.cfgGet(new object[] {"*FRONT*","JOIN","CUT"}, ref cut_sel );
            string cut = (cut_sel.Length!=0)? cut_sel[0] : "";
            
            // _dta_z holds the ADJ side of the first selected cut and _dta_s the CONT side. A null
            // result is replaced by an empty DataItem, so the get calls below can run without
            // checks.
            DataItem _dta_z = new DataItem();
            if (!Ename.isNullOrEmpty(cont_bar) &&
                !Ename.isNullOrEmpty(adj_bar) &&
                cut.Length>0 )
            {                
                _dta_z = fpFP.get(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut});
            }
            if (_dta_z == null) _dta_z = new DataItem();
            
            DataItem _dta_s = new DataItem();
            if (!Ename.isNullOrEmpty(cont_bar) &&
                !Ename.isNullOrEmpty(adj_bar) &&
                cut.Length>0 )
            {                
                _dta_s = fpFP.get(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut});
            }
            if (_dta_s == null) _dta_s = new DataItem();
            
            CplMap_Unsorted<string,string> _modes_z = new CplMap_Unsorted<string,string>();
            CplMap_Unsorted<string,string> _modes_s = new CplMap_Unsorted<string,string>();
            
            System.Collections.Generic.SortedList<string,string> notches_z = new System.Collections.Generic.SortedList<string,string>();
            System.Collections.Generic.SortedList<string,string> notches_s = new System.Collections.Generic.SortedList<string,string>();
                        
            if (!Ename.isNullOrEmpty(cont_bar) && !Ename.isNullOrEmpty(adj_bar) && cut.Length>0)
            {
                string cut_z = "";
                _dta_z.get("CUT",ref cut_z );

                string cut_s = "";
                _dta_s.get("CUT",ref cut_s );
                
                // The "Standard" entry is added only when the bar has notches. Its empty key sorts
                // first in the SortedList, so it is always at index 0.
                notches_z = cpl.bar_cut_notch(adj_bar);
                if (notches_z.Count>0) notches_z.Add("", Main.getMsg("ATH_C3D_008","Standard"));

                notches_s = cpl.bar_cut_notch(cont_bar);
                if (notches_s.Count>0) notches_s.Add("", Main.getMsg("ATH_C3D_008","Standard"));
                                
                // A CUTLINE entry under the cut changes which cut line modes bar_cutline_modes
                // offers for that side.
                bool isAttChr_z = (fpFP.get(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut,"CUTLINE"}) != null);
                                
                _modes_z = cpl.bar_cutline_modes(cut_z,isAttChr_z);
            
                bool isAttChr_s = (fpFP.get(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut,"CUTLINE"}) != null);
                
                _modes_s = cpl.bar_cutline_modes(cut_s,isAttChr_s); 
            }
                        
            // These keys are the cut type commands handled by the tl_keys branch below.
            string [] tl_keys = new string[]{"Z","S","X","0","1","G","/","<","N"};
            
            if (key=="barType")
            {
                // The combo index is looked up in the barTypes() key list, so its rows must follow
                // that key order. The configuration changes only for a different bar type.
                int ix = barTypeCb.SelectedIndex;

                object [] bar_lst = new object[0];
                if (barTypes()!=null) barTypes().getKeyList(ref bar_lst );

                string key_val = (string)(bar_lst[ix]);

                if (key_val != bar_type)
                {
                    Main.cfgSet(new object[] {"*FRONT*","ATTACH", "BAR_TYPE"}, key_val );
                    
                    joinDefaults();
                }                
            }
            else if (key=="joinType")
            {
                // The join type is stored and the tab refreshed even when the same type is picked
                // again.
                int ix = joinTypeCb.SelectedIndex;

                object [] j_lst = new object[0];
                if (join_types!=null) join_types.getKeyList(ref j_lst );

                string key_val = (string)(j_lst[ix]);

                Main.cfgSet(new object[] {"*FRONT*","JOIN", "TYPE"}, key_val );
                
                joinDefaults();
            }
            else if (key=="contLst")
            {
                // The combo index is used directly as an index into cont_bar_labels, so the rows
                // must follow that directory order. The same holds for adjLst and adj_bar_labels.
                int ix = contLstCb.SelectedIndex;
                Ename entKey = (Ename)(cont_bar_labels[ix]);

                if (!(entKey).Equals(cont_bar) )
                {
                    Main.cfgSet(new object[] {"*FRONT*","JOIN", "CONT"}, entKey );

                    joinDefaults();
                }

            }
            else if (key=="is_cont_bgr")
            {

            }
            else if (key=="adjLst")
            {
                int ix = adjLstCb.SelectedIndex;
                Ename adj = (Ename)(adj_bar_labels[ix]);

                if (!(adj).Equals(adj_bar) )
                {
                    Main.cfgSet(new object[] {"*FRONT*","JOIN", "ADJ"}, adj );
                    
                    joinDefaults();
                }
            }
            else if (key=="isAdjBgr")
            {

            }
            else if (key=="cutLst")
            {            
                string [] list_cut = new string[0];

                // Each selected row index is mapped to a name in cuts. When nothing is selected,
                // null is stored, so the next read gives an empty cut_sel and an empty cut.
                int [] sel_lses = new int[cutLstLb.SelectedIndices.Count];
                cutLstLb.SelectedIndices.CopyTo(sel_lses,0 );

                for (int ix = 0; ix<sel_lses.Length; ix++)
                    list_cut = CplArray.Append(list_cut,(string)(cuts[sel_lses[ix]]) );
                
                Main.cfgSet(new object[] {"*FRONT*","JOIN", "CUT"}, (list_cut.Length!=0)? list_cut : null );
                    
                joinDefaults();
                
            }
            else if (key=="w")
            {
            }
            else if (key=="dist1")
            {
                // off has one element from the start, so off[0] is valid when no OFF is stored.
                // The entered distance replaces dist only if the text box yields a value, and
                // setVal shows it again.
                double [] off = new double[1];
                _dta_s.get("OFF",ref off );
                
                string cut_type = ""; 
                _dta_s.get("CUT",ref cut_type );
                
                double dist = off[0];
                dist1Tb.getVal(ref dist );
                dist1Tb.setVal(dist );

                // With several cuts selected, the CONT offsets of every cut whose cut type equals
                // this one are gathered, so the change test below sees all of them.
                if (cut_sel.Length>1) {
                    foreach (string cut_k in cut_sel) {
                        string type_k = "";
                        fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k,"CUT"},ref type_k );
                        
                        if (cut_type==type_k) {
                            double [] off_k = new double[0];
                            if (fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k,"OFF"},ref off_k ) )
                                off = CplArray.Append(off,off_k );
                        }
                    }
                }
                
                // The offset is written only when some gathered offset differs from the entered
                // distance. For example, entering 5 against {5,5} changes nothing.
                if (CplArray.SetDiff(off,new double[]{dist}).Length>0) {
                                    
                    // Each matching cut gets all its stored offsets replaced by dist while keeping
                    // their count; for example, {2, 3} with dist 5 becomes {5, 5}. When a cut has
                    // no stored offsets, the count is taken from off as it stands.
                    foreach (string cut_k in cut_sel) {
                        string type_k = "";
                        fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k,"CUT"},ref type_k );
                                
                        if (cut_type==type_k) {
                            double [] off_k = new double[0];
                            if (fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k,"OFF"},ref off_k ) ) {
                                off = off_k;
                                off_k = new double[0];
                            }
                                                                            
                            for (int cnt = 0; cnt<off.Length; cnt++)
                                off_k = CplArray.InsertAt(off_k,0,dist );

                            fpFP.lobjSet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k,"OFF"},off_k );
                        }
                    }     

                    joinDefaults();
                }
            }
            else if (key=="mode1")
            {
                // The combo index picks a key from the CONT side modes. An index past the end
                // leaves mode empty and nothing is written, and only the first selected cut is
                // changed.
                int ix = mode1Cb.SelectedIndex;
                
                string mode = "";
                if (_modes_s.Keys.Length>ix)
                    mode = _modes_s.Keys[ix];
                
                if (mode.Length>0)
                    fpFP.lobjSet(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut,"MODE"},mode );
            }
            else if (key=="notch1")
            {
                // Index 0 is the "Standard" entry with an empty key, so choosing it writes
                // nothing.
                int ix = notch1Cb.SelectedIndex;
                
                string notch = "";
                if (notches_z.Count>ix)
                    notch = notches_z.Keys[ix];
                
                if (notch.Length>0)
                    fpFP.lobjSet(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut,"NOTCH"},notch );
            }
            else if (tl_keys!=null  && CplArray.Contains(tl_keys, key))
            {
                // cut_lst starts with the clicked type and is extended by cpl.lst_cons_uniq with
                // each selected cut's current ADJ type. Data is rewritten only when the list holds
                // more than the clicked key.
                string cut_key = key;                
                
                string [] cut_lst = new []{cut_key};
                foreach (string cut_k in cut_sel) {                    
                    string cut_t = "";
                    fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"CUT"},ref cut_t );
                    cut_lst = cpl.lst_cons_uniq(cut_t,cut_lst);
                }
                
                if (cut_lst.Length>1)
                {
                
                    // The ADJ side gets the new cut's default data and the CONT side gets the data
                    // of the reversed cut. The CONT side is left unchanged for T joins.
                    _dta_z = cpl.bar_cut_data_set(cut_key);
                    
                    string cut_rev = cut_key;
                    Main.matCutRevers(ref cut_rev );
                    _dta_s = cpl.bar_cut_data_set(cut_rev);

                    foreach (string cut_k in cut_sel) {
                        fpFP.lobjSet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k},_dta_z );
                        
                        if ("T_JOIN"!=(j_t) )
                            fpFP.lobjSet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"CONT",cut_k},_dta_s );
                    }
                    
                    joinDefaults();
                }
            }
            else if (key=="dist0")
            {
                // Same as the "dist1" branch but for the ADJ side of the selected cuts, using
                // dist0Tb.
                double [] off = new double[1];
                _dta_z.get("OFF",ref off );
                
                string cut_type = ""; 
                _dta_z.get("CUT",ref cut_type );
                
                double dist = off[0];
                dist0Tb.getVal(ref dist );
                dist0Tb.setVal(dist );

                if (cut_sel.Length>1) {
                    foreach (string cut_k in cut_sel) {
                        string type_k = "";
                        fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"CUT"},ref type_k );
                        
                        if (cut_type==type_k) {
                            double [] off_k = new double[0];
                            if (fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"OFF"},ref off_k ) )
                                off = CplArray.Append(off,off_k );
                        }
                    }
                }
                
                if (CplArray.SetDiff(off,new double[]{dist}).Length>0) {
                                    
                    foreach (string cut_k in cut_sel) {
                        string type_k = "";
                        fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"CUT"},ref type_k );
                                
                        if (cut_type==type_k) {
                            double [] off_k = new double[0];
                            if (fpFP.lobjGet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"OFF"},ref off_k ) ) {
                                off = off_k;
                                off_k = new double[0];
                            }
                                                                            
                            for (int cnt = 0; cnt<off.Length; cnt++)
                                off_k = CplArray.InsertAt(off_k,0,dist );

                            fpFP.lobjSet( new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"OFF"},off_k );
                        }
                    }     

                    joinDefaults();
                }
            }
            else if (key=="mode0")
            {
                // Unlike "mode1", the chosen ADJ mode is written to every selected cut.
                int ix = mode0Cb.SelectedIndex;
                
                string mode = "";
                if (_modes_z.Keys.Length>ix)
                    mode = _modes_z.Keys[ix];
                
                if (mode.Length>0)
                    foreach (string cut_k in cut_sel)
                        fpFP.lobjSet(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut_k,"MODE"},mode );
            }
            else if (key=="notch0")
            {
                int ix = notch0Cb.SelectedIndex;
                
                string notch = "";
                // As with "notch1", index 0 is the "Standard" entry whose empty key writes
                // nothing.
                if (notches_s.Count>ix)
                    notch = notches_s.Keys[ix];
                
                if (notch.Length>0)
                    fpFP.lobjSet(new System.Object[] {"ATTACH",j_t,bar_type,cont_bar,adj_bar,"ADJ",cut,"NOTCH"},notch );
            }
            else if (key=="joinEdit")
            {              
                // The current join is copied into the join editor. Its result is copied back into
                // the FRONT data and the tab refreshed only when C3dJoinDlg.joinMenu returns true.
                frontToJoin(entFP, j_type, bar_type, cont_bar, adj_bar);
                    
                if (C3dJoinDlg.joinMenu() )
                {                
                    frontFromJoin(entFP, j_type, bar_type, cont_bar, adj_bar);
                    joinDefaults();
                }                        
            }

            // Only fpFP was opened in this method, so it is the only pointer closed.
            DtaFilePointer.close(ref fpFP);
                
        }
        
        /// <summary>
        /// Recomputes the front's nodes before opening its data, corrects the configured join type
        /// to a valid key, stores it and refills the join type combo.
        /// </summary>
        private void joinDefaults0()
        {
            m_defaults_is_running = true;

            Ename entFP = new Ename();
            DtaFilePointer fpFP = new DtaFilePointer();
            if ( Main.editObj(ref entFP, "FRONT") ){
                FrontDlg.front_calc_nodes( entFP);
                fpFP = DtaFilePointer.open(DtaType.microStnDta, DtaFilePointer.kReadWrite , entFP );
            }
            
            DataItem j_type = joinTypes();
            
            string j_typeKey = "";
            Main.cfgGet(new object[] {"*FRONT*","JOIN","TYPE"}, ref j_typeKey ) ;
            
            object [] j_lst = new object[0];
            if (j_type!=null) j_type.getKeyList(ref j_lst );
            
            // An unknown configured join type falls back to the first key, and ToString() turns
            // that key into the stored string.
            if ((j_lst.Length!=0) && (System.Array.IndexOf(j_lst,j_typeKey) ==-1)    )
                j_typeKey = j_lst[0].ToString();
            
            Main.cfgSet(new object[] {"*FRONT*","JOIN","TYPE"}, j_typeKey ) ;

            joinTypeCb.Items.Clear();
            
            // A row is added only when the text lookup succeeds. joinAction maps SelectedIndex
            // through the same key list, so rows line up with keys only while every lookup
            // succeeds.
            for (int ix=0; ix<j_lst.Length; ix++) {
                
                string join_str = "";
                if (j_type.get(j_lst[ix],ref join_str ) )
                    joinTypeCb.Items.Add(join_str);
            }

            DtaFilePointer.close(ref fpFP);
            
            m_defaults_is_running = false;
        }       
        
    }
}
}
