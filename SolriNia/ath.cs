/*
 * Static helpers that read and build keyed data trees through the Cpl_Net data layer. They format
 * barlist button captions, fetch or rebuild bar parameters for a poly, filter a fixed catalogue of
 * positioning symbols, list selectable layers, classify entities and map plan caption attribute
 * tags. No method keeps state between calls: data comes in as file pointers, entity names or
 * DataItem trees and goes out as new strings, arrays or DataItem trees. Pointers a method opens
 * itself are closed or disposed before it returns, while bar_bt_label leaves the pointer its
 * caller passes untouched. barParmGet relies on bar_parmp to decide whether to consult the shared
 * "*BAR_PARM*" configuration entry, and plan_caption_att_name resolves tags against the table from
 * plan_caption_att, whose first column matches the keys plan_att_label0 fills.
 */
using System;
using System.Collections.Generic;

namespace SolriNia
{
/// <summary>
/// Has no fields; every member is a static method, so the class only groups these helpers.
/// </summary>
public class ath
{
    
    /// <summary>
    /// Chooses where a button's label and order come from by testing marker keys under grp/bt in a
    /// fixed order: TOP, FROMGRP, XREF, FROMOBJ, and otherwise the button's own LABEL and ORDER;
    /// only the first marker found counts. FROMOBJ requires GEN to be a subtree and takes the label
    /// from objLabel and the order from GEN/ORDER, falling back to GEN/BST. Material text is read
    /// before the choice and kept in every branch except XREF. A null pointer returns a bare empty
    /// string rather than three empty parts.
    /// </summary>
    public static string bar_bt_label(Cpl_Net.DtaFilePointer obj, 
                                      string grp, 
                                      string bt,
                                      string country)
    {
        // get label, order and text for one barlist button
        
        // import parm 
        // grp:     barlist group
        // bt:      beam type
        
        // export parm
        // return:  "labeltext;order;text"
        //          labeltext     "" = not available,   "???" = undefined
        //          order         "" = not available
        //          text          "" = not available
        
        if (obj == null) return "";

		// Each part stays empty when its lookup fails, so a missing key shows up as an empty field
		// in the joined result.
		string label = "";
		string order = "";
		string text = "";

        // The MAT entry is passed with the country to matBez and replaced by its result; when MAT
        // is absent, text stays empty.
        if (obj.lobjGet(new object[] {grp, bt, "MAT"}, ref text))
            text = Cpl_Net.Main.matBez(text, country);
        
        // The TOP marker sits one level deeper, under an empty key; its value names a second
        // group, grp2, which supplies label and order.
        if (obj.get(new object[] {grp, bt, "", "TOP"}) != null)
        {
            string grp2 = "";
            if (obj.lobjGet(new object[] {grp, bt, "", "TOP"}, ref grp2))
            {
                // Both calls get the original grp together with grp2; if TOP exists but its value
                // cannot be read as a string, label and order stay empty.
                label = cpl.bar_bt_label0 (obj, grp, grp2, country);
                order = cpl.bar_bt_order0 (obj, grp, grp2);

            }
        }
        else if (obj.get (new object[] {grp, bt, "", "FROMGRP"}) != null)
        {
        	// label and order of referenced group
            if (!obj.lobjGet (new object[] {"", "LABEL"}, ref label) )  obj.lobjGet ("LABEL", ref label);
            // LABEL and ORDER are tried first under an empty key of the passed pointer and then at
            // its top level; these reads do not use grp or bt, so every FROMGRP button read from
            // the same pointer gets the same label and order. Only the label goes through bezGet;
            // order is returned as read.
            if (!obj.lobjGet (new object[] {"", "ORDER"}, ref order) )  obj.lobjGet ("ORDER", ref order);
            label = Cpl_Net.Main.bezGet (label, country);

        }
        else if (obj.get (new object[] {grp, bt, "XREF"}) != null)
        {
        	// label and order of XREF group
            using (Cpl_Net.DtaFilePointer fp0 = Cpl_Net.DtaFilePointer.lobjOpen(obj.get (new object[] {grp, bt, "XREF"})))
            {
                // When lobjOpen returns null, label, order and text keep their earlier values, so
                // the material text read above is still returned.
                if (fp0 != null)
                {
                    fp0.lobjGet (new object[] {"", "LABEL"}, ref label);
                    label = Cpl_Net.Main.bezGet(label, country);
                    // The "> " prefix is added in both cases: a label whose localized form comes
                    // back empty shows as "> ???", and a label "Beam" shows as "> Beam".
                    if (label.Length == 0)   label = "???";      // skip undefined labels
                    label = "> " + label;
                    
                    fp0.lobjGet (new object[] {"", "ORDER"}, ref order);

                    // Text is cleared so an XREF button never shows the material read from the
                    // calling group.
                    text = "";
                }
            }
            
        }
        else if (obj.get (new object[] {grp, bt, "", "FROMOBJ"}) != null)
        {
			// GEN from opened object
			Cpl_Net.DataItem x0 = obj.get (new object[] {grp, bt, "GEN"});
			
			// "GEN" must be existing and a subtree
			if (x0 != null && x0.isDir() == true)
			{
				// label from opened object 
				label = Cpl_Net.Main.objLabel (x0, country);
					
                // check order from BARPARM then from BARLST
				if (!obj.lobjGet (new object[] {grp, bt, "GEN", "ORDER"}, ref order)) 
					obj.lobjGet (new object[] {grp, bt, "GEN", "BST"}, ref order);
				
			}
            	
        }
        else
        {
        	// label and order are inside group bt
            obj.lobjGet (new object[] {grp, bt, "LABEL"}, ref label);
            // In the fallback branch label and order are plain entries of the button itself; only
            // the label is localized, and missing entries leave empty fields.
            label = Cpl_Net.Main.bezGet (label, country);

            obj.lobjGet (new object[] {grp, bt, "ORDER"}, ref order);
           
        }
        // Parts are joined with a space followed by a tab: label "A", order "3", text "S" give "A
        // \t3 \tS", so splitting on the tab leaves a trailing space on label and order.
        return label + " \t" + order + " \t" + text;
        

    }
    


