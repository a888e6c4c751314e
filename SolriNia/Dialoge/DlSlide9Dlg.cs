/*
 * Implements a paged picker that shows up to nine symbol previews in a 3×3 tile grid next to a
 * list box of their labels, plus static routines that fill default property sets for position and
 * panel labels. DlgInit calls ath_dim_pos_sld_defaults0, which loads the symbol list, picks the
 * page size and writes the shared state into the "*DL_SLD*" configuration entry (SYM_LST, M, N,
 * PAGE, SOURCE). ath_dim_pos_sld_defaults then draws the current page from that entry. Every list,
 * tile and paging event goes through ath_dim_pos_sld_action, which updates N and either redraws
 * two tiles through ath_dim_pos_sld_image or rebuilds the whole page. m_defaults_is_running blocks
 * that event handling while a page is being rebuilt.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
    public partial class DlSlide9Dlg : Basics.CplForm
    {
        /// <summary>
        /// Title passed in; an empty string makes ath_dim_pos_sld_defaults0 fall back to the
        /// "CPL030" message with "Auswahl".
        /// </summary>
        public string m_titel = "";
        /// <summary>
        /// Name of the configuration entry whose properties the previews are drawn with; it is
        /// stored as "*DL_SLD*" SOURCE, and ath_dim_pos_sld_image adds a vertex pair only for
        /// "*DIM_POS*" and FRAME bit 128 only for "*DIM_BGLA*".
        /// </summary>
        public string m_source = "";
        /// <summary>
        /// Passed as the first argument to ath.dim_pos_sym_lst when the symbol list is built; it is
        /// not used when m_use is "PANEL".
        /// </summary>
        public int m_bit = 0;
        /// <summary>
        /// Chooses the symbol source: "PANEL" takes the list from PanelWorkshopDlg, anything else
        /// from ath.dim_pos_sym_lst; "P" and "G" also run the position or panel initialization
        /// before the list is filled.
        /// </summary>
        public string m_use = "";
        /// <summary>
        /// Start index handed to ath_dim_pos_sld_defaults0, which clamps only its own copy and
        /// writes that to N; this field is overwritten by the txt_lst branch of
        /// ath_dim_pos_sld_action when a list row is chosen.
        /// </summary>
        public int m_pos = 0;
        /// <summary>
        /// Help topic copied into m_helpTopic by DlgInit.
        /// </summary>
        public string m_hlp = "";
        /// <summary>
        /// Set by every tile click: true when the clicked tile maps to an existing symbol index;
        /// the tile double-click handlers accept the dialog only when it is true.
        /// </summary>
        private bool m_validID = false;
        /// <summary>
        /// Tile number 0 to 8 of the last clicked tile, -1 before any click; each click handler
        /// sets it before calling ath_dim_pos_sld_action, which reads it to set m_validID.
        /// </summary>
        private int m_picID = -1;
        private int m_lastPicID = -1;

        /// <summary>
        /// Only stores the inputs and creates the controls; nothing is loaded until DlgInit reads
        /// these fields, and m_isInitialized is set only after InitializeComponent has built the
        /// controls.
        /// </summary>
        public DlSlide9Dlg(string titel, string source, int bit, string use, int pos,string _hlp)
        {
            m_titel = titel;
            m_source = source;
            m_bit = bit;
            m_use = use;
            m_pos = pos;
            m_hlp = _hlp;

            InitializeComponent();
            m_isInitialized = true;
        }
        /// <summary>
        /// Leaves every input at its field default, so DlgInit builds the list with
        /// ath.dim_pos_sym_lst(0, "") and uses the default title.
        /// </summary>
        public DlSlide9Dlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// The two calls at the end must stay in this order: ath_dim_pos_sld_defaults0 writes
        /// SYM_LST, M and N into "*DL_SLD*", and ath_dim_pos_sld_defaults divides N by M, which in
        /// this class only ath_dim_pos_sld_defaults0 writes.
        /// </summary>
        override public void DlgInit()
        {
            // Provisional title; ath_dim_pos_sld_defaults0 sets the title again from m_titel.
            setFormText("CPL030", "Auswahl");
            m_helpTopic = m_hlp;
            m_bez = "DL_SLIDE9";
    
            setRscMAP();
            setHelpMAP();

            //--------------------------------------------------------------------------
            ath_dim_pos_sld_defaults0(m_titel,m_source,m_bit,m_use,m_pos);
            ath_dim_pos_sld_defaults();
        }
        //--------------------------------------------------
        private void setRscMAP()
        {
            // Each entry pairs a control name with a message id and fallback text; OK and Cancel
            // come from the base form. After registering, the form's controls are handed to upd
            // with "RSC".
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_prev.Name,"CPL_DCL_001","Vorher"));
            RSC_MAP.Add(new CtrlResourceItem(btn_next.Name,"CPL_DCL_002","Nächster"));
      
            upd("RSC",this.Controls);
        }
        //--------------------------------------------------
        private void setHelpMAP()
        {
            // Only the OK, Cancel and Help buttons get help entries; the list, the tiles and the
            // paging buttons have none.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name,"ATH_ES_H_0017","Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"ATH_ES_H_0019","Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name,"ATH_ES_H_0020","Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        //--------------------------------------------------
        private void lb_txt_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also fires when ath_dim_pos_sld_defaults or the tile branch of
            // ath_dim_pos_sld_action assign SelectedIndex; during a page rebuild the guard in
            // ath_dim_pos_sld_action makes the call return at once.
            ath_dim_pos_sld_action("txt_lst");
        }
        //--------------------------------------------------
        private void lb_txt_lst_DoubleClick(object sender, EventArgs e)
        {
            // Accepts the currently selected row without the m_validID check the tile double
            // clicks use.
            ath_dim_pos_sld_action("txt_lst");
            DialogResult = DialogResult.OK;
            Close();
        }
        //--------------------------------------------------
        private void img0_Click(object sender, EventArgs e)
        {
            // Tiles are numbered row by row in the 3×3 grid (img0 to img2 on top, img3 to img5 in
            // the middle, img6 to img8 at the bottom) and the key string is that number. m_picID
            // must be set before the call because ath_dim_pos_sld_action reads it to decide
            // m_validID.
            m_picID = 0;            
            ath_dim_pos_sld_action("0");
        }
        //--------------------------------------------------
        private void img1_Click(object sender, EventArgs e)
        {
            m_picID = 1;
            ath_dim_pos_sld_action("1");
        }
        //--------------------------------------------------
        private void img2_Click(object sender, EventArgs e) 
        {  
            m_picID = 2;
            ath_dim_pos_sld_action("2");
        }
        //--------------------------------------------------
        private void img3_Click(object sender, EventArgs e) 
        { 
            m_picID = 3;
            ath_dim_pos_sld_action("3");
        }
        //--------------------------------------------------
        private void img4_Click(object sender, EventArgs e)
        {
            m_picID = 4;
            ath_dim_pos_sld_action("4");
        }
        //--------------------------------------------------
        private void img5_Click(object sender, EventArgs e) 
        {
            m_picID = 5;
            ath_dim_pos_sld_action("5");
        }
        //--------------------------------------------------
        private void img6_Click(object sender, EventArgs e)
        {
            m_picID = 6;
            ath_dim_pos_sld_action("6");
        }
        //--------------------------------------------------
        private void img7_Click(object sender, EventArgs e) 
        {            
            m_picID = 7;
            ath_dim_pos_sld_action("7");
        }
        //--------------------------------------------------
        private void img8_Click(object sender, EventArgs e)
        {
            m_picID = 8;
            ath_dim_pos_sld_action("8");
        }
        //--------------------------------------------------
        private void img0_DoubleClick(object sender, EventArgs e)
        {
            // Double click first applies the tile like a click; the dialog closes only if
            // m_validID was set by it.
            m_picID = 0;            
            ath_dim_pos_sld_action("0");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img1_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 1;            
            ath_dim_pos_sld_action("1");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img2_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 2;            
            ath_dim_pos_sld_action("2");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img3_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 3;            
            ath_dim_pos_sld_action("3");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
            }
        }
        //--------------------------------------------------
        private void img4_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 4;            
            ath_dim_pos_sld_action("4");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img5_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 5;            
            ath_dim_pos_sld_action("5");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img6_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 6;            
            ath_dim_pos_sld_action("6");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img7_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 7;            
            ath_dim_pos_sld_action("7");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void img8_DoubleClick(object sender, EventArgs e)
        {
            m_picID = 8;            
            ath_dim_pos_sld_action("8");

            if (m_validID)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        //--------------------------------------------------
        private void btn_prev_Click(object sender, EventArgs e) 
        { 
            // Moves to the last entry of the previous page; ath_dim_pos_sld_defaults disables this
            // button on the first page.
            ath_dim_pos_sld_action("prev"); 
        }
        //--------------------------------------------------
        private void btn_next_Click(object sender, EventArgs e) 
        { 
             // Moves to the first entry of the next page; ath_dim_pos_sld_defaults enables this
             // button only when more entries follow.
             ath_dim_pos_sld_action("next");
        }
        //--------------------------------------------------
        private void ath_dim_pos_sld_action(string key)
        {
            // Returns early while a page is rebuilt, so SelectedIndexChanged raised by Items.Clear
            // or by a SelectedIndex assignment there does not re-enter this method and redraw
            // tiles halfway through.
            if (m_defaults_is_running) return;

            DataItem[] sym_lst = new DataItem[0];
            // All paging state lives in the "*DL_SLD*" configuration entry instead of fields:
            // SYM_LST is the symbol array, M the tiles per page, N the selected index and PAGE the
            // page number.
            Main.cfgGet(new object[] { "*DL_SLD*", "SYM_LST" }, ref sym_lst);
            
            int m = 0;
            Main.cfgGet(new object[] { "*DL_SLD*", "M" }, ref m);
            int n = 0;
            Main.cfgGet(new object[] { "*DL_SLD*", "N" }, ref n);
            int page = 0;
            Main.cfgGet(new object[] { "*DL_SLD*", "PAGE" }, ref page);
            // page_inc is the symbol index shown on tile 0 of the current page, e.g. M 9 and PAGE
            // 2 give 18.
            int page_inc = page * m;

            // CPL017 Vorschaubilder anzeigen
            if(key == "txt_lst")
            {
                int pos = 0;
                if (lb_txt_lst.Items.Count > 0)
                {
                    // New selection from the list; SelectedIndex is -1 when no row is selected.
                    pos = lb_txt_lst.SelectedIndex;

                    // incr is the new selection's tile on the current page and page_last the tile
                    // of the previous selection, taken from N before N is overwritten. Example: M
                    // 9, PAGE 0, N 2 and row 5 chosen give incr 5 and page_last 2.
                    int incr = pos - page_inc;
                    int page_last = n - page_inc;
                    // N and m_pos take the row index as is, so the row index is used directly as
                    // the sym_lst index.
                    Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pos);
                    m_pos = pos;

                    // A selection on the same page redraws only the old and the new tile;
                    // otherwise ath_dim_pos_sld_defaults recomputes the page from the new N and
                    // redraws every tile. With M 9 on page 0, row 12 gives incr 12, so the dialog
                    // moves to page 1 (12 / 9).
                    if (0 <= incr && incr <= m - 1)
                    {
                        if (sym_lst.Length > 0)
                        {
                            DataItem data = new DataItem();
                            if (page_inc + page_last <= sym_lst.Length)
                            {
                                // The previously selected tile is redrawn with act false (CMODE 5
                                // in ath_dim_pos_sld_image) and the new one with act true (CMODE
                                // 0), so the highlight moves with two draws instead of a full page
                                // redraw.
                                data = sym_lst[page_inc + page_last];
                                ath_dim_pos_sld_image(page_last, data, false);
                            }

                            data = new DataItem();
                            if (page_inc + incr <= sym_lst.Length)
                            {                                 
                                data = sym_lst[page_inc + incr];
                                ath_dim_pos_sld_image(incr, data, true);
                            }
                            // The text under the grid is the LABEL of the entry at the selected
                            // index.
                            data = sym_lst[pos];
                            string str = "";
                            data.get("LABEL", ref str);
                            lbl_text.Text = str;
                        }
                    }else{
                        ath_dim_pos_sld_defaults();
                    }
                }
            }else if(key == "0" 
                    ||key == "1" 
                    ||key == "2" 
                    ||key == "3" 
                    ||key == "4" 
                    ||key == "5" 
                    ||key == "6" 
                    ||key == "7" 
                    ||key == "8" )
            {
                // The tile number becomes a symbol index by adding page_inc, e.g. tile 4 on page 1
                // with M 9 gives pos 13.
                int incr = Convert.ToInt32(key);
                
                int pos = page_inc + incr;

                int page_last = n - page_inc;
                Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pos);

                DataItem data=new DataItem();

                if (page_inc + page_last <= sym_lst.Length)
                {
                    data = sym_lst[page_inc + page_last];
                    ath_dim_pos_sld_image(page_last, data, false);
                }

                data = new DataItem();
                if (page_inc + incr <= sym_lst.Length)
                {                     
                    data = sym_lst[page_inc + incr];                
                    ath_dim_pos_sld_image(incr, data, true);
                }

                // Keeps the list in step with the grid. When the row actually changes this raises
                // SelectedIndexChanged, and the txt_lst branch runs again with N already equal to
                // pos, so the same tile is redrawn.
                lb_txt_lst.SelectedIndex = pos;
                data = sym_lst[pos];
                string str = "";
                data.get("LABEL", ref str);    
                lbl_text.Text = str;

                // m_validID decides whether a double click on a tile closes the dialog with OK.
                if (page_inc + m_picID < sym_lst.Length) m_validID = true;
                else m_validID = false;
            }else if(key == "prev")
            {
                // Last index of the previous page: page_inc 9 with M 9 gives N 8, which
                // ath_dim_pos_sld_defaults maps back to page 0 (8 / 9 = 0) with tile 8 active.
                int pos = page_inc - 1;
                Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pos);

                ath_dim_pos_sld_defaults();
            }else if(key == "next")
            {
                // First index of the next page: page 0 with M 9 gives N 9, and
                // ath_dim_pos_sld_defaults computes page 9 / 9 = 1 with tile 0 active.
                int pos = page_inc + m;
                Main.cfgSet(new object[] { "*DL_SLD*", "N" }, pos);

                ath_dim_pos_sld_defaults();
            }
        }
        //---------------------------------------------------------------------
        private void ath_dim_pos_sld_defaults0(string titel,string source, int bit, string use, int pos)
        {
            // The guard stays set for the whole rebuild, so list events raised below by
            // Items.Clear are ignored by ath_dim_pos_sld_action; it is reset just before
            // returning.
            m_defaults_is_running = true;

            // 1 Bezeichnung des Dialogs setzen
            if (titel.Length>0) setFormText("",titel);
            else setFormText("CPL030","Auswahl");

            // 2 Bemassungspositionen oder Donwload positionen.               
            // 2.1 Pfad holen 
            string appl = "";
            // APPL from "*LDR*", falling back to "ATH" when it is empty; it is only passed on to
            // the P or G initialization below.
            Main.cfgGet(new object[]{"*LDR*","APPL"},ref appl);

            if(appl.Length == 0) appl="ATH";

            DataItem data;
            if(use =="PANEL"){
                // The returned item is keyed by symbol name; its key list fixes the shared order
                // of sym_lst, tiles and list rows.
                data = PanelWorkshopDlg.ath_panel_workshop_sym_lst();
            }else{ 
                data = ath.dim_pos_sym_lst(bit,use);
            }

            object[] sym_key = new object[0];
            data.getKeyList(ref sym_key);

            // One slot per key; a key whose item lookup returns null leaves a null slot, which
            // gets no list row below.
            DataItem[] sym_lst = new DataItem[sym_key.Length];
            if(sym_key != null && sym_key.Length > 0){
                for(int i = 0; i < sym_key.Length;++i){
          
                    DataKey key = new DataKey();
                    key.set(sym_key[i]);                    
                    DataItem src = data.get(key);
                    if(src != null) sym_lst[i] = src;
                }
            }
            
            int len = sym_lst.Length;

            // CPL017:
            int n = 0;
            // Page size from the list length: up to 4 entries use 4 tiles, up to 6 use 6, anything
            // larger uses 9, e.g. 5 entries give 6 tiles and 20 entries give 9 tiles over three
            // pages.
            if(len<=4){n = 4;}
            else if(len<=6){n=6;}
            else if(len<=9){n=9;}
            else n=9;
        
            // pos is clamped to 0 ... len-1, so it never lies past the last entry; an empty list
            // gives 0.
            pos = Math.Max(Math.Min(pos,len-1),0);

            // Integer division truncates toward zero, so pos 0 gives (0 - 1) / n = 0 and pos 9
            // with n 9 gives 0. DlgInit's next call, ath_dim_pos_sld_defaults, overwrites PAGE
            // with N / M.
            int page = (pos - 1)/n;

            // Speichern im *DL_SLD*            
            Main.cfgSet(new object[]{"*DL_SLD*","SYM_LST"}, sym_lst);            
            // The clamped pos goes to N; m_pos keeps the value passed to the constructor.
            Main.cfgSet(new object[]{"*DL_SLD*","N"}, pos);
            Main.cfgSet(new object[]{"*DL_SLD*","PAGE"}, page);
            Main.cfgSet(new object[]{"*DL_SLD*","M"}, n);
            Main.cfgSet(new object[]{"*DL_SLD*","SOURCE"}, source);

            // SYMBOL direkt animieren für aktuell verwebdeten Typ.
            if(use == "P")
            {
                // For "P" the "*POS*" and "*DIM_POS*" entries, and for "G" the "*BGLA*" and
                // "*DIM_BGLA*" entries, are prepared with the resolved APPL before any tile is
                // drawn.
                cpl_dim_pos_init0(appl);
            }else if (use =="G")
            {
                cpl_dim_bgla_init0(appl);
            }

        // Einträge suchen:
         lb_txt_lst.Items.Clear();
            // Only non-null entries that return a LABEL get a row; the txt_lst branch of
            // ath_dim_pos_sld_action and the SelectedIndex = N assignment treat a row index as a
            // sym_lst index.
            for(int i = 0 ; i < sym_lst.Length; ++i){
                string str = "";
                if(sym_lst[i] != null && sym_lst[i].get("LABEL", ref str)){
                    lb_txt_lst.Items.Add(str);                                                
                }
            }      

            m_defaults_is_running=false;
            return;
        }
        //--------------------------------------------------------
        // CPL017
        private void ath_dim_pos_sld_defaults()
        {
            // Here the guard covers the SelectedIndex assignment below, which would otherwise
            // raise SelectedIndexChanged and re-enter ath_dim_pos_sld_action.
            m_defaults_is_running = true;

            DataItem[] sym_lst = new DataItem[0];
            Main.cfgGet(new object[]{"*DL_SLD*", "SYM_LST"}, ref sym_lst);

            int m = 0;
            Main.cfgGet(new object[]{"*DL_SLD*","M"}, ref m);

            int n = 0;
            Main.cfgGet(new object[]{"*DL_SLD*","N"}, ref n);

            int page = 0;
            Main.cfgGet(new object[]{"*DL_SLD*","PAGE"}, ref page);
            // The stored PAGE is ignored and recomputed from N, e.g. N 13 and M 9 give page 1 and
            // page_inc 9. M must be nonzero, which ath_dim_pos_sld_defaults0 ensures by writing 4,
            // 6 or 9.
            page = n / m;
            int page_inc=page*m;  
            Main.cfgSet(new object[]{"*DL_SLD*","PAGE"}, page);

            if(lb_txt_lst.Items.Count > 0) lb_txt_lst.SelectedIndex = n;

           // CPL017
            int k = 0; 

            if(sym_lst.Length > 0)
            {
                // Same row-by-row tile order as the click handlers; M is at most 9, so k stays
                // inside this array.
                CplDisplayImage[] img_arr = new CplDisplayImage[] { img0, img1, img2, img3, img4, img5, img6, img7, img8 };
                while(k < m)
                {
                    DataItem subData = new DataItem();
                    // Tiles past the end of the list are cleared, made transparent and disabled.
                    // With 20 entries and M 9 the last page has page_inc 18, so tiles 0 and 1 are
                    // drawn and tiles 2 to 8 are disabled.
                    if (page_inc + k < sym_lst.Length)
                    {                                 
                        img_arr[k].Visible=true;
                        subData = sym_lst[page_inc + k];   
                        // Only the tile whose symbol index equals N is drawn active.
                        bool act = n == page_inc + k ? true : false;
                        ath_dim_pos_sld_image(k, subData, act);                    
                        img_arr[k].zoomExtents();
                        img_arr[k].m_transparent = false;
                        img_arr[k].Enabled = true; 
                    }else{                             
                        img_arr[k].gdx().clear();
                        img_arr[k].zoomExtents();
                        img_arr[k].m_transparent = true;
                        img_arr[k].Enabled = false;
                    }
                    if(n == page_inc + k)
                    {                                 
                        subData = sym_lst[page_inc + k];   
                        string str = "";
                        subData.get("LABEL", ref str);
                        if(n == page_inc + k) lbl_text.Text=str;
                    }

                    ++k;
                }                
            }

            // Previous is enabled once N is at least M, i.e. off the first page: with M 9, N 8
            // disables it and N 9 enables it.
            btn_prev.Enabled =  n + 1 > m ? true : false;
            // Next compares (page_inc + 1) * M with the list length; on page 0 with M 9 that is 9,
            // so the button is enabled when more than 9 entries exist.
            btn_next.Enabled = (page_inc + 1) * m < sym_lst.Length ? true : false;                  
           
            m_defaults_is_running=false;
            return;
        }
        //---------------------------------------------------------
        // CPL017
        private bool ath_dim_pos_sld_image(int tile, DataItem data, bool act)
        {   
            // 1 ... DataItem für aktuelles dim_pos holen
            string source ="";
            // Preview properties come from the configuration entry named by SOURCE; a missing
            // entry or a missing "*LDR*" is replaced by an empty item so the writes below have a
            // target.
            Main.cfgGet(new object[]{"*DL_SLD*","SOURCE"},ref source);
            DataItem obj_prop = Main.cfgGet(source);
            if(obj_prop == null) obj_prop = new DataItem();

            DataItem ldr_parm = Main.cfgGet("*LDR*");
            // CMODE on the loader parameters is 0 for the active tile and 5 for the others; act
            // changes nothing else in the drawing.
            if(ldr_parm == null) ldr_parm = new DataItem();

            // 2 Einbau der Vorgegebenen gen-Datenelemente 
            ldr_parm.set("CMODE",act ? 0:5);

            
            VertexArray vl = new VertexArray();
            // For "*DIM_POS*" a single vertex pair from (-5, -5, 0) to the origin is stored as VL;
            // other sources leave VL as it is.
            if(source == "*DIM_POS*") vl.append(new Vertex(new Point3d(-5.0,-5.0,0.0),new Point3d(0.0,0.0,0.0)));
            
            if(vl.len() > 0) obj_prop.set("VL", vl);

            DataItem xl = Main.cfgGet(source);
            int is_dim = 0;
            bool found = false;
            // An integer IS_DIM of 1 is written back as boolean true; other values are left
            // unchanged.
            if(obj_prop.get("IS_DIM",ref is_dim) && is_dim == 1) found  = true;
            if(found) obj_prop.set("IS_DIM",found);
            
            // ROWS
            int rows = 0;
            // ROWS is copied to the loader parameters only when the symbol defines it.
            if(data.get("ROWS", ref rows)) ldr_parm.set("ROWS", rows);
                   
            // 3 Einbau der GEN-Datenelemente des Symbols
            DataKey key = new DataKey();
            key.set("GEN");
            // The symbol's GEN sub-item is merged over the source properties with flag true, so
            // the preview shows the current settings combined with the symbol's own.
            DataItem gen = data.get(key);
            obj_prop.mergeFrom(gen,true);

            // 4 FRAME
            int frame = 0;
            obj_prop.get("FRAME",ref frame);

            // Panel previews get bit 128 in FRAME on top of whatever the source and GEN set, e.g.
            // FRAME 3 becomes 131.
            if(source == "*DIM_BGLA*") frame |= 128;

            obj_prop.set("FRAME",frame);
            
            CplDisplayImage[] img_arr = new CplDisplayImage[] { img0, img1, img2, img3, img4, img5, img6, img7, img8 };

            // 4 Bild löschen:
            img_arr[tile].gdx().clear();
                 
            // 5 Initieren Ldr-Parametersatz für GDX                        
            // 5.1 Im *CFG* Konfigurationsverzeichnis ablegen 
            Main.cfgSet(new object[]{"*LDR_PARM*","GEN"}, obj_prop);
            // The tile is cleared and both parameter sets are written under "*LDR_PARM*"
            // immediately before Main.gdx_image_ldr() is called, and the resulting display list is
            // added to this tile only; tile must be 0 to 8.
            Main.cfgSet(new object[]{"*LDR_PARM*","PARM"}, ldr_parm);

            // 6.1 Offscreen - Bild aktualisieren
            img_arr[tile].gdx().AddDisplayList(Main.gdx_image_ldr());
            img_arr[tile].zoomExtents();
            // Returns true on every path; the callers in this class do not use the result.
            return true;
        }
        //---------------------------------------------------------
        // Instanziierung
        public static DataItem cpl_dim_pos_init0(string _appl)
        {       
            // Runs the general position setup first and then fills the "*POS*" item; the "*LDR*"
            // values are written a second time with the same content.
            cpl_dim_pos_init(_appl);
        
            // BEZ, START, SYM immer aktualisieren, aber nicht INCR 
            Main.cfgSet(new object[]{"*LDR*","APPL"}, _appl);
            Main.cfgSet(new object[]{"*LDR*","SOURCE"}, "*DIM_POS*");
            Main.cfgSet(new object[]{"*LDR*","TYPE"}, "POS");  
            Main.cfgSet(new object[]{"*LDR*","TXTGEN"}, 0);
            // Symbol list with bit value 3 and kind "P"; its keys check SYM and its GEN items feed
            // "*DIM_POS*".
            DataItem sym_lst = ath.dim_pos_sym_lst(3, "P");

            // *POS*
            // cpl_dim_pos_init liefert die aktuellen Globaldaten im Konfigurationsverzeichnis
            DataItem data = Main.cfgGet("*POS*");
            // Lookup order for the position data: the "*POS*" entry, then "*POS*" inside
            // "*ATH_OBJ_PROP*", then an empty item.
            if(data == null) data = Main.cfgGet(new object[]{"*ATH_OBJ_PROP*","*POS*"});
            if(data == null) data = new DataItem();

            // LAYER is cleared on every call.
            data.set("LAYER",null);

            string sym = "";
            data.get("SYM", ref sym);

            object[] sym_key = new object[0];
            if(sym_lst != null) sym_lst.getKeyList(ref sym_key);

            // A symbol name missing from the list falls back to the first key; with an empty or
            // absent list the stored name is kept.
            if(sym_key.Length > 0 && Array.IndexOf(sym_key,sym) == -1) sym = (string)sym_key[0];

            string bez = "";
            data.get("BEZ", ref bez);
            // BEZ, START and INCR keep stored values; the defaults are the "BGLA41" message
            // (fallback "POS-"), "001" and 1. IS_INCR is set to 1 whatever was stored.
            if (bez.Length == 0) bez = Main.getMsg("BGLA41", "POS-");

            string start = "";
            data.get("START", ref start);
            if (start.Length == 0) start = "001";
                        
            int incr = 0;
            if (!data.get("INCR", ref incr)) incr = 1;

          
            // 2 Dem DataItem zuweisen
            data.set("SYM", sym);
            data.set("BEZ", bez);
            data.set("START", start);
            data.set("INCR", incr);

            // IS_INCR setzen
            data.set("IS_INCR", 1);

            // 1.1 Für DlgBox in *CFG* bereitstellen 
            DataKey gen_key = new DataKey();
            gen_key.set(new object[]{sym,"GEN"});
            // The chosen symbol's GEN item is merged into "*DIM_POS*" when that entry exists, or
            // stored as "*DIM_POS*" when it does not; without a symbol list gen_itm is null.
            DataItem gen_itm = sym_lst != null ? sym_lst.get(gen_key) : null;
            DataItem itm = Main.cfgGet("*DIM_POS*");

            if(itm != null)
            {
                itm.mergeFrom(gen_itm,true);
                Main.cfgSet("*DIM_POS*", itm);
            }else Main.cfgSet("*DIM_POS*", gen_itm); 
  
            // The normalized position data replaces "*POS*" and is also returned.
            Main.cfgSet("*POS*",data);
            return data;
        }
        //---------------------------------------------------
        // Instanziierung
        public static DataItem cpl_dim_pos_init(string _appl)
        {
            // Writes the loader settings first, then builds "*DIM_POS*" from its current value,
            // from the "*ATH_OBJ_PROP*" copy, or from an empty item seeded with the global
            // ANNOSCALE.
            Main.cfgSet(new object[]{"*LDR*","APPL"},_appl);
            Main.cfgSet(new object[]{"*LDR*","SOURCE"},"*DIM_POS*");
            Main.cfgSet(new object[]{"*LDR*","TYPE"},"POS");  /* POS, PANEL */
            Main.cfgSet(new object[]{"*LDR*","TXTGEN"},0);

            bool ldr_hide = false;
            // LDR_HIDE decides further down whether a DIMTFILL or SFILL of 1 is turned into 0.
            Main.cfgGet("LDR_HIDE",ref ldr_hide);

            // Name lists used to check stored style names; a null or empty list leaves the stored
            // names as they are.
            string[] lay_all = Main.acad_styles(false);
            string[] sty_all = Main.acad_dimstyles(false); 
          
            // I.A.: Hier nur die Zeiger holen
            DataItem itm = Main.cfgGet("*DIM_POS*");            
            if(itm == null) itm = Main.cfgGet(new object[]{"*ATH_OBJ_PROP*","*DIM_POS*"});
            if(itm == null)
            {
                itm = new DataItem();

                // I.A. ANNOSCALE initialisieren
                int anno=0;
                if(Main.cfgGet("ANNOSCALE",ref anno)) itm.set("ANNOSCALE",anno);
            }
        
            // 1 DIMSTYLE
            string dimstyle = "";
            itm.get("DIMSTYLE", ref dimstyle);
            // A dimension style that is no longer listed is dropped, and an empty style becomes
            // the current "dimstyle" system variable.
            if(sty_all != null && sty_all.Length > 0 && Array.IndexOf(sty_all,dimstyle) == -1) dimstyle = "";
            if(dimstyle.Length == 0) dimstyle=(string)Main.acadGetVar("dimstyle");

            // 2.2 DIR
            string dir ="H"; 
            itm.get("DIR", ref dir);

            // 2.3 BASELINE
            int baseline = 0;
            // Defaults when keys are missing: DIR "H", BASELINE 1, FRAME 0, DIMCLRS 256, the names
            // empty and ANNOSCALE false.
            if(!itm.get("BASELINE", ref baseline)) baseline=1;

            // 2.4 FRAME
            int frame = 0;
            itm.get("FRAME", ref frame);

            // 2.5 DIMCLRS
            int dimclrs= 256;
            itm.get("DIMCLRS",ref dimclrs);
                
            // 6 DIMBLK
            string dimblk = "";
            itm.get("DIMBLK", ref dimblk);
                
            // 8 ANNOSCALE
            bool annoscale = false;
            itm.get("ANNOSCALE", ref annoscale);

            // 3.2 DIMTXSTY
            string dimtxsty = "";
            itm.get("DIMTXSTY", ref dimtxsty);
            // Names not found in the style list are cleared here and later stored as null.
            if(lay_all != null && lay_all.Length > 0 && Array.IndexOf(lay_all, dimtxsty) == -1) dimtxsty = "";
                           
            // 3.3 DIMTXSYM
            string dimtxsym ="";
            itm.get("DIMTXSYM", ref dimtxsym);
            if(lay_all != null && lay_all.Length > 0 && Array.IndexOf(lay_all, dimtxsym) == -1) dimtxsym = "";

            // 3.4. LAYER
            string lay = "";
            itm.get("LAYER", ref lay);
         
            // 4 SCALES
            double[] scales = new double[0];
            // SCALES falls back to the global LDR_SCALES and then to the reciprocal of
            // cannoscalevalue, e.g. 0.02 gives 50.
            if(!itm.get("SCALES", ref scales))
            {
                if(!Main.cfgGet("LDR_SCALES", ref scales))
                {   
                    scales = new double[] {1.0 / (double)Main.acadGetVar("cannoscalevalue")};
                }
            }
            
            // 5.1 DIMTFILL 1 Alles Default übernehmen                                
            int dimtfill = 1;
            bool is_dimtfill = itm.get("DIMTFILL", ref dimtfill);
            // Not x_dimtfill muss immer 1 je VL sein
            if(!is_dimtfill)
            { 
                is_dimtfill = true;
                // A missing DIMTFILL takes the "dimtfill" system variable raised to at least 1 and
                // then counts as present.
                dimtfill = Math.Max((int)Main.acadGetVar("dimtfill"), 1);
            }                         
            
            // 5.2 SFILL
            int sfill = 0;
            bool is_sfill=itm.get("SFILL", ref sfill);
            
            // 7 DIMSCALE
            double dimscale = 1.0;
            // DIMSCALE falls back to the "dimscale" system variable.
            if (!itm.get("DIMSCALE", ref dimscale)) dimscale = (double)Main.acadGetVar("dimscale");               

            // 3.4. LAYER
            if(lay.Length>0) Main.matLayerMake(lay);

            // 6 Dimensionsblock laden       
            DataItem blk_itm = Main.acad_dimblk(dimblk);
            // When acad_dimblk returns an item, its element 2 replaces the stored block name.
            if (blk_itm!=null) blk_itm.get(2, ref dimblk);

            // 5
            // Dieses Prinzip muss verlassen werden, d.h. man kann die "DL_SLDn" auch vor dem Start einlesen
            if(!ldr_hide && (!is_dimtfill || 1 == dimtfill))
            {
                // Unless LDR_HIDE is set, a DIMTFILL of 1 becomes 0. A missing DIMTFILL with
                // system value 0 gives max(0, 1) = 1 above and then 0 here, while system value 2
                // stays 2.
                is_dimtfill=true;
                dimtfill = 0;
            }
            
            if(!ldr_hide && (!is_sfill || 1 == sfill))
            {
                // With LDR_HIDE off, a missing SFILL or an SFILL of 1 becomes 0; with LDR_HIDE on
                // a missing SFILL stays unset and is stored as null.
                is_sfill=true;
                sfill=0;
            }

            // Überführung in DataItem
            itm.set("TYPE","LDR");
            itm.set("SUBTYPE","POS");
            // Empty names are stored as null. With ANNOSCALE on, SCALES is written and DIMSCALE
            // removed; otherwise DIMSCALE is written and SCALES keeps whatever the item held.
            itm.set("DIMSTYLE", (dimstyle.Length<=0) ? null : dimstyle);
            itm.set("DIR",dir);
            itm.set("BASELINE",baseline);
            itm.set("DIMCLRS",dimclrs);
            itm.set("FRAME",frame);
            itm.set("DIMBLK",(dimblk.Length<=0)? null :dimblk);
            itm.set("DIMTXSTY",(dimtxsty.Length<=0)?null :dimtxsty);
            itm.set("DIMTXSYM",(dimtxsym.Length<=0)?null :dimtxsym);
            if(annoscale) itm.set("SCALES", scales);
            itm.set("ANNOSCALE",annoscale? 1:0);
            itm.set("DIMSCALE", annoscale? null : (object)dimscale);
            itm.set("DIMTFILL", is_dimtfill ? (object)dimtfill : null); 
            itm.set("SFILL", is_sfill?(object)sfill : null);
                        
            // 1.1 Für DlgBox in *CFG*
            Main.cfgSet("*DIM_POS*",itm);

            // The item has already been stored as "*DIM_POS*"; the return value is that same item.
            return itm;
        }

        // Instanziierung
        public static DataItem cpl_dim_bgla_init0(string _appl)
        {       
            // Runs the panel setup, rewrites "*LDR*" for the panel source, then normalizes
            // "*BGLA*" with the same lookup order as the position variant.
            cpl_dim_bgla_init(_appl);
        
            // 2 INCR zurücksetzen auf default,TYPE, VL_LAY, SYM, LAYER, BEZ 
            Main.cfgSet(new object[]{"*LDR*","APPL"}, _appl);
            Main.cfgSet(new object[]{"*LDR*","SOURCE"}, "*DIM_BGLA*");
            Main.cfgSet(new object[]{"*LDR*","TYPE"}, "PANEL");  
            Main.cfgSet(new object[]{"*LDR*","TXTGEN"}, 0);
                       
            // Hier nur die Zeiger holen
            DataItem data = Main.cfgGet("*BGLA*");
            if(data == null) data = Main.cfgGet(new object[]{"*ATH_OBJ_PROP*", "*BGLA*"});
            if(data == null) data = new DataItem();  

            string[] lay_all = ath.dim_pos_layer();

            // 1 TYPE
            string type = "";
            data.get("TYPE", ref type);
            // A TYPE other than "G" or "P", including a missing one, becomes "G".
            if(type != "G" && type !="P") type="G";

            // 3 VL_LAY
            string vl_lay="";
            data.get("VL_LAY", ref vl_lay);
            // VL_LAY must be a known layer: an unknown one becomes "1-0", and if that is not
            // listed either, the first listed layer; an empty layer list leaves it unchanged.
            if(lay_all.Length > 0 && Array.IndexOf(lay_all, vl_lay) == -1) vl_lay = "1-0";
            if(lay_all.Length > 0 && Array.IndexOf(lay_all, vl_lay) == -1) vl_lay = lay_all[0];
            
            // 5 BEZ
            string bez = "";   
            data.get("BEZ", ref bez);
            // BEZ defaults to the "BGLA21" message with fallback "IG-", START to "001", INCR to 1.
            if(bez.Length == 0) bez = Main.getMsg("BGLA21","IG-");

            // 6 START 
            string start = "";
            data.get("START", ref start);
            if(start.Length == 0) start = "001";

            // 7 INCR 
            int incr = -1;
            if(!data.get("INCR", ref incr)) incr=1;
            
            // IS_INCR
            int is_incr = -1;
            data.get("IS_INCR", ref is_incr);
            // Each flag is forced to 0 or 1; any other value, including a missing one, gets the
            // default: IS_INCR 1, IS_VAR 0, IS_DIM 1, DIM 1, TXT 1.
            if(is_incr != 0 && is_incr != 1) is_incr = 1;

            // 9 DE
            double de = 0.0;
            // A missing DE is computed by Main.acad_unit4_scale from 15.0 and 0.25.
            if(!data.get("DE", ref de)) Main.acad_unit4_scale(15.0, 0.25, out de);

            // 10 IS_VAR
            int is_var = -1;
            data.get("IS_VAR", ref is_var);
            if(is_var != 0 && is_var !=1) is_var=0;
          
            // 10 is_dim
            int is_dim=-1;
            data.get("IS_DIM",ref is_dim);
            if(is_dim != 0 && is_dim !=1) is_dim=1;
            
            // 10 DIM
            int is_gen=-1;
            data.get("DIM",ref is_gen);
            if(is_gen != 0 && is_gen !=1) is_gen=1;
            
            // 10 TXT
            int is_txt=-1;
            data.get("TXT",ref is_txt);
            if(is_txt != 0 && is_txt !=1) is_txt=1;

            // 14 SYM hier wird *3* Variante bevorzugt!!!
            // 4 bit3Abfrage zur SYM liste:        
            DataItem sym_lst = ath.dim_pos_sym_lst(1+ 2*is_incr + 4*is_dim,"G"); 
            
            //SYM
            string sym = "";
            // The symbol list above is chosen by the bit value 1 + 2 * IS_INCR + 4 * IS_DIM, e.g.
            // both flags set give 7, and IS_INCR 0 with IS_DIM 1 gives 5.
            data.get("SYM", ref sym);

            //SYM-kontrolle
            object[] sym_key = new object[0];
            if(sym_lst != null) sym_lst.getKeyList(ref sym_key);

            // A symbol name missing from the list falls back to the first key; with an empty list
            // the stored name is kept.
            if(sym_key.Length > 0 && Array.IndexOf(sym_key,sym) == -1) sym = (string)sym_key[0];
            
            data.set("TYPE", type);
            data.set("DE", de);
            data.set("IS_VAR", is_var);
            data.set("VL_LAY", vl_lay);
            data.set("SYM", sym);
            data.set("LAYER", null);
            
            data.set("TXT", is_txt);
            data.set("BEZ", bez);
            data.set("START", start);
            data.set("INCR", incr);
            data.set("IS_INCR", is_incr);
            data.set("IS_DIM", is_dim);
            data.set("DIM", is_gen);
        
            // 1.1 Für DlgBox in *CFG*            
            DataKey gen_key = new DataKey();
            gen_key.set(new object[]{sym,"GEN"});
            // As in the position variant, the chosen symbol's GEN item is merged into "*DIM_BGLA*"
            // or stored as it when that entry is absent.
            DataItem gen_itm = sym_lst != null ? sym_lst.get(gen_key) : null;
            DataItem itm = Main.cfgGet("*DIM_BGLA*");
        
            if(itm != null)
            {
                itm.mergeFrom(gen_itm,true);
                Main.cfgSet("*DIM_BGLA*", itm);
            }else Main.cfgSet("*DIM_BGLA*", gen_itm); 

            // FRAME anpassung:
            int frame=0;

            // Written only when *DIM_BGLA* holds a FRAME; it is written back with bit 128 set.
            if(Main.cfgGet(new object[]{"*DIM_BGLA*","FRAME"}, ref frame))
            Main.cfgSet(new object[]{"*DIM_BGLA*","FRAME"},128|frame);

            // LAYER --------------------------------------
            if(vl_lay.Length > 0) Main.matLayerMake(vl_lay);
                                   
            // The normalized panel data replaces "*BGLA*" and is also returned.
            Main.cfgSet("*BGLA*",data);
            return data;
        }
        //---------------------------------------------------
        // Instanziierung
        public static DataItem cpl_dim_bgla_init(string _appl)
        {       
            // BEZ, START, SYM immer aktualisieren, aber nicht INCR 
            Main.cfgSet(new object[]{"*LDR*","APPL"},_appl);
            // Same steps as cpl_dim_pos_init, applied to "*DIM_BGLA*" with SUBTYPE "PANEL"; it
            // differs in its FRAME and BASELINE defaults, its style check and the COUNTRY entry.
            Main.cfgSet(new object[]{"*LDR*","SOURCE"},"*DIM_BGLA*");
            Main.cfgSet(new object[]{"*LDR*","TYPE"},"PANEL");  
            Main.cfgSet(new object[]{"*LDR*","TXTGEN"},0);

            // I.A.: LDR_HIDE 
            bool ldr_hide = false;
            Main.cfgGet("LDR_HIDE",ref ldr_hide);

            // Hier nur die Zeiger holen
            DataItem itm = Main.cfgGet("*DIM_BGLA*");
            if(itm == null) itm = Main.cfgGet(new object[]{"*ATH_OBJ_PROP*","*DIM_BGLA*"});
            if(itm == null)
            {
                itm = new DataItem();

                // I.A. ANNOSCALE initialisieren
                int anno=0;
                if(Main.cfgGet("ANNOSCALE",ref anno)) itm.set("ANNOSCALE",anno);
            }
                                                            
            // 2.2 DIR
            string dir ="H"; 
            itm.get("DIR", ref dir);

            // 2.3 BASELINE
            int baseline = 0;
            // BASELINE stays 0 when missing, where the position variant uses 1.
            itm.get("BASELINE",ref baseline);
            
            // 2.4 FRAME
            int frame = 128;
            // FRAME defaults to 128 when missing.
            itm.get("FRAME", ref frame);

            // 2.5 DIMCLRS
            int dimclrs= 256;
            itm.get("DIMCLRS",ref dimclrs);
                
            // Dimensionsblock laden       
            string dimblk ="";
            itm.get("DIMBLK", ref dimblk);
                                    
            // 1 DIMSTYLE
            string dimstyle = "";
            itm.get("DIMSTYLE", ref dimstyle);
            // The dimension style is checked with CplArray.Contains against the current style
            // names; an unmatched or empty style becomes the "dimstyle" system variable.
            if (!CplArray.Contains(Main.acad_dimstyles(false), dimstyle)) dimstyle = "";
            if(dimstyle.Length == 0) dimstyle = (string)Main.acadGetVar("dimstyle");

            //String ANNOSCALE
            bool annoscale = false;
            itm.get("ANNOSCALE", ref annoscale);
            
            // 3.2 DIMTXSTY
            string[] lay_all = Main.acad_styles(false);
            string dimtxsty="";
            itm.get("DIMTXSTY", ref dimtxsty);
            if(lay_all != null && lay_all.Length > 0 && Array.IndexOf(lay_all, dimtxsty) == -1) dimtxsty = "";
            
            // 3.3 DIMTXSYM
            string dimtxsym="";
            itm.get("DIMTXSYM", ref dimtxsym);
            if(lay_all != null && lay_all.Length > 0 && Array.IndexOf(lay_all, dimtxsym) == -1) dimtxsym = "";
                        
            // 3.4. LAYER
            string lay="";
            itm.get("LAYER", ref lay);
            
            // 4 SCALES
            double[] scales = new double[0];
            if(!itm.get("SCALES", ref scales))
            {
                if(!Main.cfgGet("LDR_SCALES", ref scales))
                            {   
                                // Same SCALES fallback chain as the position variant: the item,
                                // then LDR_SCALES, then 1 / cannoscalevalue.
                                scales = new double[] {1.0 / (double)Main.acadGetVar("cannoscalevalue")};
                            }
            }
            
            // 5.1 DIMTFILL die dimtfill muss immer 1 je VL sein
            int dimtfill=1;
            bool is_dimtfill=itm.get("DIMTFILL",ref dimtfill);
            
            if(!is_dimtfill)
            { 
                is_dimtfill = true;
                dimtfill=Math.Max((int)Main.acadGetVar("dimtfill"),1);
            }

            // 5.2  SFILL
            int sfill = 0;
            bool is_sfill=itm.get("SFILL", ref sfill);
            
            // 7 DIMSCALE
            double dimscale = 1.0;            
            if(!itm.get("DIMSCALE", ref dimscale))dimscale = (double)Main.acadGetVar("dimscale");               

            // 3.4 Layer für VL ergänzen falls nicht definiert
            if(lay.Length>0) Main.matLayerMake(lay);

            // Dimensionsblock laden       
            DataItem blk_itm = Main.acad_dimblk(dimblk);
            if (blk_itm!=null) blk_itm.get(2, ref dimblk);

            // Dieses Prinzip muss verlassen werden, d.h. man kann die "DL_SLDn" auch vor dem Start einlesen
            if(!ldr_hide && (!is_dimtfill || 1 == dimtfill))
            {
                // Same LDR_HIDE rule as the position variant: a DIMTFILL of 1 becomes 0 unless
                // LDR_HIDE is set.
                is_dimtfill=true;
                dimtfill = 0;
            }
            
            if(!ldr_hide && (!is_sfill || 1 == sfill))
            {
                is_sfill = true;
                sfill=0;
            }
            
            // Überführung in DataItem
            itm.set("TYPE","LDR");
            // Empty names become null, and ANNOSCALE decides between SCALES and DIMSCALE exactly
            // as for positions.
            itm.set("SUBTYPE","PANEL");
            itm.set("DIR",dir);
            itm.set("BASELINE",baseline);
            itm.set("DIMCLRS",dimclrs);
            itm.set("FRAME",frame);
            itm.set("DIMBLK",(dimblk.Length<=0)? null :dimblk);
            itm.set("DIMSTYLE",(dimstyle.Length<=0) ? null : dimstyle);
            itm.set("DIMTXSTY",(dimtxsty.Length<=0)? null :dimtxsty);
            itm.set("DIMTXSYM",(dimtxsym.Length<=0)? null :dimtxsym);
            itm.set("ANNOSCALE",annoscale? 1:0);
            if(annoscale) itm.set("SCALES", scales);
            itm.set("DIMSCALE", annoscale? null : (object)dimscale);
            itm.set("DIMTFILL", is_dimtfill ? (object)dimtfill : null); 
            itm.set("SFILL", is_sfill?(object)sfill : null);
            
            // COUNTRY nachträglich ergänzen
            string str = "";
            if(!itm.get("COUNTRY", ref str))
            {
                // COUNTRY is filled from _COUNTRY1 only when missing; a stored value is kept.
                if(Main.cfgGet("_COUNTRY1", ref str)) itm.set("COUNTRY",str);
            }

            // 1.1 Für DlgBox in *CFG*
            Main.cfgSet("*DIM_BGLA*",itm);

            // The item has already been stored as "*DIM_BGLA*"; cpl_dim_bgla_init0 ignores this
            // return value and reads the entry again.
            return itm;
        }
    }
}
