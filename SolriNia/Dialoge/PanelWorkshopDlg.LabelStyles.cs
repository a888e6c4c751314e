/*
 * Builds the catalogue of label styles for the panel workshop dialog and trims it according to six
 * label-element switches read from configuration. The builder fills twenty-one DataItems with one
 * named entry each. Twelve are leader styles, stored as "G" and "P" pairs that share a name; nine
 * are symbol frames marked for both. It then walks them once and keeps the entries whose USE list
 * contains "G" and whose FRAME bits fit the switches that are on. The emptiness check rebuilds the
 * whole list on every call, so it always re-reads the configuration. No state is kept between
 * calls.
 */
using System;
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class PanelWorkshopDlg: Basics.CplForm
    {
        /// <summary>
        /// Returns a new DataItem keyed by entry name. When no switch is on, the result has no
        /// keys. With only IS_ANR on, it holds ATH_LDR_1, ATH_LDR_1U, ATH_LDR_2, ATH_LDR_2U,
        /// ATH_LDR_3 and ATH_LDR_3U (their "G" blocks) plus POS_SYM_2, POS_SYM_4, POS_SYM_6 and
        /// POS_SYM_8.
        /// </summary>
        public static DataItem ath_panel_workshop_sym_lst()
        {
            // Only entries whose USE list contains this value can pass the filter. As a result,
            // the "P" leader blocks never reach the result, and each kept name is written only
            // once.
            string usedFor = "G";
            // Each switch starts as false, and that value is used if cfgGet leaves the ref
            // argument unchanged; the same holds for the five switches below.
            bool is_anr = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_ANR" }, ref is_anr);
            bool is_pos = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_POS" }, ref is_pos);
            bool is_name = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_NAME" }, ref is_name);
            bool is_order = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_ORDER" }, ref is_order);
            bool is_label = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_LABEL" }, ref is_label);
            bool is_dim = false;
            Main.cfgGet(new object[] { "*BGLA*", "IS_DIM" }, ref is_dim);
            // Packs one bit per switch, in the order they were read: anr 1, pos 2, name 4, order
            // 8, label 16, dim 32. For example, IS_POS together with IS_LABEL gives 2 + 16 = 18,
            // and all switches off gives 0.
            int elementMask = (is_anr ? 1 : 0)
                + (is_pos ? 2 : 0)
                + (is_name ? 4 : 0)
                + (is_order ? 8 : 0)
                + (is_label ? 16 : 0)
                + (is_dim ? 32 : 0);
            int elementNum = (is_anr ? 1 : 0)
                + (is_pos ? 1 : 0)
                + (is_name ? 1 : 0)
                + (is_order ? 1 : 0)
                + (is_label ? 1 : 0)
                + (is_dim ? 1 : 0);
            // True when any of the four low switches (anr, pos, name, order) is on; label and dim
            // alone leave it false. For example, 18 & 0x0f = 2 gives true, while 16 & 0x0f = 0
            // gives false.
            bool is_sing    = (0 != (elementMask & 0x0f));
            // True only when two or more of the four low switches are on, because a single switch
            // gives exactly one of 1, 2, 4 or 8. For example, mask 3 is not in the list, so the
            // result is true; mask 18 has low part 2, so the result is false.
            bool is_zen_all = (is_sing && !CplArray.Contains(new int[]{1,2,4,8}, (elementMask & 0x0f)));
            bool is_ldr_all = !CplArray.Contains(new int[]{1,2,4,8,16,32}, elementMask);
            bool is_text_3  = (2 < elementNum);

            // register tokens
            DataItem[] dta = new DataItem[21];
            // The array length must equal the number of blocks filled below (twenty-one). Every
            // slot gets its own DataItem first so that set can be called on it and the filter loop
            // never meets a null slot.
            for (int i = 0; i < dta.Length; i++)
                dta[i] = new DataItem();
            // The index advances once per block and ends at 20, the last slot.
            int index = 0;

            // Each block writes one top-level name with its LABEL, SLIDE, CODE, GRP, USE and GEN
            // properties. Leader blocks come in pairs under the same name. The first block of a
            // pair is marked "G" and its SLIDE names the G-suffixed position; the second is marked
            // "P". Every leader sets GEN/FRAME to 0, which makes the filter keep the "G" block
            // whenever any switch is on.
            dta[index].set(new object[] { "ATH_LDR_1", "LABEL" },
							Main.getMsg("BGLA48", "Einzeilig"));
			dta[index].set(new object[] { "ATH_LDR_1", "SLIDE" },
							"ATH_POS(ATH_LDR_1G)" );			// Position 1
			dta[index].set(new object[] { "ATH_LDR_1", "CODE" },
							new int[]{7,5,3,1} );
			dta[index].set(new object[] { "ATH_LDR_1", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_1", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_1", "ROWS" }, 
							1 );
			dta[index].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" },
							0 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_1", "LABEL" },
							Main.getMsg("BGLA31", "Fuehrung einzeilig"));
			dta[index].set(new object[] { "ATH_LDR_1", "SLIDE" },
							"ATH_POS(ATH_LDR_1)" );				// Position 1
			dta[index].set(new object[] { "ATH_LDR_1", "CODE" },
							new int[]{7,5,3,1} );
			dta[index].set(new object[] { "ATH_LDR_1", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_1", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_1", "ROWS" }, 
							1 );
			dta[index].set(new object[] { "ATH_LDR_1", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_1", "GEN", "BASELINE" },
							0 );

            ++index;
			// The underlined variants use group ATH_LDR_U instead of ATH_LDR and set GEN/BASELINE
			// to 1; the plain leaders set it to 0.
			dta[index].set(new object[] { "ATH_LDR_1U", "LABEL" },
							Main.getMsg("BGLA49", "Einzeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_1U", "SLIDE" },
							"ATH_POS(ATH_LDR_1GU)" );			
			dta[index].set(new object[] { "ATH_LDR_1U", "CODE" },
							new int[]{7,5,3,1} );
			dta[index].set(new object[] { "ATH_LDR_1U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_1U", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_1U", "ROWS" }, 
							1 );
			dta[index].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" },
							1 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_1U", "LABEL" },
							Main.getMsg("BGLA50", "Fuehrung einzeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_1U", "SLIDE" },
							"ATH_POS(ATH_LDR_1U)" );			
			dta[index].set(new object[] { "ATH_LDR_1U", "CODE" },
							new int[]{7,5,3,1} );
			dta[index].set(new object[] { "ATH_LDR_1U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_1U", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_1U", "ROWS" }, 
							1 );
			dta[index].set(new object[] { "ATH_LDR_1U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_1U", "GEN", "BASELINE" },
							1 );

            ++index;
			// ROWS follows the number in the name: 1, 2 or 3. The CODE list shrinks as well, from
			// four values for one row to a single 7 for three rows.
			dta[index].set(new object[] { "ATH_LDR_2", "LABEL" },
							Main.getMsg("BGLA51", "Zweizeilig"));
			dta[index].set(new object[] { "ATH_LDR_2", "SLIDE" },
							"ATH_POS(ATH_LDR_2G)" );				// Position 2
			dta[index].set(new object[] { "ATH_LDR_2", "CODE" },
							new int[]{7,5,3} );
			dta[index].set(new object[] { "ATH_LDR_2", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_2", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_2", "ROWS" }, 
							2 );
			dta[index].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" },
							0 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_2", "LABEL" },
							Main.getMsg("BGLA32", "Fuehrung zweizeilig"));
			dta[index].set(new object[] { "ATH_LDR_2", "SLIDE" },
							"ATH_POS(ATH_LDR_2)" );				// Position 2
			dta[index].set(new object[] { "ATH_LDR_2", "CODE" },
							new int[]{7,5,3} );
			dta[index].set(new object[] { "ATH_LDR_2", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_2", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_2", "ROWS" }, 
							2 );
			dta[index].set(new object[] { "ATH_LDR_2", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_2", "GEN", "BASELINE" },
							0 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_2U", "LABEL" },
							Main.getMsg("BGLA52", "Zweizeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_2U", "SLIDE" },
							"ATH_POS(ATH_LDR_2GU)" );			
			dta[index].set(new object[] { "ATH_LDR_2U", "CODE" },
							new int[]{7,5,3} );
			dta[index].set(new object[] { "ATH_LDR_2U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_2U", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_2U", "ROWS" }, 
							2 );
			dta[index].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" },
							1 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_2U", "LABEL" },
							Main.getMsg("BGLA53", "Fuehrung zweizeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_2U", "SLIDE" },
							"ATH_POS(ATH_LDR_2U)" );			
			dta[index].set(new object[] { "ATH_LDR_2U", "CODE" },
							new int[]{7,5,3} );
			dta[index].set(new object[] { "ATH_LDR_2U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_2U", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_2U", "ROWS" }, 
							2 );
			dta[index].set(new object[] { "ATH_LDR_2U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_2U", "GEN", "BASELINE" },
							1 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_3", "LABEL" },
							Main.getMsg("BGLA54", "Dreizeilig"));
			dta[index].set(new object[] { "ATH_LDR_3", "SLIDE" },
							"ATH_POS(ATH_LDR_3G)" );				// Position 3
			dta[index].set(new object[] { "ATH_LDR_3", "CODE" },
							new int[]{7} );
			dta[index].set(new object[] { "ATH_LDR_3", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_3", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_3", "ROWS" }, 
							3 );
			dta[index].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" },
							0 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_3", "LABEL" },
							Main.getMsg("BGLA33", "Fuehrung dreizeilig"));
			dta[index].set(new object[] { "ATH_LDR_3", "SLIDE" },
							"ATH_POS(ATH_LDR_3)" );				// Position 3
			dta[index].set(new object[] { "ATH_LDR_3", "CODE" },
							new int[]{7} );
			dta[index].set(new object[] { "ATH_LDR_3", "GRP" },
 							"ATH_LDR" );
			dta[index].set(new object[] { "ATH_LDR_3", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_3", "ROWS" }, 
							3 );
			dta[index].set(new object[] { "ATH_LDR_3", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_3", "GEN", "BASELINE" },
							0 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_3U", "LABEL" },
							Main.getMsg("BGLA55", "Dreizeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_3U", "SLIDE" },
							"ATH_POS(ATH_LDR_3GU)" );			
			dta[index].set(new object[] { "ATH_LDR_3U", "CODE" },
							new int[]{7} );
			dta[index].set(new object[] { "ATH_LDR_3U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_3U", "USE" },
							new string[]{"G"} );
			dta[index].set(new object[] { "ATH_LDR_3U", "ROWS" }, 
							3 );
			dta[index].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" },
							1 );

            ++index;
			dta[index].set(new object[] { "ATH_LDR_3U", "LABEL" },
							Main.getMsg("BGLA56", "Fuehrung dreizeilig, unterstrichen"));
			dta[index].set(new object[] { "ATH_LDR_3U", "SLIDE" },
							"ATH_POS(ATH_LDR_3U)" );			
			dta[index].set(new object[] { "ATH_LDR_3U", "CODE" },
							new int[]{7} );
			dta[index].set(new object[] { "ATH_LDR_3U", "GRP" },
 							"ATH_LDR_U" );
			dta[index].set(new object[] { "ATH_LDR_3U", "USE" },
							new string[]{"P"} );
			dta[index].set(new object[] { "ATH_LDR_3U", "ROWS" }, 
							3 );
			dta[index].set(new object[] { "ATH_LDR_3U", "GEN", "FRAME" },
							0 );
			dta[index].set(new object[] { "ATH_LDR_3U", "GEN", "BASELINE" },
							1 );

            ++index;
			// Symbol blocks carry no ROWS or BASELINE and list both "G" and "P", so their FRAME
			// value alone decides whether the filter keeps them. The divided variants add bit 16
			// or 32 to the FRAME value, and the filter treats that bit as a text part.
			dta[index].set(new object[] { "POS_SYM_2", "LABEL" },
							Main.getMsg("BGLA40", "Abgerundet"));
			dta[index].set(new object[] { "POS_SYM_2", "SLIDE" },
							"ATH_POS(POS_SYM_2)" );          // Position 2
			dta[index].set(new object[] { "POS_SYM_2", "CODE" },
							new int[]{3,1} );
			dta[index].set(new object[] { "POS_SYM_2", "GRP" },
							"POS_SYM_A" );
			dta[index].set(new object[] { "POS_SYM_2", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_2", "GEN", "FRAME" },
							6 );  

            ++index;
			// FRAME 38 = 32 + 6: the same low part as POS_SYM_2 plus the text bit 32. This entry
			// is therefore kept only when two or more of the low switches are on.
			dta[index].set( new object[] { "POS_SYM_1", "LABEL" },
							Main.getMsg("BGLA34", "Abgerundet, geteilt"));
			dta[index].set( new object[] { "POS_SYM_1", "SLIDE" },
							"ATH_POS(POS_SYM_1)" );          // Position 1
			dta[index].set( new object[] { "POS_SYM_1", "CODE" },
							new int[]{3} );
			dta[index].set( new object[] { "POS_SYM_1", "GRP" },
							"POS_SYM_AT" );
			dta[index].set( new object[] { "POS_SYM_1", "USE" },
							new string[]{"G","P"} );
			dta[index].set( new object[] { "POS_SYM_1", "GEN", "FRAME" },
							38 );
            
            ++index;
			dta[index].set(new object[] { "POS_SYM_4", "LABEL" },
							Main.getMsg("BGLA35", "Rechteck"));
			dta[index].set(new object[] { "POS_SYM_4", "SLIDE" },
							"ATH_POS(POS_SYM_4)" );          // Position 4
			dta[index].set(new object[] { "POS_SYM_4", "CODE" },
							new int[]{3,1} );
			dta[index].set(new object[] { "POS_SYM_4", "GRP" },
							"POS_SYM_R" );
			dta[index].set(new object[] { "POS_SYM_4", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_4", "GEN", "FRAME" },
							5 );

            ++index;
			dta[index].set(new object[] { "POS_SYM_3", "LABEL" },
							Main.getMsg("BGLA36", "Rechteck, vertikal geteilt"));
			dta[index].set(new object[] { "POS_SYM_3", "SLIDE" },
							"ATH_POS(POS_SYM_3)" );          // Position 3
			dta[index].set(new object[] { "POS_SYM_3", "CODE" },
							new int[]{3} );
			dta[index].set(new object[] { "POS_SYM_3", "GRP" },
							"POS_SYM_RV" );
			dta[index].set(new object[] { "POS_SYM_3", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_3", "GEN", "FRAME" },
							37 );

            ++index;
			// FRAME 21 = 16 + 5 uses bit 16 rather than 32. The filter treats either bit the same
			// way, so this entry behaves like POS_SYM_3 (37 = 32 + 5).
			dta[index].set(new object[] { "POS_SYM_5", "LABEL" },
							Main.getMsg("BGLA37", "Rechteck, horizontal geteilt"));
			dta[index].set(new object[] { "POS_SYM_5", "SLIDE" },
							"ATH_POS(POS_SYM_5)" );          // Position 5
			dta[index].set(new object[] { "POS_SYM_5", "CODE" },
							new int[]{3} );
			dta[index].set(new object[] { "POS_SYM_5", "GRP" },
							"POS_SYM_RH" );
			dta[index].set(new object[] { "POS_SYM_5", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_5", "GEN", "FRAME" },
							21 );

            ++index;
			dta[index].set(new object[] { "POS_SYM_6", "LABEL" },
							Main.getMsg("BGLA38", "Kreis"));
			dta[index].set(new object[] { "POS_SYM_6", "SLIDE" },
							"ATH_POS(POS_SYM_6)" );          // Position 6
			dta[index].set(new object[] { "POS_SYM_6", "CODE" },
							new int[]{3,1} );
			dta[index].set(new object[] { "POS_SYM_6", "GRP" },
							"POS_SYM_K" );
			dta[index].set(new object[] { "POS_SYM_6", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_6", "GEN", "FRAME" },
							2 );

            ++index;
			dta[index].set(new object[] { "POS_SYM_7", "LABEL" },
							Main.getMsg("BGLA39", "Kreis, geteilt"));
			dta[index].set(new object[] { "POS_SYM_7", "SLIDE" },
							"ATH_POS(POS_SYM_7)" );          // Position 7
			dta[index].set(new object[] { "POS_SYM_7", "CODE" },
							new int[]{3} );
			dta[index].set(new object[] { "POS_SYM_7", "GRP" },
							"POS_SYM_KH" );
			dta[index].set(new object[] { "POS_SYM_7", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_7", "GEN", "FRAME" },
							18 );

            ++index;
			dta[index].set(new object[] { "POS_SYM_8", "LABEL" },
							Main.getMsg("BGLA57", "Rhombus"));
			dta[index].set(new object[] { "POS_SYM_8", "SLIDE" },
							"ATH_POS(POS_SYM_8)" );      // Position 8
			dta[index].set(new object[] { "POS_SYM_8", "CODE" },
							new int[]{3,1} );
			dta[index].set(new object[] { "POS_SYM_8", "GRP" },
							"POS_SYM_T" );
			dta[index].set(new object[] { "POS_SYM_8", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_8", "GEN", "FRAME" },
							3 );

            ++index;
			dta[index].set(new object[] { "POS_SYM_9", "LABEL" },
							Main.getMsg("BGLA58", "Rhombus, geteilt"));
			dta[index].set(new object[] { "POS_SYM_9", "SLIDE" },
							"ATH_POS(POS_SYM_9)" );      // Position 9
			dta[index].set(new object[] { "POS_SYM_9", "CODE" },
							new int[]{3} );
			dta[index].set(new object[] { "POS_SYM_9", "GRP" },
							"POS_SYM_TH" );
			dta[index].set(new object[] { "POS_SYM_9", "USE" },
							new string[]{"G","P"} );
			dta[index].set(new object[] { "POS_SYM_9", "GEN", "FRAME" },
							19 );

            // filter
            DataItem itemFiltered = new DataItem();
            // An entry is added to the result when the flag named skip is still true after the
            // checks; each branch that clears the flag drops the entry.
            for (int i = 0; i < dta.Length; i++)
            {
                // keys[0] is the entry's name. Every slot was filled with exactly one name above,
                // so keys[0] is read without a length check; a slot without entries would make
                // that read throw.
                object[] keys = new object[] { };
                if (null != dta[i]) dta[i].getKeyList(ref keys);
                // For every leader, elements keeps the value 0 that was written under GEN/FRAME.
                int elements = new int();
                dta[i].get(new object[] { keys[0], "GEN", "FRAME"  },
                    ref elements);

                // Bit 16 or bit 32 marks a text part, and the mask that follows keeps only the low
                // four bits. For example, 38 gives is_text true and elements 6, while 6 gives
                // is_text false and elements 6.
                bool is_text = (0 != (elements & ((1 << 4) + (1 << 5))));
                elements &= 0x0f;

                int rows = new int();
                dta[i].get(new object[] { keys[0], "ROWS" }, 
                    ref rows);

                // The checks run in order and the first one that matches decides. Mask 0 drops
                // every entry, so the result is empty. A USE list without "G" drops the entry. A
                // low FRAME part of 0 (every leader) keeps the entry whatever the switches are. A
                // text frame then needs two or more low switches. Any remaining entry needs at
                // least one low switch. For example, mask 16 keeps only the six "G" leaders, while
                // mask 3 keeps all fifteen entries that list "G".
                bool skip = true;
                string[] used = new string[] { };
                dta[i].get(new object[] { keys[0], "USE" }, 
                    ref used);
                if (0 == elementMask)
                    skip = false;
                else if (!CplArray.Contains(used, usedFor))
                    skip = false;
                else if (0 == elements)
                {
                }
                else if (is_text && !is_zen_all)
                    skip = false;
                else if (!is_sing)
                    skip = false;

                if (skip)
                {
                    // A key built from the name alone selects that entry's properties out of its
                    // DataItem.
                    DataKey key = new DataKey();
                    key.set(new object[]{ keys[0] });
                    DataItem data = dta[i].get( key );
                    // The kept properties are stored in the result under the same top-level name.
                    // Because the "P" leader blocks were dropped earlier, no name is written
                    // twice.
                    itemFiltered.set(keys[0], data);
                }
            }
            return itemFiltered;
        }

        /// <summary>
        /// Returns true exactly when every switch is off. When any switch is on, the six "G"
        /// leaders always pass the filter, so the list is not empty. Each call rebuilds the list
        /// and reads the configuration again.
        /// </summary>
        private static bool ath_panel_workshop_sym_lst_is_empty()
        {
            object[] keys = new object[] { };
            DataItem lst = ath_panel_workshop_sym_lst();
            // keys stays empty when lst is null, so a null result also counts as empty.
            if (lst != null) lst.getKeyList(ref keys);
            return keys.Length == 0;
        }
    }
}