	/// <summary>
	/// Starts from the bar parameters stored on the poly. When the poly carries any bar input key
	/// (see bar_parmp) and obj is not empty, BarParmDlg may replace them with the PARM entry of the
	/// shared "*BAR_PARM*" configuration. That entry is discarded first whenever its recorded OBJ
	/// differs from obj, so values recorded for another object are not kept. If the dialog returns
	/// false, the poly's parameters, possibly null, are returned.
	/// </summary>
	public static Cpl_Net.DataItem barParmGet (Cpl_Net.Ename obj)
	{
	    // get barparm, check existence and coincidence
	
	    // inport parm
	    // obj:     poly with barparm
	    
	    // export parm
	    // return:  barparm

        Cpl_Net.DtaFilePointer fp_obj= Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.POLY, Cpl_Net.DtaFilePointer.kReadWrite, 
                                               obj, null);

		// from poly
        Cpl_Net.DataItem bpm = null;
        // barParm0 is called twice, once to test for null and once to fetch its item for a null
        // key.
        if (Cpl_Net.Main.barParm0 (fp_obj) != null)
            bpm = Cpl_Net.Main.barParm0 (fp_obj).get((object)null);

        // check existing barparm
        if (ath.bar_parmp (fp_obj) == false) {   // dummy for compound
        
        } else if (Cpl_Net.Ename.isNullOrEmpty (obj) == false) {  // symbol from library
        
	        // check coincidence of barparm and barref
	        Cpl_Net.Ename relascRef = new Cpl_Net.Ename();
            // Reads the entity recorded with the last stored bar parameters so it can be compared
            // with obj.
            Cpl_Net.Main.cfgGet(new object[] {"*BAR_PARM*", "OBJ"}, ref relascRef);
            
            // Ename.Equals decides the match; a mismatch clears the whole "*BAR_PARM*" entry, PARM
            // included, before the dialog runs.
            if (!obj.Equals(relascRef)) {
            
                // discard barparm
                Cpl_Net.Main.cfgSet("*BAR_PARM*", null);
            
            }

	        // create new barparm from BarParmDlg
	        if (SolriNia.Dialoge.BarParmDlg.ath_bar_parm(obj))
	            bpm = Cpl_Net.Main.cfgGet (new object[] {"*BAR_PARM*", "PARM"});
        }

        // close takes the pointer by ref and runs on every path, because nothing returns between
        // open and here.
        Cpl_Net.DtaFilePointer.close(ref fp_obj);
	    return bpm;
	}

    /// <summary>
    /// Returns true when get finds a non-null item for at least one of six keys: PLANANG, PA,
    /// GLAZING, EXCHG, STRUT, STRETCH. Their order does not matter because res is only ever set to
    /// true. Only presence is tested, not values, and a null pointer fails every check and gives
    /// false.
    /// </summary>
    public static bool bar_parmp(Cpl_Net.DtaFilePointer fp_obj)
    {
        // test INPUT of existencing BARPARM
        
        // import parm
        // F:   primitive object
        
        // export parm
        // B:   true   = primitive with (any) BARPARM
        //      false  = (no) primitive without BARPARM
        
        bool res = false;
        Cpl_Net.DataKey key0 = new Cpl_Net.DataKey("PLANANG");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;
        key0 = new Cpl_Net.DataKey("PA");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;
        key0 = new Cpl_Net.DataKey("GLAZING");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;
        key0 = new Cpl_Net.DataKey("EXCHG");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;
        key0 = new Cpl_Net.DataKey("STRUT");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;
        key0 = new Cpl_Net.DataKey("STRETCH");
        if ((fp_obj!=null) && (fp_obj.get(key0) != null))   res = true;   
        return res;
    }
    

