/*
 * Routes the panel edit dialog's control events to action handlers and keeps the controls in step
 * with values stored under the *PANEL_EDIT* configuration keys. The extend-tab and admin-tab
 * handlers only pass a fixed key string to extend_action or admin_action. action0 handles tab
 * switching, closing with a result code in m_ret, and, when IS_GLPK is set, the parameter
 * controls, most of which write their value to the configuration and redraw through image().
 * defaults0 reloads those controls from the configuration and from the edited object's SN entries,
 * and sets m_defaults0_is_running while it runs, so action0 ignores any call made during a reload.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class PanelEditDlg : CplForm
	{
		/// <summary>
		/// Each extend-tab handler forwards a fixed key naming the control that changed to
		/// extend_action.
		/// </summary>
		private void edge_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("edge_edit");
		}

		/// <summary>
		/// The action runs only when the text was actually edited, so tabbing through the box
		/// without typing does nothing.
		/// </summary>
		private void edge_ang_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) extend_action("edge_ang");
		}

		private void is_chamfer1_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_chamfer1");
		}

		private void is_chamfer2_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_chamfer2");
		}

		private void chamfer_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified) extend_action("chamfer");
		}

		private void is_coat_w_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_coat_w");
		}

		private void coat_w_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			extend_action("coat_w");
		}

		private void coat_w_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("coat_w_edit");
		}

		private void is_coat_r_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_coat_r");
		}

		private void coat_r_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			extend_action("coat_r");
		}

		private void coat_r_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("coat_r_edit");
		}

		private void is_fill_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_fill");
		}

		private void fill_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			extend_action("fill");
		}

		private void fill_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("fill_edit");
		}

		private void is_ins_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_ins");
		}

		private void insulation_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("insulation");
		}

		private void is_seal_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_seal");
		}

		private void seal_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			extend_action("seal");
		}

		private void seal_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("seal_edit");
		}

		private void is_resin_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_resin");
		}

		private void resin_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			extend_action("resin");
		}

		private void resin_edit_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("resin_edit");
		}

		private void is_easy_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("is_easy");
		}

		private void easy_side_chk_CheckedChanged(object sender, System.EventArgs e)
		{
			extend_action("easy_side");
		}

		private void easy_obj_btn_Click(object sender, System.EventArgs e)
		{
			extend_action("easy_obj");
		}

		/// <summary>
		/// Admin-tab handlers forward their key to admin_action instead of extend_action.
		/// </summary>
		private void restore_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("restore");
		}

		private void save_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("save");
		}

		private void object_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("object");
		}

		private void reset_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("reset");
		}

		private void country_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			admin_action("country");
		}

		private void label_edit_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("label_edit");
		}

		/// <summary>
		/// Unlike the angle and chamfer boxes, this runs on every validation, whether or not the
		/// text changed.
		/// </summary>
		private void label_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			admin_action("label");
		}

		private void order_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			admin_action("order");
		}

		private void txtgen_btn_Click(object sender, System.EventArgs e)
		{
			admin_action("txtgen");
		}

        /// <summary>
        /// Handles one key from the tab and parameter controls. It reads MODE, IS_GLPK and HTXT
        /// from the configuration once on entry, runs the branch matching the key, and closes the
        /// file pointer at the end.
        /// </summary>
        void action0(string key)
        {
            // A reload in defaults0 is in progress, so value changes raised by its control updates
            // must not be written back.
            if (m_defaults0_is_running) return;

            Ename obj_mod = new Ename();
            DtaFilePointer obj_fp = new DtaFilePointer();
            // The pointer is opened only when Main.editObj returns true for a PANEL object;
            // otherwise the default instance is what gets closed at the end.
            if (Main.editObj(ref obj_mod,"PANEL"))  obj_fp=DtaFilePointer.open(DtaType.FPE,DtaFilePointer.kReadWrite,obj_mod,null);


            string mode ="";
            Main.cfgGet(new object[]{"*PANEL_EDIT*","MODE"},ref mode);
            bool is_glpk=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","IS_GLPK"},ref is_glpk);
                
            double htxt2=0;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","HTXT"},ref htxt2);

      // MODE is stored before the defaults run so that later reads of MODE see the newly selected
      // tab; the shared controls are refreshed by defaults0 before the tab-specific defaults.
      if(key=="tab_change") {
            if(TabCtrl.SelectedTab==tab_part) {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","MODE"},"PART");
                defaults0();
                part_defaults(true);
            }
            else if(TabCtrl.SelectedTab==tab_extend) {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","MODE"},"EXTEND");
                defaults0();
                extend_defaults();
            }
            else if(TabCtrl.SelectedTab==tab_admin) {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","MODE"},"ADMIN");
                defaults0();
                admin_defaults();
            }
			
			// Fits the preview to the redrawn content after a tab switch.
			img_dp.zoomExtents();
        }
        else if(key == "cs_ins")
        {
            // Result codes 7 and 11 to 13 end the dialog with m_ret telling the caller which
            // follow-up to perform.
            m_ret = 7;
            Close();
        }
        else if(key == "cs_prop")
        {
			// The property dialog may change the section data, so the controls are reloaded
			// afterwards.
			BarCsPropDlg.ath_bar_cs_prop();
            defaults0();
        }
        
        // This is a separate if, not part of the chain above, so it is tested for every key; the
        // keys it handles only take effect when IS_GLPK is set.
        if(is_glpk) {
            if(key=="cns_l")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","CNS"},"L");

                // In PART mode the whole part tab is rebuilt; in other modes only the preview is
                // redrawn.
                if(mode=="PART") part_defaults(true); else image();
            }

            else if(key=="cns_v")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","CNS"},"V");

                if(mode=="PART") part_defaults(true); else image();
            }

            else if(key=="cns_r")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","CNS"},"R");

                if(mode=="PART") part_defaults(true); else image();
            }
            
            else if(key=="l_get")
            {
                m_ret=11;
                Close();
            }

            else if(key=="e_get")
            {
                m_ret=12;
                Close();
            }

            else if(key=="v_get")
            {
                m_ret=13;
                Close();
            }

            else if(key=="l")
            {
                double l0=0;
                Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","L"},ref l0);

                // The stored value is the starting value handed to getVal; writing it back through
                // setVal shows the box in its formatted form.
                double l = l0;
                l_tb.getVal(ref l);
                l_tb.setVal(l);
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","L"},l);

                // Redraws only on a real change: with L stored as 1200 and 1200 typed again, no
                // image() call is made.
                if(l!=l0) image();
            }

            else if(key=="e")
            {
                double e0=0;
                Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","E"},ref e0);

                double e = e0;
                e_tb.getVal(ref e);
                e_tb.setVal(e);
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","E"},e);

                if(e!=e0) image();
            }

            else if(key=="v")
            {
                double v0=0;
                Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","V"},ref v0);

                double v = v0;
                v_tb.getVal(ref v);
                v_tb.setVal(v);
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","V"},v);

                if(v!=v0) image();
            }

            else if(key=="mirror")
            {
                // Unchecked stores null rather than 0, while IS_TXT below stores 1 or 0.
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","MIRROR"},mirror_chk.Checked ? 1:(object)null);
                // The text defaults depend on the mirror state, so they are refreshed before the
                // preview is redrawn.
                ath_panel_edit_defaults_txt(mirror_chk.Checked);
                image();
            }

            else if(key=="expl")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","EXPL"},expl_chk.Checked ? 1:(object)null);
            }


            else if(key=="is_txt")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","IS_TXT"},is_txt_chk.Checked ? 1:0);
                
                if(is_txt_chk.Checked) 
                {
                    htxt_tb.Enabled=true;
                    // The reset button is live only when the stored height differs from
                    // Main.dim_htxt(): with a default of 2.5 and a stored 3.5 it is enabled, with
                    // 2.5 it is not.
                    htxt_reset_btn.Enabled=(htxt2==Main.dim_htxt() ? false:true);
                }
                else 
                {
                    htxt_tb.Enabled=false;
                    htxt_reset_btn.Enabled=false;
                }
                
            }

            else if(key=="htxt")
            {
                // Starts from the height read on entry, so the configuration keeps that value if
                // the box yields none.
                double htxt = htxt2;
                htxt_tb.getVal(ref htxt);
                htxt_tb.setVal(htxt);
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","HTXT"},htxt);

                htxt_reset_btn.Enabled=(htxt==Main.dim_htxt() ? false:true);
            }

            else if(key=="htxt_reset")
            {
                // Resetting writes the default height to both the box and the configuration, which
                // leaves nothing to reset.
                double htxt=Main.dim_htxt();

                htxt_tb.setVal(htxt);
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","HTXT"},htxt);

                htxt_reset_btn.Enabled=false;
            }

            else if(key=="is_dim")
            {
                Main.cfgSet(new object[]{"*PANEL_EDIT*","PARM","DIM"},is_dim_chk.Checked ? 1:(object)null);
            }

            else if(key=="dim_mode")
            {
                // The PANEL_CS_DIM item is saved before the dialog opens.
                DataItem itm_pp = Main.cfgGet("PANEL_CS_DIM");

                PanelCsDimDlg dlg=new PanelCsDimDlg();
                dlg.ShowDialog();
                
                // When the dialog ends with m_ret 0, the saved item is written back, discarding
                // whatever the dialog stored.
                if(dlg.m_ret==0) Main.cfgSet("PANEL_CS_DIM",itm_pp);
            }
        }
        DtaFilePointer.close(ref obj_fp);
        }
        


        /// <summary>
        /// Rebuilds the shared controls from the configuration and the edited object, enabling or
        /// clearing them depending on whether IS_GLPK is set and whether the object has SN entries,
        /// and redraws the preview at the end.
        /// </summary>
        void defaults0()
        {
            // Setting controls below raises their change events, and this flag makes action0
            // return at once for those events.
            m_defaults0_is_running=true;

            Ename obj_mod = new Ename();
            DtaFilePointer obj_fp = new DtaFilePointer();
            if(Main.editObj(ref obj_mod,"PANEL")) obj_fp=DtaFilePointer.open(DtaType.FPE,DtaFilePointer.kReadWrite,obj_mod,null);


            string mode ="";
            Main.cfgGet(new object[]{"*PANEL_EDIT*","MODE"},ref mode);
            bool is_glpk=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","IS_GLPK"},ref is_glpk);

            object[] obj_sn_list=new object[]{};
            // The SN directory listing decides everything below: an empty list means there is no
            // section to edit.
            if(obj_fp!=null) obj_fp.dir("SN",ref obj_sn_list);

            // Without SN entries the header label is blanked.
            if(obj_sn_list.Length>0) obj_label.Text = Main.objLabelHeader( Main.panelGen(obj_mod) ); else obj_label.Text = "";

            // Inserting a section is allowed only in a top-level dialog, never when this is a
            // sub-dialog.
            cs_ins_btn.Enabled = (((obj_sn_list.Length>0 && isSubDlg()==false) ? true:false));
            cs_prop_btn.Enabled = ((obj_sn_list.Length>0 ? true:false));

            // The second tab page is unusable until the object has SN entries.
            TabCtrl.TabPages[1].Enabled = (obj_sn_list.Length>0 ? true:false);

            Control[] c00_list = {gb2,cns_l_radio,cns_v_radio,cns_r_radio,
gb3,expl_chk,mirror_chk,l_get_btn,e_get_btn,v_get_btn,l_tb,e_tb,v_tb,
gb4,is_txt_chk,htxt_lbl,htxt_tb,htxt_reset_btn,is_dim_chk,dim_mode_btn,
cs_prop_btn};
            // With IS_GLPK the parameter controls are shown and cs_ins_btn is hidden; without it
            // the reverse, and cs_ins_btn is moved to a fixed position.
            if(is_glpk) {foreach(Control i in c00_list) {i.Visible=true;}
            cs_ins_btn.Visible=false;}
            else {foreach(Control i in c00_list) {i.Visible=false;}
            cs_ins_btn.Visible=true; cs_ins_btn.Location=new Point(303,548);}
    
        if(is_glpk && obj_sn_list.Length>0)
        {
            btn_OK.Enabled=true;
            Control[] c01_list = {cns_v_radio,cns_l_radio,cns_r_radio,
mirror_chk,expl_chk,e_tb,l_tb,v_tb,
is_txt_chk,is_dim_chk,l_get_btn,v_get_btn,e_get_btn,dim_mode_btn,athFavoritCtrl1.SaveBtn};
            // htxt_tb and htxt_reset_btn are left out of this list because their enabled state
            // depends on IS_TXT, set below.
            foreach(Control i in c01_list) i.Enabled=true;

            string cns = "";
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","CNS"},ref cns);
            
            bool mirror=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","MIRROR"},ref mirror);

            bool expl=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","EXPL"},ref expl);
            
            bool is_txt=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","IS_TXT"},ref is_txt);
            
            bool is_dim=false;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","DIM"},ref is_dim);

            double l=0;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","L"},ref l);

            double e=0;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","E"},ref e);

            double v=0;
            Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","V"},ref v);

            double htxt=0;
            // When no height is stored, the dimension text height from Main.dim_htxt() is used
            // instead.
            if(Main.cfgGet(new object[]{"*PANEL_EDIT*","PARM","HTXT"},ref htxt)==false) htxt=Main.dim_htxt();
            


            // All three radios are cleared first, so none stays checked when CNS is not L, V or R.
            cns_l_radio.Checked=cns_v_radio.Checked=cns_r_radio.Checked=false;
            if(cns=="V") cns_v_radio.Checked=true;
            else if(cns=="R") cns_r_radio.Checked=true;
            else if(cns=="L") cns_l_radio.Checked=true;

            e_tb.setVal(e);
            l_tb.setVal(l);
            v_tb.setVal(v);
            mirror_chk.Checked=mirror;
            expl_chk.Checked=expl;
            is_txt_chk.Checked=is_txt;
            htxt_tb.setVal(htxt);
            htxt_tb.Enabled=is_txt;
            // The reset button is enabled only when text is on and the height differs from the
            // default.
            htxt_reset_btn.Enabled=(is_txt ? (htxt==Main.dim_htxt() ? false:true):false);
            is_dim_chk.Checked=is_dim;


            ath_panel_edit_defaults_txt(mirror);

        }
        else if(is_glpk)
        {
            // With IS_GLPK but no SN entries, OK and every parameter control is disabled and the
            // values are blanked.
            btn_OK.Enabled=false;

            Control[] c01_list = {cns_v_radio,cns_l_radio,cns_r_radio,
mirror_chk,expl_chk,e_tb,l_tb,v_tb,
is_txt_chk,htxt_tb,htxt_reset_btn,is_dim_chk,l_get_btn,v_get_btn,e_get_btn,dim_mode_btn,athFavoritCtrl1.SaveBtn};
            foreach(Control i in c01_list) i.Enabled=false;

            Control[] c02_list = {e_tb,l_tb,v_tb,htxt_tb};
            foreach(Control i in c02_list ) i.Text="";
            CheckBox[] c03_list = {mirror_chk,expl_chk,is_txt_chk,is_dim_chk};
            foreach(CheckBox i in c03_list) i.Checked=false;
        }

            if(is_glpk)
            {
                // Runs after the enabling above, so in a sub-dialog the get buttons end up
                // disabled even when SN entries exist.
                if(isSubDlg())
                {
                    l_get_btn.Enabled=false;
                    e_get_btn.Enabled=false;
                    v_get_btn.Enabled=false;
                }
            }

        DtaFilePointer.close(ref obj_fp);
        
        // The preview is redrawn while the flag is still set.
        image();

            // Clearing the flag last lets action0 handle user changes again.
            m_defaults0_is_running=false;
        }

	}
}
