/*
 * Keeps a panel dialog's label and workshop-drawing settings in step with the shared configuration
 * held by Main. ath_panel_workshop_label_action and ath_panel_workshop_drawing_action take a key
 * naming the control that changed. They write the new choice into the "*BGLA*", "*DIM_BGLA*",
 * "*LDR*" or "*PANEL_EXT*" sections and then call a defaults method, which re-reads those sections
 * and redraws the controls. While a defaults method runs it sets m_defaults_is_running, and both
 * action methods return at once while it is set. The label defaults also merge the chosen symbol's
 * GEN settings into "*DIM_BGLA*" and build the symbol preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SolriNia.Basics;
using SolriNia.Controls;

using LanlaVo;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class PanelWorkshopDlg : CplForm
    {

        /// <summary>
        /// Each checkbox key stores 1 or 0 under its "*BGLA*" flag and then refreshes through
        /// ath_panel_workshop_label_defaults; "sym_lst", "sym_img" and "format" change the symbol
        /// or leader settings instead.
        /// </summary>
        private void ath_panel_workshop_label_action(string key){
        
            // The defaults method assigns Checked and SelectedIndex on this dialog's controls,
            // which can raise their change events; returning here stops those assignments from
            // writing back into the configuration halfway through a refresh.
            if(m_defaults_is_running)return;
        
            int textheff=0;

            DataKey data_key;
            data_key=new DataKey();

            int is_dim=0;

            DataItem ath_syms;
            string ath_sym_prv,ath_sym;
            object[] arr;
            int index;
            Type dataType;

            DataItem arg_sym;
            int flg,dim_label;

            bool dim_err,is_def;

            DataItem dim_use,ldr_use;
            int[] of;
            bool resu;

            // A stored IS_DIM outside 0 and 1 is normalised to 1 here, e.g. 5 becomes 1; nothing
            // changes when the key is absent and cfgGet returns false.
            if(Main.cfgGet(new object[]{"*BGLA*","IS_DIM"},ref is_dim)){
                if(System.Array.IndexOf<int>(new []{0,1},is_dim)==-1)is_dim=1;
            }


            // ath_syms holds the symbols keyed by name; ath_sym_prv is the symbol currently stored
            // in "*BGLA*", or "" when none is stored.
            ath_syms=ath_panel_workshop_sym_lst();
            ath_sym_prv="";

            Main.cfgGet(new object[]{"*BGLA*","SYM"},ref ath_sym_prv);

            #region IF key=="is_anr"
            if(key=="is_anr"){
                if(chk_is_anr.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_ANR"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_ANR"},0);}
                // When no symbol fits the flags, IS_DIM is forced to 1 so the label keeps the
                // dimension part.
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion IF key=="is_anr"

            #region ELSE IF key=="is_pos"
            }else if(key=="is_pos"){
                if(chk_is_pos.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_POS"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_POS"},0);}
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion ELSE IF key=="is_pos"

            #region ELSE IF key=="is_name"
            }else if(key=="is_name"){
                if(chk_is_name.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_NAME"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_NAME"},0);}
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion ELSE IF key=="is_name"

            #region ELSE IF key=="is_order"
            }else if(key=="is_order"){
                if(chk_is_order.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_ORDER"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_ORDER"},0);}
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion ELSE IF key=="is_order"

            #region ELSE IF key=="is_label"
            }else if(key=="is_label"){
                if(chk_is_label.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_LABEL"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_LABEL"},0);}
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion ELSE IF key=="is_label"

            #region ELSE IF key=="is_ext"
            }else if(key=="is_ext"){
                // The "is_ext" checkbox is stored as IS_DIM, not under a key of its own. The
                // empty-list check on the next line can set it back to 1 even after the box was
                // cleared.
                if(chk_is_ext.Checked){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                else{Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},0);}
                if(ath_panel_workshop_sym_lst_is_empty()){Main.cfgSet(new object[]{"*BGLA*","IS_DIM"},1);}
                ath_panel_workshop_label_defaults();
            #endregion ELSE IF key=="is_ext"

            #region ELSE IF key=="sym_lst"
            }else if(key=="sym_lst"){

                // The combo's positions are taken as positions in ath_syms' key list, matching the
                // order in which the defaults method fills it. An index of -1 leaves ath_sym
                // empty.
                index=cb_sym_lst.SelectedIndex;

                arr=new object[]{};
                if(ath_syms!=null)ath_syms.getKeyList(ref arr);

                ath_sym="";
                if(index!=-1)ath_sym=(string) arr[index];

                // Settings are only touched when the choice really changed; picking the stored
                // symbol again does nothing.
                if(ath_sym!=ath_sym_prv){

                    data_key=new DataKey();
                    data_key.set( new object[] {ath_sym,"GEN"} );
                    arg_sym= ath_syms.get( data_key );

                    arr=new object[]{};
                    if(arg_sym!=null)arg_sym.getKeyList(ref arr);

                    // Every GEN key whose value get reports as read into an int is copied into
                    // "*DIM_BGLA*". When the symbol has no GEN entry, arr stays empty and the loop
                    // does not run.
                    for(int arr_index=0;arr_index<arr.Length;arr_index++){

                        textheff=0;
                        if(arg_sym.get(arr[arr_index],ref textheff)){
                            Main.cfgSet(new object[]{"*DIM_BGLA*",arr[arr_index]},textheff);
                        }

                    }

                    flg=0;
                    Main.cfgGet(new object[]{"*DIM_BGLA*","FRAME"},ref flg);
                    // Bit 128 of FRAME is always set, e.g. FRAME 3 becomes 131, and a value that
                    // already has it stays unchanged.
                    flg|=128;
                    Main.cfgSet(new object[]{"*DIM_BGLA*","FRAME"},flg);

                    textheff=0;     dataType=null;
                    // dataType only serves as a found flag: ROWS is copied to "*LDR*" only when
                    // the symbol defines it.
                    if(ath_syms!=null){if(ath_syms.get(new object[]{ath_sym,"ROWS"},ref textheff))dataType=textheff.GetType();}
                    if(dataType!=null){Main.cfgSet(new object[]{"*LDR*","ROWS"},textheff);}

                    // SYM is stored before the refresh so that ath_panel_workshop_label_defaults
                    // resolves the new symbol rather than the previous one.
                    Main.cfgSet(new object[] {"*BGLA*","SYM"},ath_sym);

                    ath_panel_workshop_label_defaults();

                }

            #endregion ELSE IF key=="sym_lst"

            #region ELSE IF key=="sym_img"
            }else if(key=="sym_img"){

                arr=new object[]{};
                if(ath_syms!=null)ath_syms.getKeyList(ref arr);

                index=0;
                // IndexOf gives -1 when the stored symbol is not in the list; that value is passed
                // to the picker as its starting index.
                index=System.Array.IndexOf<object>(arr,ath_sym_prv);

                dim_label=int.MaxValue;
                dim_label= BarWorkshopDlg.ath_dim_pos_sld_sel("","*DIM_BGLA*",0,"PANEL",index,m_helpTopic);
                // dim_err is true when the picker returned anything other than int.MaxValue, which
                // is treated as no selection.
                if(dim_label==int.MaxValue){dim_err=false;}else{dim_err=true;}


                ath_sym="";
                // The range check also filters out int.MaxValue. With four symbols, a returned 2
                // picks arr[2], while int.MaxValue leaves ath_sym empty.
                if(arr.Length-1>=dim_label){ath_sym=(string)arr[dim_label];}

                is_def=ath_sym.Length>0?true:false;

                // A symbol is applied only when one came back, its name is non-empty and it
                // differs from the stored one. FRAME and ROWS are not set here; the defaults call
                // below sets both.
                if(dim_err && is_def!=false && ath_sym!=ath_sym_prv ){

                    data_key=new DataKey();
                    data_key.set( new object[] {ath_sym,"GEN"} );
                    arg_sym= ath_syms.get( data_key );

                    arr=new object[]{};
                    if(arg_sym!=null)arg_sym.getKeyList(ref arr);

                    for(int arr_index=0;arr_index<arr.Length;arr_index++){

                        textheff=0;
                        if(arg_sym.get(arr[arr_index],ref textheff)){
                            Main.cfgSet(new object[]{"*DIM_BGLA*",arr[arr_index]},textheff);
                        }

                    }

                    Main.cfgSet(new object[] {"*BGLA*","SYM"},ath_sym);

                    ath_panel_workshop_label_defaults();

                }

            #endregion ELSE IF key=="sym_img"

            #region ELSE IF key=="format"
            }else if(key=="format"){

                // Despite the names, dim_use receives the "*LDR*" section and ldr_use the
                // "*DIM_BGLA*" section; both are written back if the leader dialog returns false.
                dim_use=Main.cfgGet("*LDR*");
                ldr_use=Main.cfgGet("*DIM_BGLA*");

                Main.cfgSet(new object[]{"*LDR*","APPL"},"ATH");
                Main.cfgSet(new object[]{"*LDR*","TYPE"},"PANEL");
                of=new int[]{3};
                // RELEASE is stored as a one-element int array, not a plain int.
                Main.cfgSet(new object[]{"*LDR*","RELEASE"},of);


                // The dialog gets this form's window handle, narrowed to 32 bits and widened to
                // long. true means the new settings are kept and the view refreshed.
                resu= LspDlg.Ldr(true,(long)this.Handle.ToInt32() );
                if(resu){ath_panel_workshop_label_defaults();}
                else{Main.cfgSet("*LDR*" ,dim_use);Main.cfgSet("*DIM_BGLA*",ldr_use);}

            #endregion ELSE IF key=="format"

            }


        }

        /// <summary>
        /// Resolves the symbol and syncs its data into the configuration like
        /// ath_panel_workshop_label_defaults does, but touches no controls. It also forces ALIGN to
        /// "CC", sets TYPE to "PANEL", and merges or sets GEN without the null checks of the other
        /// method.
        /// </summary>
        private void ath_panel_workshop_label_defaults0(){

            // The flag stays set until the last line, so action handlers ignore events raised
            // while the configuration is rewritten.
            m_defaults_is_running=true;

            DataItem ath_syms;
            string ath_sym;
            object[] arr;
            int rows;
            DataKey data_key;
            DataItem dim_use,arg_sym;
            int flg;

            ath_syms=ath_panel_workshop_sym_lst();
            ath_sym="";
            Main.cfgGet(new object[]{"*BGLA*","SYM"},ref ath_sym);
            arr=new object[]{};
            if(ath_syms!=null)ath_syms.getKeyList(ref arr);
            // A stored symbol missing from the list falls back to the first key, e.g. "X" with
            // keys {"A","B"} becomes "A". An empty list keeps the stored value.
            if(arr.Length>0 && System.Array.IndexOf<object>(arr,ath_sym)==-1) ath_sym=(string)arr[0];
            Main.cfgSet(new object[] {"*BGLA*","SYM"},ath_sym);

            rows=0;
            if(ath_syms.get(new object[]{ath_sym,"ROWS"},ref rows)){
                Main.cfgSet(new object[] {"*LDR*","ROWS"},rows);
            }

            Main.cfgSet(new object[] {"*LDR*","TYPE"},"PANEL");

            data_key=new DataKey();
            data_key.set( new object[] {ath_sym,"GEN"} );
            arg_sym= ath_syms.get( data_key );

            dim_use= Main.cfgGet("*DIM_BGLA*");
            // When "*DIM_BGLA*" exists, the GEN data is merged into it; otherwise the GEN item
            // itself becomes the section.
            if(dim_use!=null){
                dim_use.mergeFrom(arg_sym,true);
                Main.cfgSet("*DIM_BGLA*",dim_use);
            }else Main.cfgSet("*DIM_BGLA*",arg_sym);

            Main.cfgSet(new object[]{"*DIM_BGLA*","ALIGN"},"CC");


            flg=0;
            Main.cfgGet(new object[]{"*DIM_BGLA*","FRAME"},ref flg);
            flg|=128;
            Main.cfgSet(new object[]{"*DIM_BGLA*","FRAME"},flg);

            m_defaults_is_running=false;

        }

        /// <summary>
        /// Resolves layer, scale and symbol, merges the symbol's GEN data into "*DIM_BGLA*" and
        /// mirrors IS_DIM into "*DIM_BGLA*" and "*LDR*". When "*PANEL_EXT*" LABEL IS_TXT is 1, it
        /// fills, enables and previews the label controls; otherwise it clears and disables them.
        /// </summary>
        private void ath_panel_workshop_label_defaults(){

            m_defaults_is_running=true;


            string[] par_set=ath.dim_pos_layer();

            DataItem use_val=Main.cfgGet("*DIM_BGLA*");
            // An empty DataItem stands in for a missing section, so the reads below simply return
            // false and keep their initial values.
            if(use_val==null)use_val=new DataItem();


            bool dim_anno=false;    use_val.get("ANNOSCALE",ref dim_anno);
            string dim_stl="";     use_val.get("DIMSTYLE",ref dim_stl);
            string ath_layer="";
            Main.cfgGet(new object[]{"*DIM_BGLA*","LAYER"},ref ath_layer);
            // With no layer stored in "*DIM_BGLA*", the layer name comes from Main.ldrLayer,
            // chosen by whether the settings are annotative.
            if(ath_layer.Length==0){ath_layer=Main.ldrLayer(false,dim_anno);}

            int ext_txt=0;
            Main.cfgGet(new object[]{"*PANEL_EXT*","LABEL","IS_TXT"},ref ext_txt);

            DataItem ath_syms=ath_panel_workshop_sym_lst();
            string ath_sym="";
            Main.cfgGet(new object[]{"*BGLA*","SYM"},ref ath_sym);

            object[] arr=new object[]{};
            if(ath_syms!=null)ath_syms.getKeyList(ref arr);
            if(arr.Length>0 && System.Array.IndexOf<object>(arr,ath_sym)==-1) ath_sym=(string)arr[0];


            double dimscale=0;
            // DIMSCALE from the section wins; only when it is absent is the host's dimscale
            // variable used.
            if(!use_val.get("DIMSCALE",ref dimscale))dimscale=(double)Main.acadGetVar("dimscale");

            // The annotation scale is shown inverted, e.g. a cannoscalevalue of 0.02 gives 50.
            double cannoscale=1/ ((double) Main.acadGetVar("cannoscalevalue") );

            
            Main.cfgSet(new object[] {"*BGLA*","SYM"},ath_sym);

            DataKey data_key=new DataKey();
            data_key.set( new object[] {ath_sym,"GEN"} );
            DataItem dim_use= ath_syms!=null?ath_syms.get( data_key ):null;

            DataItem ldr_use=Main.cfgGet("*DIM_BGLA*");
            // GEN data is merged into the existing section, or becomes the section when none
            // exists. With no GEN entry, "*DIM_BGLA*" is left as it was.
            if(ldr_use!=null && dim_use!=null){
                ldr_use.mergeFrom(dim_use,true);
                Main.cfgSet("*DIM_BGLA*",ldr_use);
            }else if(dim_use!=null) Main.cfgSet("*DIM_BGLA*",dim_use);

            bool is_dim=false;
            Main.cfgGet(new object[]{"*BGLA*","IS_DIM"},ref is_dim);
            // This only ever switches "*DIM_BGLA*" IS_DIM on; a cleared flag does not reset it to
            // 0 here.
            if(is_dim)Main.cfgSet(new object[] {"*DIM_BGLA*","IS_DIM"},1);


            int rows=0;
            if(ath_syms!=null && ath_syms.get(new object[]{ath_sym,"ROWS"},ref rows)){
                Main.cfgSet(new object[] {"*LDR*","ROWS"},rows);
            }

            rows=0;
            // The same IS_DIM key is read again as an int and copied to "*LDR*", where a missing
            // key becomes 0.
            Main.cfgGet(new object[]{"*BGLA*","IS_DIM"},ref rows);

            Main.cfgSet(new object[] {"*LDR*","IS_DIM"},rows);

            int is_pos=0;
            // Each mode is true only when its key exists and is explicitly 0; a missing key does
            // not count.
            bool is_pos_mode=(Main.cfgGet(new object[]{"*BGLA*","IS_POS"},ref is_pos)==true && is_pos==0)?true:false;

            int is_pan=0;
            bool is_pan_mode=(Main.cfgGet(new object[]{"*BGLA*","IS_PAN"},ref is_pan)==true && is_pan==0)?true:false;

            int is_dim_val=0;
            bool is_dim_mode=(Main.cfgGet(new object[]{"*BGLA*","IS_DIM"},ref is_dim_val)==true && is_dim_val==0)?true:false;

            // When label text is off and POS, PAN and DIM are all explicitly 0, IS_PAN is switched
            // on, so the three are never left off together.
            if(ext_txt==0 && is_pos_mode==true && is_pan_mode==true && is_dim_mode==true){
                Main.cfgSet(new object[]{"*BGLA*","IS_PAN"},1);
            }

            int flg=0;
            Main.cfgGet(new object[]{"*DIM_BGLA*","FRAME"},ref flg);
            flg|=128;
            Main.cfgSet(new object[]{"*DIM_BGLA*","FRAME"},flg);

            // The text height is taken from use_val, the "*DIM_BGLA*" section read at the start of
            // this method.
            double textheff=cpl.ldrTxtHeff(use_val);

            #region IF ext_txt==1
            if(ext_txt==1){

                cb_sym_lst.Items.Clear();
                arr=new object[]{};
                if(ath_syms!=null)ath_syms.getKeyList(ref arr);

                // Only string keys get an entry, showing each symbol's LABEL text; with all-string
                // keys, combo positions equal key positions, which the "sym_lst" handler relies
                // on.
                for(int index=0;index<arr.Length;index++){
                    if(arr[index].GetType()==typeof(string)) {
                        string item_txt="";
                        ath_syms.get(new object[]{arr[index],"LABEL"},ref item_txt);
                        cb_sym_lst.Items.Insert(index,item_txt);
                    }
                }

                arr=new object[]{};
                if(ath_syms!=null)ath_syms.getKeyList(ref arr);
                
                int ath_sym_index=System.Array.IndexOf<object>(arr,ath_sym);
                // Setting SelectedIndex can fire the combo's change event; the running flag keeps
                // the action handler from reacting.
                if(ath_sym_index!=-1)cb_sym_lst.SelectedIndex=ath_sym_index;
                cb_sym_lst.Enabled=cb_sym_lst.Items.Count>0?true:false;

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_ANR"},ref rows);
                chk_is_anr.Checked=(rows==1?true:false);

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_POS"},ref rows);
                chk_is_pos.Checked=(rows==1?true:false);

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_NAME"},ref rows);
                chk_is_name.Checked=(rows==1?true:false);

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_ORDER"},ref rows);
                chk_is_order.Checked=(rows==1?true:false);

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_LABEL"},ref rows);
                chk_is_label.Checked=(rows==1?true:false);

                rows=0;
                Main.cfgGet(new object[] {"*BGLA*","IS_DIM"},ref rows);
                chk_is_ext.Checked=(rows==1?true:false);

                lbl_dimstyle2.Text=dim_stl;
                pb_annosymbol2.Visible=dim_anno;
                // The scale label shows the inverted annotation scale for annotative settings and
                // DIMSCALE otherwise, one decimal each, e.g. 50 becomes "50.0".
                lbl_dimscale2.Text=dim_anno?cannoscale.ToString("0.0"):dimscale.ToString("0.0");
                lbl_heff2.Text=textheff.ToString("0.0");
                lbl_layer2.Text=ath_layer;
                pb_color2.Visible=true;

                Cpl_Net.Color ath_color=new Cpl_Net.Color();
                // The colour swatch takes the colour of the resolved layer.
                Main.layerColor(ref ath_color,ath_layer);

                pb_color2.BackColor=ath_color.asColor();

                Control[] controls=new Control[]{cb_sym_lst,pb_sym_img,chk_is_anr,chk_is_pos,
                        chk_is_name,chk_is_order,chk_is_label,chk_is_ext,btn_format};

                foreach (Control ctrl in controls){
                    ctrl.Enabled=true;
                }

                pb_sym_img.Visible=true;

                DataItem dim_parm=Main.cfgGet("*DIM_BGLA*");
                DataItem ldr_parm=Main.cfgGet("*LDR*");

                pb_sym_img.gdx().clear();
                // The current "*DIM_BGLA*" and "*LDR*" sections are stored under "*LDR_PARM*" GEN
                // and PARM right before the preview display list is requested. The view is then
                // zoomed to fit it.
                Main.cfgSet(new object[] {"*LDR_PARM*","GEN"},dim_parm);
                Main.cfgSet(new object[] {"*LDR_PARM*","PARM"},ldr_parm);
                pb_sym_img.gdx().AddDisplayList(Main.gdx_image_ldr());
                pb_sym_img.zoomExtents();


            #endregion IF ext_txt==1
            #region ELSE
            }else{

                // With label text off, all label controls are cleared and disabled; the preview is
                // disabled but keeps its visibility.
                cb_sym_lst.Items.Clear();
                cb_sym_lst.Enabled=false;

                chk_is_anr.Checked=false;
                chk_is_pos.Checked=false;
                chk_is_name.Checked=false;
                chk_is_order.Checked=false;
                chk_is_label.Checked=false;
                chk_is_ext.Checked=false;

                pb_annosymbol2.Visible=false;
                lbl_dimstyle2.Text="";
                lbl_dimscale2.Text="";
                lbl_heff2.Text="";
                lbl_layer2.Text="";

                pb_color2.Visible=false;

                Control[] controls=new Control[]{cb_sym_lst,chk_is_anr,chk_is_pos,
                        chk_is_name,chk_is_order,chk_is_label,chk_is_ext,btn_format};

                foreach (Control ctrl in controls){
                    ctrl.Enabled=false;
                }

                pb_sym_img.Enabled=false;

            }
            #endregion ELSE

            m_defaults_is_running=false;

        }

        /// <summary>
        /// Resolves the stored template (DWT), its layout and the annotation scale, each falling
        /// back to the first available entry, and reads path, prefix and scale mode. It then
        /// applies the change named by key and, for most keys, refreshes through
        /// ath_panel_workshop_drawing_defaults.
        /// </summary>
        private void ath_panel_workshop_drawing_action(string key){

            if(m_defaults_is_running)return;

            DataItem ath_works=BarWorkshopDlg.ath_bar_work_form_lst("ATH","ath_work");
            // A missing template list is replaced by an empty one, so the lookups below find
            // nothing rather than failing.
            if(ath_works==null)ath_works=new DataItem();

            string ath_work="";

            Main.cfgGet(new object[]{"*PANEL_EXT*","DWT"},ref ath_work);
            object[] arr=new object[]{};
            if(ath_works!=null)ath_works.getKeyList(ref arr);
            if(arr.Length>0 && System.Array.IndexOf<object>(arr,ath_work)==-1) ath_work=(string)arr[0];
    
            string work_full="";
            ath_works.get(ath_work,ref work_full);

            string ldr_path="";
            Main.cfgGet(new object[]{"*PANEL_EXT*","DRAWING","PATH"},ref ldr_path);

            string ldr_prefix="";
            Main.cfgGet(new object[]{"*PANEL_EXT*","DRAWING","PREFIX"},ref ldr_prefix);

            // The layout list depends on the resolved template, so a template change also changes
            // which layouts are valid.
            string[] ath_layouts=cpl.dwg_bkr_layouts(ath_work);

            string ath_layout="";
            Main.cfgGet(new object[]{"*PANEL_EXT*","DRAWING","LAYOUT"},ref ath_layout);
            if(ath_layouts.Length>0 && System.Array.IndexOf<string>(ath_layouts,ath_layout)==-1) ath_layout=ath_layouts[0];


            DataItem ath_scales= Main.acad_scales();

            string ath_scale="";
            Main.cfgGet(new object[]{"*PANEL_EXT*","DRAWING","CANNOSCALE"},ref ath_scale);
            arr=new object[]{};
            if(ath_scales!=null)ath_scales.getKeyList(ref arr);
            if(arr.Length>0 && System.Array.IndexOf<object>(arr,ath_scale)==-1) ath_scale=(string)arr[0];

            string scale_mod="";
            Main.cfgGet(new object[] {"*PANEL_EXT*","DRAWING","SCALEMODE"},ref scale_mod);


            #region IF key=="dwt"
            if(key=="dwt"){

                // The combo index maps to the template key list; -1 yields an empty name, which
                // counts as a change whenever a template is stored.
                int out_index=cb_dwt.SelectedIndex;

                string get_ath_work="";

                arr=new object[]{};
                if(ath_works!=null)ath_works.getKeyList(ref arr);
                if(arr.Length>0 && out_index!=-1) get_ath_work=(string)arr[out_index];

                if(ath_work!=get_ath_work){

                    string bkr_mode="";
                    Main.cfgGet(new object[] {"*PANEL_EXT*","DRAWING","MODE"},ref bkr_mode);
                    // The attribute binding runs with the stored drawing MODE before the new
                    // template name is written.
                    BarWorkshopAttDlg.ath_bar_workshop_att_binds(bkr_mode,true);

                    Main.cfgSet(new object[] {"*PANEL_EXT*","DWT"},get_ath_work);

                    ath_panel_workshop_drawing_defaults();
                }

            #endregion IF key=="dwt"
            #region ELSE IF key=="layout"
            }else if(key=="layout"){

                int index=cb_layout.SelectedIndex;

                string get_ath_layout="";
                // The layout combo is indexed into the layouts of the currently resolved template.
                if(ath_layouts.Length>0)get_ath_layout=ath_layouts[index];

                if(ath_layout!=get_ath_layout){

                    string bkr_mode="";
                    Main.cfgGet(new object[] {"*PANEL_EXT*","DRAWING","MODE"},ref bkr_mode);
                    BarWorkshopAttDlg.ath_bar_workshop_att_binds(bkr_mode,true);

                    Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","LAYOUT"},get_ath_layout);

                    ath_panel_workshop_drawing_defaults();
                }
            #endregion ELSE IF key=="layout"

            #region ELSE IF key=="fit"
            }else if(key=="fit"){

                // "fit" and "fix" only switch SCALEMODE and refresh; the scale value itself is
                // kept.
                Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","SCALEMODE"},"FIT");
                ath_panel_workshop_drawing_defaults();

            #endregion ELSE IF key=="fit"

            #region ELSE IF key=="fix"
            }else if(key=="fix"){

                Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","SCALEMODE"},"FIX");
                ath_panel_workshop_drawing_defaults();
            #endregion ELSE IF key=="fix"

            #region ELSE IF key=="scales"
            }else if(key=="scales"){

                arr=new object[]{};
                if(ath_scales!=null)ath_scales.getKeyList(ref arr);

                string get_ath_scale="";

                int scales_index=-1;
                scales_index=cb_scales.SelectedIndex;
                // An index outside the scale list yields an empty name. Unlike the other keys, a
                // scale change is stored without a refresh.
                if(scales_index!=-1 && scales_index<arr.Length) get_ath_scale=(string)arr[scales_index];

                if(ath_scale!=get_ath_scale){
                    Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","CANNOSCALE"},get_ath_scale);
                }

            #endregion ELSE IF key=="scales"

            #region ELSE IF key=="page"
            }else if(key=="page"){

                string pag=tb_page.Text.Trim();

                // The trimmed page text is stored only when Main.strIncrement returns true for it
                // with step 0. The refresh runs either way.
                if(Main.strIncrement(ref pag,0))Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","PAGE"},pag);
                ath_panel_workshop_drawing_defaults();
                

            #endregion ELSE IF key=="page"

            }else if(key=="att_attach"){

                // Opens the attachment dialog for the "*PANEL_EXT*" section; its result is not
                // used here.
                BarWorkshopAttDlg att_dlg=new BarWorkshopAttDlg("*PANEL_EXT*");

                DialogResult form_result=att_dlg.ShowDialog();




            #region ELSE IF key=="path_get"
            }else if(key=="path_get"){

                if(Main.dlFolder(ref ldr_path,Main.getMsg("ATH_BAR_120","Werkstattzeichnungen"))){

                    // The path is stored only when the folder dialog returns true with a non-empty
                    // path.
                    if(ldr_path.Length>0){

                        Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","PATH"},ldr_path);

                        ath_panel_workshop_drawing_defaults();

                    }

                }


            #endregion ELSE IF key=="path_get"

            #region ELSE IF key=="prefix"
            }else if(key=="prefix"){

                string fix="";

                // The blank check comes first, so Substring never runs on empty text, where
                // Length-1 would be -1. A trailing space in the typed prefix is remembered in fix.
                if(tb_prefix.Text.Trim()==""){fix=" ";}
                else{
                    if(tb_prefix.Text.Substring(tb_prefix.Text.Length-1,1)==" "){fix=" ";}
                    else{fix="";}
                }


                string dlg_prefix=tb_prefix.Text;
                dlg_prefix=Main.strName(dlg_prefix);
                // The remembered space is added back only to a non-empty result, e.g. "AB " keeps
                // one trailing space after strName, while a result of "" stays empty.
                if(dlg_prefix!="")dlg_prefix+=fix;
                tb_prefix.Text=dlg_prefix;

                Main.cfgSet(new object[] {"*PANEL_EXT*","DRAWING","PREFIX"},dlg_prefix);

            #endregion ELSE IF key=="prefix"

            #region ELSE IF key=="files"
            }else if(key=="files"){

                // The files routine gets the stored path and prefix read at the start, not the
                // current text box contents.
                BarWorkshopDlg.ath_bar_workshop_files(ldr_path,ldr_prefix);

            #endregion ELSE IF key=="files"

            }


        }




    }

}