    /// <summary>
    /// Builds a fixed catalogue of 30 one-key DataItems and returns a new DataItem holding the
    /// entries whose USE list contains app and whose CODE list contains n. Example: n=5 and app "P"
    /// keep the P variants of ATH_LDR_1, ATH_LDR_1U, ATH_LDR_2 and ATH_LDR_2U plus POS_SYM_2M,
    /// POS_SYM_4M, POS_SYM_6M and POS_SYM_8M, eight keys in all. ATH_LDR_3 drops out because its
    /// CODE is only 7. An n or app matching nothing yields an empty item.
    /// </summary>
    public static Cpl_Net.DataItem dim_pos_sym_lst(int n, string app)
	{
        /* List of possible symbols for positioning POLY
		// !import parm:
		// n:	BARPARM->CODE
		// app:	usage within: 	G=gallery 
		//						P=plancon
        
        // !export parm:
		// H:	List of symbols
        */
        
		Cpl_Net.DataItem[] m_lst = new Cpl_Net.DataItem[30];
		// Each slot gets its own DataItem, so every catalogue entry is a separate tree with a
		// single top-level key; the filter below reads that key as the first element of
		// getKeyList.
		for (int i=0 ; i<m_lst.Length ; i++)  m_lst[i] = new Cpl_Net.DataItem();
		
		// management structure:		
		m_lst[0].set (new object[] {"ATH_LDR_1", "LABEL"},	Cpl_Net.Main.getMsg("BGLA48", "Einzeilig"));
		m_lst[0].set (new object[] {"ATH_LDR_1", "SLIDE"},	"ATH_POS(ATH_LDR_1G)");
		m_lst[0].set (new object[] {"ATH_LDR_1", "CODE"},	new int[] {7, 5, 3, 1});
		m_lst[0].set (new object[] {"ATH_LDR_1", "GRP"},	"ATH_LDR");
		m_lst[0].set (new object[] {"ATH_LDR_1", "USE"},	new string[] {"G"});
		// ROWS equals the digit in the key (1, 2 or 3); only ATH_LDR entries carry ROWS and
		// BASELINE.
		m_lst[0].set (new object[] {"ATH_LDR_1", "ROWS"},	1);
		// Every ATH_LDR entry has FRAME 0 under GEN; BASELINE is 1 for the U keys and 0 for the
		// others.
		m_lst[0].set (new object[] {"ATH_LDR_1", "GEN", "FRAME"},	0);
		m_lst[0].set (new object[] {"ATH_LDR_1", "GEN", "BASELINE"},	0);
	    
		m_lst[1].set (new object[] {"ATH_LDR_1", "LABEL"},	Cpl_Net.Main.getMsg("BGLA31", "Fuehrung einzeilig"));
		m_lst[1].set (new object[] {"ATH_LDR_1", "SLIDE"},	"ATH_POS(ATH_LDR_1)");
		m_lst[1].set (new object[] {"ATH_LDR_1", "CODE"},	new int[] {7, 5, 3, 1});
		m_lst[1].set (new object[] {"ATH_LDR_1", "GRP"},	"ATH_LDR");
		m_lst[1].set (new object[] {"ATH_LDR_1", "USE"},	new string[] {"P"});
		m_lst[1].set (new object[] {"ATH_LDR_1", "ROWS"},	1);
		m_lst[1].set (new object[] {"ATH_LDR_1", "GEN", "FRAME"},	0);
		m_lst[1].set (new object[] {"ATH_LDR_1", "GEN", "BASELINE"},	0);
	    
		m_lst[2].set (new object[] {"ATH_LDR_1U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA49", "Einzeilig, unterstrichen"));
		m_lst[2].set (new object[] {"ATH_LDR_1U", "SLIDE"},	"ATH_POS(ATH_LDR_1GU)");
		m_lst[2].set (new object[] {"ATH_LDR_1U", "CODE"},	new int[] {7, 5, 3, 1});
		m_lst[2].set (new object[] {"ATH_LDR_1U", "GRP"},	"ATH_LDR_U");
		m_lst[2].set (new object[] {"ATH_LDR_1U", "USE"},	new string[] {"G"});
		m_lst[2].set (new object[] {"ATH_LDR_1U", "ROWS"},	1);
		m_lst[2].set (new object[] {"ATH_LDR_1U", "GEN", "FRAME"},	0);
		m_lst[2].set (new object[] {"ATH_LDR_1U", "GEN", "BASELINE"},	1);
	    
		m_lst[3].set (new object[] {"ATH_LDR_1U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA50", "Fuehrung einzeilig, unterstrichen"));
		m_lst[3].set (new object[] {"ATH_LDR_1U", "SLIDE"},	"ATH_POS(ATH_LDR_1U)");
		m_lst[3].set (new object[] {"ATH_LDR_1U", "CODE"},	new int[] {7, 5, 3, 1});
		m_lst[3].set (new object[] {"ATH_LDR_1U", "GRP"},	"ATH_LDR_U");
		m_lst[3].set (new object[] {"ATH_LDR_1U", "USE"},	new string[] {"P"});
		m_lst[3].set (new object[] {"ATH_LDR_1U", "ROWS"},	1);
		m_lst[3].set (new object[] {"ATH_LDR_1U", "GEN", "FRAME"},	0);
		m_lst[3].set (new object[] {"ATH_LDR_1U", "GEN", "BASELINE"},	1);
	    
		m_lst[4].set (new object[] {"ATH_LDR_2", "LABEL"},	Cpl_Net.Main.getMsg("BGLA51", "Zweizeilig"));
		m_lst[4].set (new object[] {"ATH_LDR_2", "SLIDE"},	"ATH_POS(ATH_LDR_2G)");
		// Two-row entries drop code 1 and three-row entries keep only code 7, so fewer n values
		// offer an entry as ROWS grows.
		m_lst[4].set (new object[] {"ATH_LDR_2", "CODE"},	new int[] {7, 5, 3});
		m_lst[4].set (new object[] {"ATH_LDR_2", "GRP"},	"ATH_LDR");
		m_lst[4].set (new object[] {"ATH_LDR_2", "USE"},	new string[] {"G"});
		m_lst[4].set (new object[] {"ATH_LDR_2", "ROWS"},	2);
		m_lst[4].set (new object[] {"ATH_LDR_2", "GEN", "FRAME"},	0);
		m_lst[4].set (new object[] {"ATH_LDR_2", "GEN", "BASELINE"},	0);
	    
		m_lst[5].set (new object[] {"ATH_LDR_2", "LABEL"},	Cpl_Net.Main.getMsg("BGLA32", "Fuehrung zweizeilig"));
		m_lst[5].set (new object[] {"ATH_LDR_2", "SLIDE"},	"ATH_POS(ATH_LDR_2)");
		m_lst[5].set (new object[] {"ATH_LDR_2", "CODE"},	new int[] {7, 5, 3});
		m_lst[5].set (new object[] {"ATH_LDR_2", "GRP"},	"ATH_LDR");
		m_lst[5].set (new object[] {"ATH_LDR_2", "USE"},	new string[] {"P"});
		m_lst[5].set (new object[] {"ATH_LDR_2", "ROWS"},	2);
		m_lst[5].set (new object[] {"ATH_LDR_2", "GEN", "FRAME"},	0);
		m_lst[5].set (new object[] {"ATH_LDR_2", "GEN", "BASELINE"},	0);
	    
		m_lst[6].set (new object[] {"ATH_LDR_2U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA52", "Zweizeilig, unterstrichen"));
		m_lst[6].set (new object[] {"ATH_LDR_2U", "SLIDE"},	"ATH_POS(ATH_LDR_2GU)");
		m_lst[6].set (new object[] {"ATH_LDR_2U", "CODE"},	new int[] {7, 5, 3});
		m_lst[6].set (new object[] {"ATH_LDR_2U", "GRP"},	"ATH_LDR_U");
		m_lst[6].set (new object[] {"ATH_LDR_2U", "USE"},	new string[] {"G"});
		m_lst[6].set (new object[] {"ATH_LDR_2U", "ROWS"},	2);
		m_lst[6].set (new object[] {"ATH_LDR_2U", "GEN", "FRAME"},	0);
		m_lst[6].set (new object[] {"ATH_LDR_2U", "GEN", "BASELINE"},	1);
	    
		m_lst[7].set (new object[] {"ATH_LDR_2U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA53", "Fuehrung zweizeilig, unterstrichen"));
		m_lst[7].set (new object[] {"ATH_LDR_2U", "SLIDE"},	"ATH_POS(ATH_LDR_2U)");
		m_lst[7].set (new object[] {"ATH_LDR_2U", "CODE"},	new int[] {7, 5, 3});
		m_lst[7].set (new object[] {"ATH_LDR_2U", "GRP"},	"ATH_LDR_U");
		m_lst[7].set (new object[] {"ATH_LDR_2U", "USE"},	new string[] {"P"});
		m_lst[7].set (new object[] {"ATH_LDR_2U", "ROWS"},	2);
		m_lst[7].set (new object[] {"ATH_LDR_2U", "GEN", "FRAME"},	0);
		m_lst[7].set (new object[] {"ATH_LDR_2U", "GEN", "BASELINE"},	1);
	    
		m_lst[8].set (new object[] {"ATH_LDR_3", "LABEL"},	Cpl_Net.Main.getMsg("BGLA54", "Dreizeilig"));
		m_lst[8].set (new object[] {"ATH_LDR_3", "SLIDE"},	"ATH_POS(ATH_LDR_3G)");
		m_lst[8].set (new object[] {"ATH_LDR_3", "CODE"},	new int[] {7});
		m_lst[8].set (new object[] {"ATH_LDR_3", "GRP"},	"ATH_LDR");
		m_lst[8].set (new object[] {"ATH_LDR_3", "USE"},	new string[] {"G"});
		m_lst[8].set (new object[] {"ATH_LDR_3", "ROWS"},	3);
		m_lst[8].set (new object[] {"ATH_LDR_3", "GEN", "FRAME"},	0);
		m_lst[8].set (new object[] {"ATH_LDR_3", "GEN", "BASELINE"},	0);
	    
		m_lst[9].set (new object[] {"ATH_LDR_3", "LABEL"},	Cpl_Net.Main.getMsg("BGLA33", "Fuehrung dreizeilig"));
		m_lst[9].set (new object[] {"ATH_LDR_3", "SLIDE"},	"ATH_POS(ATH_LDR_3)");
		m_lst[9].set (new object[] {"ATH_LDR_3", "CODE"},	new int[] {7});
		m_lst[9].set (new object[] {"ATH_LDR_3", "GRP"},	"ATH_LDR");
		m_lst[9].set (new object[] {"ATH_LDR_3", "USE"},	new string[] {"P"});
		m_lst[9].set (new object[] {"ATH_LDR_3", "ROWS"},	3);
		m_lst[9].set (new object[] {"ATH_LDR_3", "GEN", "FRAME"},	0);
		m_lst[9].set (new object[] {"ATH_LDR_3", "GEN", "BASELINE"},	0);
	    
		m_lst[10].set (new object[] {"ATH_LDR_3U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA55", "Dreizeilig, unterstrichen"));
		m_lst[10].set (new object[] {"ATH_LDR_3U", "SLIDE"},	"ATH_POS(ATH_LDR_3GU)");
		m_lst[10].set (new object[] {"ATH_LDR_3U", "CODE"},	new int[] {7});
		m_lst[10].set (new object[] {"ATH_LDR_3U", "GRP"},	"ATH_LDR_U");
		m_lst[10].set (new object[] {"ATH_LDR_3U", "USE"},	new string[] {"G"});
		m_lst[10].set (new object[] {"ATH_LDR_3U", "ROWS"},	3);
		m_lst[10].set (new object[] {"ATH_LDR_3U", "GEN", "FRAME"},	0);
		m_lst[10].set (new object[] {"ATH_LDR_3U", "GEN", "BASELINE"},	1);
	    
		m_lst[11].set (new object[] {"ATH_LDR_3U", "LABEL"},	Cpl_Net.Main.getMsg("BGLA56", "Fuehrung dreizeilig, unterstrichen"));
		m_lst[11].set (new object[] {"ATH_LDR_3U", "SLIDE"},	"ATH_POS(ATH_LDR_3U)");
		m_lst[11].set (new object[] {"ATH_LDR_3U", "CODE"},	new int[] {7});
		m_lst[11].set (new object[] {"ATH_LDR_3U", "GRP"},	"ATH_LDR_U");
		m_lst[11].set (new object[] {"ATH_LDR_3U", "USE"},	new string[] {"P"});
		m_lst[11].set (new object[] {"ATH_LDR_3U", "ROWS"},	3);
		m_lst[11].set (new object[] {"ATH_LDR_3U", "GEN", "FRAME"},	0);
		m_lst[11].set (new object[] {"ATH_LDR_3U", "GEN", "BASELINE"},	1);
	    
		// The POS_SYM entries are all usable in both G and P and come in pairs whose M key shares
		// GRP, message key and FRAME. In each pair the plain key takes the lower codes (3, or 3
		// and 1) and the M key the higher (7, or 7 and 5), so for a single n at most one key of a
		// pair is returned.
		m_lst[12].set (new object[] {"POS_SYM_2", "LABEL"},	Cpl_Net.Main.getMsg("BGLA40", "Abgerundet"));
		m_lst[12].set (new object[] {"POS_SYM_2", "SLIDE"},	"ATH_POS(POS_SYM_2)");
		m_lst[12].set (new object[] {"POS_SYM_2", "CODE"},	new int[] {3, 1});
		m_lst[12].set (new object[] {"POS_SYM_2", "GRP"},	"POS_SYM_A");
		m_lst[12].set (new object[] {"POS_SYM_2", "USE"},	new string[] {"G", "P"});
		// POS_SYM entries set only FRAME under GEN and no ROWS, so reading ROWS or BASELINE from
		// them finds nothing.
		m_lst[12].set (new object[] {"POS_SYM_2", "GEN", "FRAME"},	6);
	    
		m_lst[13].set (new object[] {"POS_SYM_2M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA40", "Abgerundet"));
		m_lst[13].set (new object[] {"POS_SYM_2M", "SLIDE"},	"ATH_POS(POS_SYM_2M)");
		m_lst[13].set (new object[] {"POS_SYM_2M", "CODE"},	new int[] {7, 5});
		m_lst[13].set (new object[] {"POS_SYM_2M", "GRP"},	"POS_SYM_A");
		m_lst[13].set (new object[] {"POS_SYM_2M", "USE"},	new string[] {"G", "P"});
		m_lst[13].set (new object[] {"POS_SYM_2M", "GEN", "FRAME"},	6);
	    
		m_lst[14].set (new object[] {"POS_SYM_1", "LABEL"},	Cpl_Net.Main.getMsg("BGLA34", "Abgerundet, geteilt"));
		m_lst[14].set (new object[] {"POS_SYM_1", "SLIDE"},	"ATH_POS(POS_SYM_1)");
		m_lst[14].set (new object[] {"POS_SYM_1", "CODE"},	new int[] {3});
		m_lst[14].set (new object[] {"POS_SYM_1", "GRP"},	"POS_SYM_AT");
		m_lst[14].set (new object[] {"POS_SYM_1", "USE"},	new string[] {"G", "P"});
		m_lst[14].set (new object[] {"POS_SYM_1", "GEN", "FRAME"},	38);
	    
		m_lst[15].set (new object[] {"POS_SYM_1M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA34", "Abgerundet, geteilt"));
		m_lst[15].set (new object[] {"POS_SYM_1M", "SLIDE"},	"ATH_POS(POS_SYM_1M)");
		m_lst[15].set (new object[] {"POS_SYM_1M", "CODE"},	new int[] {7});
		m_lst[15].set (new object[] {"POS_SYM_1M", "GRP"},	"POS_SYM_AT");
		m_lst[15].set (new object[] {"POS_SYM_1M", "USE"},	new string[] {"G", "P"});
		m_lst[15].set (new object[] {"POS_SYM_1M", "GEN", "FRAME"},	38);
	    
		m_lst[16].set (new object[] {"POS_SYM_4", "LABEL"},	Cpl_Net.Main.getMsg("BGLA35", "Rechteck"));
		m_lst[16].set (new object[] {"POS_SYM_4", "SLIDE"},	"ATH_POS(POS_SYM_4)");
		m_lst[16].set (new object[] {"POS_SYM_4", "CODE"},	new int[] {3, 1});
		m_lst[16].set (new object[] {"POS_SYM_4", "GRP"},	"POS_SYM_R");
		m_lst[16].set (new object[] {"POS_SYM_4", "USE"},	new string[] {"G", "P"});
		m_lst[16].set (new object[] {"POS_SYM_4", "GEN", "FRAME"},	5);
	    
		m_lst[17].set (new object[] {"POS_SYM_4M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA35", "Rechteck"));
		m_lst[17].set (new object[] {"POS_SYM_4M", "SLIDE"},	"ATH_POS(POS_SYM_4M)");
		m_lst[17].set (new object[] {"POS_SYM_4M", "CODE"},	new int[] {7, 5});
		m_lst[17].set (new object[] {"POS_SYM_4M", "GRP"},	"POS_SYM_R");
		m_lst[17].set (new object[] {"POS_SYM_4M", "USE"},	new string[] {"G", "P"});
		m_lst[17].set (new object[] {"POS_SYM_4M", "GEN", "FRAME"},	5);
	    
		m_lst[18].set (new object[] {"POS_SYM_3", "LABEL"},	Cpl_Net.Main.getMsg("BGLA36", "Rechteck, vertikal geteilt"));
		m_lst[18].set (new object[] {"POS_SYM_3", "SLIDE"},	"ATH_POS(POS_SYM_3)");
		m_lst[18].set (new object[] {"POS_SYM_3", "CODE"},	new int[] {3});
		m_lst[18].set (new object[] {"POS_SYM_3", "GRP"},	"POS_SYM_RV");
		m_lst[18].set (new object[] {"POS_SYM_3", "USE"},	new string[] {"G", "P"});
		m_lst[18].set (new object[] {"POS_SYM_3", "GEN", "FRAME"},	37);
	    
		m_lst[19].set (new object[] {"POS_SYM_3M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA36", "Rechteck, vertikal geteilt"));
		m_lst[19].set (new object[] {"POS_SYM_3M", "SLIDE"},	"ATH_POS(POS_SYM_3M)");
		m_lst[19].set (new object[] {"POS_SYM_3M", "CODE"},	new int[] {7});
		m_lst[19].set (new object[] {"POS_SYM_3M", "GRP"},	"POS_SYM_RV");
		m_lst[19].set (new object[] {"POS_SYM_3M", "USE"},	new string[] {"G", "P"});
		m_lst[19].set (new object[] {"POS_SYM_3M", "GEN", "FRAME"},	37);
	    
		m_lst[20].set (new object[] {"POS_SYM_5", "LABEL"},	Cpl_Net.Main.getMsg("BGLA37", "Rechteck, horizontal geteilt"));
		m_lst[20].set (new object[] {"POS_SYM_5", "SLIDE"},	"ATH_POS(POS_SYM_5)");
		m_lst[20].set (new object[] {"POS_SYM_5", "CODE"},	new int[] {3});
		m_lst[20].set (new object[] {"POS_SYM_5", "GRP"},	"POS_SYM_RH");
		m_lst[20].set (new object[] {"POS_SYM_5", "USE"},	new string[] {"G", "P"});
		m_lst[20].set (new object[] {"POS_SYM_5", "GEN", "FRAME"},	21);
	    
		m_lst[21].set (new object[] {"POS_SYM_5M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA37", "Rechteck, horizontal geteilt"));
		m_lst[21].set (new object[] {"POS_SYM_5M", "SLIDE"},	"ATH_POS(POS_SYM_5M)");
		m_lst[21].set (new object[] {"POS_SYM_5M", "CODE"},	new int[] {7});
		m_lst[21].set (new object[] {"POS_SYM_5M", "GRP"},	"POS_SYM_RH");
		m_lst[21].set (new object[] {"POS_SYM_5M", "USE"},	new string[] {"G", "P"});
		m_lst[21].set (new object[] {"POS_SYM_5M", "GEN", "FRAME"},	21);
	    
		m_lst[22].set (new object[] {"POS_SYM_6", "LABEL"},	Cpl_Net.Main.getMsg("BGLA38", "Kreis"));
		m_lst[22].set (new object[] {"POS_SYM_6", "SLIDE"},	"ATH_POS(POS_SYM_6)");
		m_lst[22].set (new object[] {"POS_SYM_6", "CODE"},	new int[] {3, 1});
		m_lst[22].set (new object[] {"POS_SYM_6", "GRP"},	"POS_SYM_K");
		m_lst[22].set (new object[] {"POS_SYM_6", "USE"},	new string[] {"G", "P"});
		m_lst[22].set (new object[] {"POS_SYM_6", "GEN", "FRAME"},	2);
	    
		m_lst[23].set (new object[] {"POS_SYM_6M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA38", "Kreis"));
		m_lst[23].set (new object[] {"POS_SYM_6M", "SLIDE"},	"ATH_POS(POS_SYM_6M)");
		m_lst[23].set (new object[] {"POS_SYM_6M", "CODE"},	new int[] {7, 5});
		m_lst[23].set (new object[] {"POS_SYM_6M", "GRP"},	"POS_SYM_K");
		m_lst[23].set (new object[] {"POS_SYM_6M", "USE"},	new string[] {"G", "P"});
		m_lst[23].set (new object[] {"POS_SYM_6M", "GEN", "FRAME"},	2);
	    
		m_lst[24].set (new object[] {"POS_SYM_7", "LABEL"},	Cpl_Net.Main.getMsg("BGLA39", "Kreis, geteilt"));
		m_lst[24].set (new object[] {"POS_SYM_7", "SLIDE"},	"ATH_POS(POS_SYM_7)");
		m_lst[24].set (new object[] {"POS_SYM_7", "CODE"},	new int[] {3});
		m_lst[24].set (new object[] {"POS_SYM_7", "GRP"},	"POS_SYM_KH");
		m_lst[24].set (new object[] {"POS_SYM_7", "USE"},	new string[] {"G", "P"});
		m_lst[24].set (new object[] {"POS_SYM_7", "GEN", "FRAME"},	18);
	    
		m_lst[25].set (new object[] {"POS_SYM_7M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA39", "Kreis, geteilt"));
		m_lst[25].set (new object[] {"POS_SYM_7M", "SLIDE"},	"ATH_POS(POS_SYM_7M)");
		m_lst[25].set (new object[] {"POS_SYM_7M", "CODE"},	new int[] {7});
		m_lst[25].set (new object[] {"POS_SYM_7M", "GRP"},	"POS_SYM_KH");
		m_lst[25].set (new object[] {"POS_SYM_7M", "USE"},	new string[] {"G", "P"});
		m_lst[25].set (new object[] {"POS_SYM_7M", "GEN", "FRAME"},	18);
	    
		m_lst[26].set (new object[] {"POS_SYM_8", "LABEL"},	Cpl_Net.Main.getMsg("BGLA57", "Rhombus"));
		m_lst[26].set (new object[] {"POS_SYM_8", "SLIDE"},	"ATH_POS(POS_SYM_8)");
		m_lst[26].set (new object[] {"POS_SYM_8", "CODE"},	new int[] {3, 1});
		m_lst[26].set (new object[] {"POS_SYM_8", "GRP"},	"POS_SYM_T");
		m_lst[26].set (new object[] {"POS_SYM_8", "USE"},	new string[] {"G", "P"});
		m_lst[26].set (new object[] {"POS_SYM_8", "GEN", "FRAME"},	3);
	    
		m_lst[27].set (new object[] {"POS_SYM_8M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA57", "Rhombus"));
		m_lst[27].set (new object[] {"POS_SYM_8M", "SLIDE"},	"ATH_POS(POS_SYM_8M)");
		m_lst[27].set (new object[] {"POS_SYM_8M", "CODE"},	new int[] {7, 5});
		m_lst[27].set (new object[] {"POS_SYM_8M", "GRP"},	"POS_SYM_T");
		m_lst[27].set (new object[] {"POS_SYM_8M", "USE"},	new string[] {"G", "P"});
		m_lst[27].set (new object[] {"POS_SYM_8M", "GEN", "FRAME"},	3);
	    
		m_lst[28].set (new object[] {"POS_SYM_9", "LABEL"},	Cpl_Net.Main.getMsg("BGLA58", "Rhombus, geteilt"));
		m_lst[28].set (new object[] {"POS_SYM_9", "SLIDE"},	"ATH_POS(POS_SYM_9)");
		m_lst[28].set (new object[] {"POS_SYM_9", "CODE"},	new int[] {3});
		m_lst[28].set (new object[] {"POS_SYM_9", "GRP"},	"POS_SYM_TH");
		m_lst[28].set (new object[] {"POS_SYM_9", "USE"},	new string[] {"G", "P"});
		m_lst[28].set (new object[] {"POS_SYM_9", "GEN", "FRAME"},	19);
	    
		m_lst[29].set (new object[] {"POS_SYM_9M", "LABEL"},	Cpl_Net.Main.getMsg("BGLA58", "Rhombus, geteilt"));
		m_lst[29].set (new object[] {"POS_SYM_9M", "SLIDE"},	"ATH_POS(POS_SYM_9M)");
		m_lst[29].set (new object[] {"POS_SYM_9M", "CODE"},	new int[] {7});
		m_lst[29].set (new object[] {"POS_SYM_9M", "GRP"},	"POS_SYM_TH");
		m_lst[29].set (new object[] {"POS_SYM_9M", "USE"},	new string[] {"G", "P"});
		m_lst[29].set (new object[] {"POS_SYM_9M", "GEN", "FRAME"},	19);
        
        
        // Each kept entry is stored in this new item under its catalogue key, giving one top-level
        // key per matching symbol.
        Cpl_Net.DataItem new_sym_lst = new Cpl_Net.DataItem();
        object[] key0;
        string[] use;
        int[] code;
        Cpl_Net.DataKey xp;
        Cpl_Net.DataItem xi;
        for (int i=0 ; i<m_lst.Length ; i++)
        {
			key0 = new object[0];
			// Every slot was filled above, so key0 holds the entry's single top-level key at index
			// 0.
			if (m_lst[i] != null) m_lst[i].getKeyList (ref key0);
			use = new string[0];
			// use and code start as empty arrays, so an entry missing USE or CODE fails the Length
			// checks and is skipped.
			m_lst[i].get(new object[] {key0[0], "USE"}, ref use);
			code = new int[0];
			m_lst[i].get(new object[] {key0[0], "CODE"}, ref code);
            
            // Array.IndexOf compares elements by equality, so app must equal "G" or "P" exactly,
            // case included, and n must equal one of the listed codes.
            if ((use.Length > 0) && (Array.IndexOf(use, app) != -1) && (code.Length > 0) && (Array.IndexOf(code, n) != -1))
            {   
            	// A DataKey of the single top-level name fetches the entry's subtree (LABEL,
            	// SLIDE, CODE, GRP, USE, ROWS, GEN) for the result.
            	xp = new Cpl_Net.DataKey();
            	xp.set(new object[] {key0[0]});
        	  	xi = m_lst[i].get(xp);
				new_sym_lst.set(key0[0], xi);   		
                        
            }
        }
        return new_sym_lst;
        
	}


	/// <summary>
	/// Returns the names from matLayerAll, sorted, with DEFPOINTS, ASHADE and the layer configured
	/// under SYSTEM/AFENSTER removed. Names are matched upper-cased but returned in their original
	/// spelling. Example: from {"Wall", "defpoints", "Beam"}, "defpoints" upper-cases to DEFPOINTS
	/// and is removed, so the result is {"Beam", "Wall"}.
	/// </summary>
	public static string[] dim_pos_layer()
	{
		// list of possible layers
		
		// import parm
		
		
		// export parm 
		// string[] HStrLayer

		string[] n_list = Cpl_Net.Main.matLayerAll();
		// everything upper case		
		string[] upper_list = new string[n_list.Length];
		// upper_list stays index-aligned with n_list, so an index found in upper_list picks the
		// original-case name to remove.
		for (int i=0; i<n_list.Length ; i++)
			upper_list[i] = n_list[i].ToUpper();
		
		string afenster = "";
		// The name read here is compared as read against the upper-cased list, so it only matches
		// when matLayer returns it in upper case.
		Cpl_Net.Main.matLayer("SYSTEM", "AFENSTER", ref afenster);
		string[] lst = {"DEFPOINTS", "ASHADE", afenster};
		
		for (int i=0; i<lst.Length ; i++)
		{
		      // Each name in lst removes at most one entry; the Length test skips the search once
		      // the list is empty.
		      if (upper_list.Length > 0 && Array.IndexOf(upper_list, lst[i]) != -1)
		      {
			      int n = Array.IndexOf(upper_list, lst[i]);
			      // The entry is removed from both lists so indices still line up for the next
			      // name in lst.
			      n_list = CplArray.Remove(n_list, n_list[n]);
			      upper_list = CplArray.Remove(upper_list, lst[i]);
		      }
		}
		// Array.Sort on strings uses the current culture's comparison, so the order can differ
		// between cultures.
		Array.Sort(n_list);
		return n_list;
	}
    
    
	/// <summary>
	/// True when the ATH_POLY data of e has TYPE "ELEM" and no SUBTYPE can be read.
	/// </summary>
	public static bool elemTyp (Cpl_Net.Ename e)
	{
		// test for element

		string s1 = "";

		// The pointer is opened for e and closed again before the result is returned.
		Cpl_Net.DtaFilePointer fp_obj = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.ATH_POLY, Cpl_Net.DtaFilePointer.kReadWrite, 
		                                       e, null);

		// test for bar_elem
		fp_obj.get ("TYPE", ref s1);
		// TYPE is compared before the SUBTYPE read overwrites s1, and && skips the SUBTYPE read
		// when TYPE is not ELEM; TYPE ELEM together with any SUBTYPE gives false.
		bool b0 = (s1 == "ELEM") && ! fp_obj.get ("SUBTYPE", ref s1);
		
		Cpl_Net.DtaFilePointer.close(ref fp_obj);
		return b0;

	}

	/// <summary>
	/// Both tests must pass: objectType of e must be "ATH_POLY" and the TYPE entry of its data must
	/// be "LOGI_ELEM". Unlike elemTyp, SUBTYPE is ignored.
	/// </summary>
	public static bool logiElemType (Cpl_Net.Ename e)
	{
        // test for logical element
        
        // import parm
        // E:   entity
        
        // export parm
        // B:       true    = logical element 
        //          false   = other poly
                
        string s1 = "";
        Cpl_Net.Main.objectType (e, ref s1);
        // s1 is reused, so b1 is captured here before the TYPE read replaces the object type.
        bool b1 = (s1=="ATH_POLY");		// ver.linetype problem
        
        // The read-only pointer is opened even when b1 is already false, so the TYPE read runs for
        // every entity.
        Cpl_Net.DtaFilePointer fp_obj = Cpl_Net.DtaFilePointer.open (
            Cpl_Net.DtaType.ATH_POLY, Cpl_Net.DtaFilePointer.kReadOnly, e, null);

        fp_obj.get ("TYPE", ref s1);
        bool b2 = (s1=="LOGI_ELEM");
        Cpl_Net.DtaFilePointer.close(ref fp_obj);
        return b1 && b2;       

	}

	/// <summary>
	/// True when typ is one of the fourteen listed object types; the list is fixed in code.
	/// </summary>
	public static bool objLibPiecesp (string typ)
	{
        string[] lst = {"BAR", "SCORD", "BGR", "PANEL", "JOIN", "CSHEET", 
            "ESHEET", "SECTION", "SURFACE", "FRAME", "RASTER", 
            "EDGE", "WALL", "FRONT"};
            
        return CplArray.Contains(lst, typ);
	}


	/// <summary>
	/// 18 rows pair an English tag (column 0) with an alternative tag (column 1).
	/// plan_caption_att_name maps column 1 onto column 0, and plan_att_label0 uses the column 0
	/// names as keys. The array initializer builds a new array on each call, so a caller may change
	/// the result without affecting later calls.
	/// </summary>
	public static string[,] plan_caption_att ()
	{
		// list of possible opened ATTRIBUTES in plancon


		string[,] s_iarr = {
							{"ORDER", "AUFTR"},
							{"PART", "TA"},
							{"KIND", "AUSZ"},
							{"OBJECT", "OBJEKT"},
							{"ARCHITECT", "ARCHITEKT"},
							{"CONTENT1", "INHALT1"},
							{"CONTENT2", "INHALT2"},
							{"CONTENT3", "INHALT3"},
							{"CONTENT4", "INHALT4"},
							{"CREAT", "ERST_DATUM"},
							{"DRAW", "GEZ"},
							{"SCALE", "MASST"},
							{"CHECK", "GEPR"},
							{"FILE", "DATEI"},
							{"DATE_TIME", "DATUM_ZEIT"},
							{"LAYOUT", "LAYOUT"},
							{"PATH", "PATH"},
							{"TIME", "TIME"}
		};
		
		return s_iarr;

	}


	/// <summary>
	/// Normalizes a caption tag to its English name. The tag is upper-cased and looked up first in
	/// column 0, then in column 1, where a hit is translated to the column 0 name of the same row;
	/// anything else comes back upper-cased. Examples: "auftr" gives ORDER, "Scale" gives SCALE,
	/// "xyz" gives XYZ. A null tag throws on ToUpper.
	/// </summary>
	public static string plan_caption_att_name (string tag)
	{
	
		string att_name = "";
	
 		string[,] s_iarr = plan_caption_att();
 		// The two columns are copied into flat arrays so Array.IndexOf can search each column on
 		// its own.
 		string[] s_arr0 = new string[s_iarr.GetLength(0)];
 		string[] s_arr1 = new string[s_iarr.GetLength(0)]; 
		for (int i=0; i<s_iarr.GetLength(0); i++)
		{
	    	s_arr0[i] = s_iarr[i,0];
		    s_arr1[i] = s_iarr[i,1];
		}
	
		// Searching column 0 first means a tag found in both columns, such as LAYOUT, PATH or
		// TIME, resolves to itself.
		if (s_arr0.Length > 0 && Array.IndexOf(s_arr0, tag.ToUpper()) != -1)
	      att_name = s_arr0[Array.IndexOf(s_arr0, tag.ToUpper())];
	    else if (s_arr1.Length > 0 && Array.IndexOf(s_arr1, tag.ToUpper()) != -1)
	      att_name = s_arr0[Array.IndexOf(s_arr1, tag.ToUpper())];          
	    else // tag is english standard name !!!
	      att_name = tag.ToUpper();
    
	    return att_name;
		
	}

    /// <summary>
    /// Builds a new DataItem with one default label for each of the 18 attribute names from
    /// plan_caption_att; getMsg supplies each label from a message key, with the German text as
    /// second argument.
    /// </summary>
    public static Cpl_Net.DataItem plan_att_label0()
	{
        // default labels for plancon attributes
        
        Cpl_Net.DataItem bl_data = new Cpl_Net.DataItem();
        bl_data.set ("ORDER",       Cpl_Net.Main.getMsg("PLKO09", "Auftrag"));
        bl_data.set ("PART",        Cpl_Net.Main.getMsg("PLKO10", "Teilauftrag"));
        bl_data.set ("KIND",        Cpl_Net.Main.getMsg("PLKO11", "Auszug"));
        bl_data.set ("OBJECT",      Cpl_Net.Main.getMsg("PLKO13", "Objekt"));
        bl_data.set ("ARCHITECT",   Cpl_Net.Main.getMsg("PLKO12", "Architekt"));
        bl_data.set ("CONTENT1",    Cpl_Net.Main.getMsg("PLKO14", "Inhalt Zeile 1"));
        bl_data.set ("CONTENT2",    Cpl_Net.Main.getMsg("PLKO15", "Inhalt Zeile 2"));
        bl_data.set ("CONTENT3",    Cpl_Net.Main.getMsg("PLKO16", "Inhalt Zeile 3"));
        bl_data.set ("CONTENT4",    Cpl_Net.Main.getMsg("PLKO17", "Inhalt Zeile 4"));
        bl_data.set ("CREAT",       Cpl_Net.Main.getMsg("PLKO18", "Erstellungsdatum"));
        bl_data.set ("DRAW",        Cpl_Net.Main.getMsg("PLKO19", "Gezeichnet"));
        bl_data.set ("SCALE",       Cpl_Net.Main.getMsg("PLKO20", "Massstab/Format"));
        bl_data.set ("CHECK",       Cpl_Net.Main.getMsg("PLKO21", "Geprueft"));
        bl_data.set ("FILE",        Cpl_Net.Main.getMsg("PLKO22", "Datei"));
        bl_data.set ("DATE_TIME",   Cpl_Net.Main.getMsg("PLKO23", "Datum,Zeit"));
        bl_data.set ("LAYOUT",      Cpl_Net.Main.getMsg("PLKO24", "Layout"));
        bl_data.set ("PATH",        Cpl_Net.Main.getMsg("PLKO25", "Zeichnungspfad"));
        bl_data.set ("TIME",        Cpl_Net.Main.getMsg("PLKO26", "Zeit"));
       
        return bl_data;
        
	}
    
	/// <summary>
	/// Copies the entries of sn_data into a new DataItem keyed 1, 2, 3 and so on, in the order
	/// getKeyList returns the keys. Example: keys 3, 7, 12 become 1, 2, 3 with the same items. A
	/// null input returns null, and an empty one gives an empty item.
	/// </summary>
	public static Cpl_Net.DataItem sn_renumber (Cpl_Net.DataItem sn_data)
	{

        // INPUT stucture sn01 
            // key:     1..400  = serialnumbering
            // res:     1..400  = structure starting with 1
        if (sn_data == null) return null;

        Cpl_Net.DataItem sn_lst = new Cpl_Net.DataItem();
        int i = 1;
        Cpl_Net.DataKey key1 = new Cpl_Net.DataKey();
        object[] key0;
        
        key0 = new object[0];
        sn_data.getKeyList(ref key0);
        for (int j=0 ; j < key0.Length ; j++)
        {
        	key1 = new Cpl_Net.DataKey();
        	key1.set(key0[j]);    
        	Cpl_Net.DataItem res = sn_data.get(key1);
        	// i advances even when get returns null, so a key without an item leaves a gap in the
        	// new numbering instead of shifting later entries down.
        	if (res != null) sn_lst.set(i, res);
        	
        	i++;
		}       
            
        return sn_lst;
	}

}
}
