/*
 * Event handlers for the front dialog's settings panels: glazing, calculation mode, drawing
 * options, splices and the dimension and leader popups. Each action method opens the FRONT object
 * as a read-write data pointer, reads its current values, writes what the control changed,
 * refreshes the controls and preview, and closes the pointer. The matching defaults methods copy
 * stored values back into the controls. They set m_defaults_is_running while doing so, which makes
 * every action method return at once, so control change events raised during a refresh do not
 * write back into the object. Which popup is open is kept in the "*FRONT*" config key
 * SETTING_MODE, not in the object.
 */
using System;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;

using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// Handles the general settings panel. The key names the control that changed. Each branch
		/// changes the FRONT object or the SETTING_MODE config value, then refreshes the panels.
		/// </summary>
		private void ath_front_setting_action0(string key)
		{
			// Controls changed by a defaults method fire this handler too; returning here stops
			// those changes being written back.
			if(m_defaults_is_running) return;
			
			object[] ii;
			Ename e = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			// If editObj does not find a FRONT object, fp stays the freshly constructed pointer
			// and the reads and writes below run on it.
			if(Main.editObj(ref e,"FRONT")) fp = DtaFilePointer.open(DtaType.Ofa,DtaFilePointer.kReadWrite,e,null);
			string mode = "";
			ii = new object[] { "*FRONT*","SETTING_MODE" };
			Main.cfgGet(ii,ref mode);
			
			if(key=="is_ssglazing") 
			{
				if(chk_is_ssglazing.Checked)
				{
					// Turning SSG on also turns panel drawing on.
					fp.lobjSet(new object[] { "GLAZING","TYPE" },"SSG");
					fp.lobjSet(new object[] { "SETTING","DRAW","PANEL" },1);
				}
				else
				{
					// Switching back to cover glazing removes the SSG entries from every mullion
					// and transom group, including the per-index DIFFER entries below.
					fp.lobjSet(new object[] { "GLAZING","TYPE" },"COVER");
					fp.lobjSet(new object[] { "MULLION","INT","SSG" },null);
					fp.lobjSet(new object[] { "MULLION","OUT","SSG" },null);
					fp.lobjSet(new object[] { "TRANSOM","INT","SSG" },null);
					fp.lobjSet(new object[] { "TRANSOM","HEAD","SSG" },null);
					fp.lobjSet(new object[] { "TRANSOM","SILL","SSG" },null);
					
					int nbr = 0;
					fp.lobjGet(new object[] { "MULLION","INT","NBR" },ref nbr);
					// The loop clears DIFFER entries 0 through NBR+1. For example, with NBR=2, nbr
					// becomes 3 and indexes 0, 1, 2 and 3 are cleared.
					nbr++;
					for(int ix=0;ix<=nbr;ix++)
						fp.lobjSet(new object[] { "MULLION","DIFFER",ix,"SSG" },null);

					nbr = 0;
					fp.lobjGet(new object[] { "TRANSOM","INT","NBR" },ref nbr);
					nbr++;
					for(int ix=0;ix<=nbr;ix++)
						fp.lobjSet(new object[] { "TRANSOM","DIFFER",ix,"SSG" },null);
				}
				// The glazing type affects both the settings and the draw panels, so both are
				// refreshed before the preview is redrawn with the front config.
				ath_front_setting_defaults0();
				ath_front_setting_draw_defaults();
				cpl_dcl_image_front1(fp,Main.cfgGet("*FRONT*"));
			}
			else if(key=="clamp") 
			{
				double val=0.0;
				double org=0.0;
				// val starts at the stored clamp, or at 0 if none is stored. The box then
				// overwrites it, and the object is written only when the value differs.
				if(fp.lobjGet(new object[] { "GLAZING","CLAMP" },ref org)) val = org;
				tb_dx.getVal(ref val);
				if(val!=org)
				{
					fp.lobjSet(new object[] { "GLAZING","CLAMP" },val);
					ath_front_setting_defaults0();
				}
			}
			else if(key=="cover") 
			{
				double val=0.0;
				double org=0.0;
				if(fp.lobjGet(new object[] { "GLAZING","COVER" },ref org)) val = org;
				tb_cover.getVal(ref val);
				if(val!=org)
				{
					fp.lobjSet(new object[] { "GLAZING","COVER" },val);
					ath_front_setting_defaults0();
				}
			}
			else if(key=="calc") 
			{
				ii = new object[] { "*FRONT*","SETTING_MODE" };
				// The same key toggles the popup. If CALC is not the current mode it becomes the
				// mode; if it already is, the mode is cleared, and defaults0 then closes all
				// popups.
				if(mode!="CALC") Main.cfgSet(ii,"CALC");
				else             Main.cfgSet(ii,null);
				ath_front_setting_calc_defaults();
				
				ath_front_defaults0();
				ath_front_setting_defaults0();
			}
			else if(key=="draw") 
			{
				ii = new object[] { "*FRONT*","SETTING_MODE" };
				if(mode!="DRAW") Main.cfgSet(ii,"DRAW");
				else             Main.cfgSet(ii,null);
				ath_front_setting_draw_defaults();
				
				ath_front_defaults0();
				ath_front_setting_defaults0();
			}
			else if(key=="dim") 
			{
				ii = new object[] { "*FRONT*","SETTING_MODE" };
				if(mode!="DIM") Main.cfgSet(ii,"DIM");
				else            Main.cfgSet(ii,null);
				ath_front_setting_dim_defaults();
				
				ath_front_defaults0();
				ath_front_setting_defaults0();
			}
			else if(key=="is_dim")
			{
				ii = new object[] { "SETTING","DIM","IS_DIM" };
				// The checkbox drives both the stored flag and the popup. Checking it opens the
				// DIM popup. Unchecking it clears SETTING_MODE whatever mode was open.
				fp.lobjSet(ii,(athModalPopup_Check4.InternalCheckBox.Checked ? 1 : 0));
				if(athModalPopup_Check4.InternalCheckBox.Checked)
				{
					if(mode!="DIM") Main.cfgSet(new object[] { "*FRONT*","SETTING_MODE" },"DIM");
				}
				else
				{
					Main.cfgSet(new object[] { "*FRONT*","SETTING_MODE" },null);
				}
				// defaults0 runs first so the popup state is restored before the dimension
				// controls are filled.
				ath_front_setting_defaults0();
				ath_front_setting_dim_defaults();
			}
			else if(key=="ldr") 
			{
				ii = new object[] { "*FRONT*","SETTING_MODE" };
				if(mode!="LDR") Main.cfgSet(ii,"LDR");
				else            Main.cfgSet(ii,null);
				ath_front_setting_ldr_defaults();
				
				ath_front_defaults0();
				ath_front_setting_defaults0();
			}
			else if(key=="is_ldr")
			{
				ii = new object[] { "SETTING","LDR","IS_LDR" };
				// Works the same as the is_dim branch, for the leader flag and the LDR popup.
				fp.lobjSet(ii,(athModalPopup_Check3.InternalCheckBox.Checked ? 1 : 0));
				if(athModalPopup_Check3.InternalCheckBox.Checked)
				{
					if(mode!="LDR") Main.cfgSet(new object[] { "*FRONT*","SETTING_MODE" },"LDR");
				}
				else
				{
					Main.cfgSet(new object[] { "*FRONT*","SETTING_MODE" },null);
				}
				ath_front_setting_defaults0();
				ath_front_setting_ldr_defaults();
			}
			// Every branch falls through to here, so the pointer is closed whichever key was
			// handled.
			DtaFilePointer.close(ref fp);
		}
		/// <summary>
		/// Copies the stored glazing and popup state into the controls, then redraws the preview.
		/// Action handlers call it after writing a change.
		/// </summary>
		private void ath_front_setting_defaults0()
		{
			m_defaults_is_running = true;
			
			object[] ii;
			Ename e = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref e,"FRONT")) fp = DtaFilePointer.open(DtaType.Ofa,DtaFilePointer.kReadWrite,e,null);
			int tmp;
			ii = new object[] { "SETTING","DIM","IS_DIM" };
			tmp = 1;
			// A missing IS_DIM entry counts as on: tmp is preset to 1 and a failed read also gives
			// true. IS_LDR below is on only when it is stored as exactly 1.
			bool is_dim = !fp.lobjGet(ii,ref tmp) || tmp!=0;
			tmp = int.MaxValue;
			bool is_ldr = false;
			ii = new object[] { "SETTING","LDR","IS_LDR" };
			if(fp.lobjGet(ii,ref tmp) && tmp==1) is_ldr = true;
			athModalPopup_Check4.InternalCheckBox.Checked = (is_dim ? 1 : 0)!=0;
			athModalPopup_Check3.InternalCheckBox.Checked = (is_ldr ? 1 : 0)!=0;
			
			string mode = "";
			ii = new object[] { "*FRONT*","SETTING_MODE" };
			Main.cfgGet(ii,ref mode);
			// The SETTING_MODE value chooses which popup the flow layout shows. Any other value,
			// including an empty one, closes every popup.
			switch(mode)
			{
				case "CALC": athFlowLayoutForPopup2.UpdateView(athModalPopup6);         break;
				case "DRAW": athFlowLayoutForPopup2.UpdateView(athModalPopup3);         break;
				case "DIM":  athFlowLayoutForPopup2.UpdateView(athModalPopup_Check4);   break;
				case "LDR":  athFlowLayoutForPopup2.UpdateView(athModalPopup_Check3);   break;
				default:     athFlowLayoutForPopup2.CloseAll();                         break;
			}
		
			string type = "";
			fp.lobjGet(new object[] { "GLAZING","TYPE" },ref type);
			// Any glazing type other than "SSG", including a missing one, leaves the SSG box
			// unchecked.
			chk_is_ssglazing.Checked = type=="SSG";
			
			double val = 0.0;
			fp.lobjGet(new object[] { "GLAZING","CLAMP" },ref val);
			tb_dx.setVal(val);
			
			val = 0.0;
			fp.lobjGet(new object[] { "GLAZING","COVER" },ref val);
			tb_cover.setVal(val);
			
			cpl_dcl_image_front1(fp,null);
			DtaFilePointer.close(ref fp);
			
			m_defaults_is_running = false;
		}
		/// <summary>
		/// Handles the calculation radio buttons. Each one stores DLO or DIST as the positioning
		/// rule for mullions or transoms, then recalculates that axis.
		/// </summary>
		private void ath_front_setting_calc_action(string key)
		{
			if(m_defaults_is_running) return;
			
			object[] ii;
			Ename e = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref e,"FRONT")) fp = DtaFilePointer.open(DtaType.Ofa,DtaFilePointer.kReadWrite,e,null);
			string transom="";     fp.lobjGet(new object[] { "SETTING","CALC","TRANSOM" },ref transom);
			string mullion="";     fp.lobjGet(new object[] { "SETTING","CALC","MULLION" },ref mullion);
			// A missing mullion rule counts as DLO, so choosing DLO then writes nothing. A missing
			// transom rule stays empty, so choosing either transom option is stored.
			if(mullion.Length==0) mullion = "DLO";
			
			string val;
			int nbr;

			if(key=="is_mullion_dlo")
			{
				val = "DLO";
				if(val!=mullion)
				{
					fp.lobjSet(new object[] { "SETTING","CALC","MULLION" },val);
					// cpl_front_axis_locked returns an empty string when the axis may be
					// recalculated. Otherwise only the rule is stored and the positions and
					// preview stay as they are.
					if(cpl_front_axis_locked(fp,"MULLION").Length==0)
					{
						nbr = 0;
						fp.lobjGet(new object[] { "MULLION","INT","NBR" },ref nbr);
						// The recalculation is given the current intermediate mullion count read
						// from MULLION/INT/NBR.
						cpl_front_recalc_mullion(fp,nbr);
						cpl_dcl_image_front1(fp,null);
					}
				}
			}
			else if(key=="is_mullion_dist")
			{
				val = "DIST";
				if(val!=mullion)
				{
					fp.lobjSet(new object[] { "SETTING","CALC","MULLION" },val);
					if(cpl_front_axis_locked(fp,"MULLION").Length==0)
					{
						nbr = 0;
						fp.lobjGet(new object[] { "MULLION","INT","NBR" },ref nbr);
						cpl_front_recalc_mullion(fp,nbr);
						cpl_dcl_image_front1(fp,null);
					}
				}
			}
			else if(key=="is_transom_dlo")
			{
				val = "DLO";
				if(val!=transom)
				{
					fp.lobjSet(new object[] { "SETTING","CALC","TRANSOM" },val);
					if(cpl_front_axis_locked(fp,"TRANSOM").Length==0)
					{
						nbr = 0;
						fp.lobjGet(new object[] { "TRANSOM","INT","NBR" },ref nbr);
						cpl_front_recalc_transom(fp,nbr);
						cpl_dcl_image_front1(fp,null);
					}
				}
			}
			else if(key=="is_transom_dist")
			{
				val = "DIST";
				if(val!=transom)
				{
					fp.lobjSet(new object[] { "SETTING","CALC","TRANSOM" },val);
					if(cpl_front_axis_locked(fp,"TRANSOM").Length==0)
					{
						nbr = 0;
						fp.lobjGet(new object[] { "TRANSOM","INT","NBR" },ref nbr);
						cpl_front_recalc_transom(fp,nbr);
						cpl_dcl_image_front1(fp,null);
					}
				}
			}
			DtaFilePointer.close(ref fp);
		}
		/// <summary>
		/// Fills the calculation radio buttons from the stored rules. Any rule other than "DIST",
		/// including none, selects the DLO button.
		/// </summary>
		private void ath_front_setting_calc_defaults()
		{
			m_defaults_is_running = true;
			
			object[] ii;
			Ename e = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref e,"FRONT")) fp = DtaFilePointer.open(DtaType.Ofa,DtaFilePointer.kReadWrite,e,null);
			string transom="";     fp.lobjGet(new object[] { "SETTING","CALC","TRANSOM" },ref transom);
			string mullion="";     fp.lobjGet(new object[] { "SETTING","CALC","MULLION" },ref mullion);
			
			if(transom=="DIST") radio_is_transom_dist.Checked = true;
			else                radio_is_transom_dlo .Checked = true;
			if(mullion=="DIST") radio_is_mullion_dist.Checked = true;
			else                radio_is_mullion_dlo .Checked = true;

			cpl_dcl_image_front1(fp,null);
			DtaFilePointer.close(ref fp);
			
			m_defaults_is_running = false;
		}
		/// <summary>
		/// Handles the draw options panel. It first gathers the stored flags, the splice-able
		/// transom and mullion types and the currently selected types, then handles the control
		/// named by the key.
		/// </summary>
		private void ath_front_setting_draw_action(string key)
		{
			if(m_defaults_is_running) return;
			
			object[] ii;
			Ename e = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			if(Main.editObj(ref e,"FRONT")) fp = DtaFilePointer.open(DtaType.Ofa,DtaFilePointer.kReadWrite,e,null);

			bool profil = false;      int tmp = 0;
			ii = new object[] { "SETTING","DRAW","PROFIL" };
			tmp = 0;
			if(fp.lobjGet(ii,ref tmp) && tmp==0) profil = true;
			
			bool axis = true;
			ii = new object[] { "SETTING","DRAW","AXIS" };
			tmp = 1;
			// A missing AXIS or IS_DIM entry counts as on, because tmp is preset to 1.
			axis = !fp.lobjGet(ii,ref tmp) || tmp!=0;
			
			bool is_dim = false;
			ii = new object[] { "SETTING","DIM","IS_DIM" };
			tmp = 1;
			is_dim = !fp.lobjGet(ii,ref tmp) || tmp!=0;
			
			bool is_head = false;
			ii = new object[] { "TRANSOM","HEAD","NBR" };
			tmp = 0;
			if(fp.lobjGet(ii,ref tmp) && tmp==1) is_head = true;
			string style="";
			ii = new object[] { "TRANSOM","HEAD","STYLE" };
			fp.lobjGet(ii,ref style);
			bool is_head_store = style=="STORE";
			
			bool is_sill = false;
			ii = new object[] { "TRANSOM","SILL","NBR" };
			// The sill count is read straight into a bool.
			fp.lobjGet(ii,ref is_sill);
			style="";
			ii = new object[] { "TRANSOM","SILL","STYLE" };
			fp.lobjGet(ii,ref style);
			bool is_sill_store = style=="STORE";
			
			DataItem di_transom_types = cpl_front_transom_types(fp);
			DataItem di_mullion_types = cpl_front_mullion_types(fp);
			
			// A head or sill transom styled STORE is also offered as a mullion type: its entry is
			// copied into the mullion type list before it is removed from the transom list further
			// down.
			if(is_head && is_head_store)
			{
				string type="";
				di_transom_types.get("HEAD",ref type);
				di_mullion_types.set("HEAD",type);
			}
			if(is_sill && is_sill_store)
			{
				string type="";
				di_transom_types.get("SILL",ref type);
				di_mullion_types.set("SILL",type);
			}
			
			string mullion_type="";
			ii = new object[] { "*FRONT*","IJOIN","TYPE" };
			Main.cfgGet(ii,ref mullion_type);
			object[] l_mullion_types = new object[] {};
			if(di_mullion_types!=null) di_mullion_types.getKeyList(ref l_mullion_types);
			// If the configured mullion type is not among the available keys, the first key is
			// used. For example, a config value "HEAD" with keys {"INT","OUT"} gives "INT". An
			// empty key list keeps the config value.
			if(l_mullion_types.Length>0 && !CplArray.Contains(l_mullion_types,mullion_type))
				mullion_type = (string)l_mullion_types[0];
			bool mullion_equal = false;
			ii = new object[] { "MULLION","SPLICE_EQUAL" };
			if(fp.lobjGet(ii,ref tmp) && tmp==1) mullion_equal = true;
			
			// These removals depend only on the style. The copy above also requires the head or
			// sill count to be 1.
			if(is_sill_store)    di_transom_types.set("SILL",null);
			if(is_head_store)    di_transom_types.set("HEAD",null);
			
			ii = new object[] { "*FRONT*","TRANSOM","TYPE" };
			string transom_type="";
			Main.cfgGet(ii,ref transom_type);
			object[] l_transom_types = new object[] {};
			if(di_transom_types!=null) di_transom_types.getKeyList(ref l_transom_types);
			if(l_transom_types.Length>0 && !CplArray.Contains(l_transom_types,transom_type))
				transom_type = (string)l_transom_types[0];
			bool transom_equal = false;
			ii = new object[] { "TRANSOM","SPLICE_EQUAL" };
			if(fp.lobjGet(ii,ref tmp) && tmp==1) transom_equal = true;

			// double.MaxValue stays as the splice when no value is stored for the selected type.
			double transom_splice = double.MaxValue;
			ii = new object[] { "TRANSOM",transom_type,"SPLICE" };
			fp.lobjGet(ii,ref transom_splice);
	
			double mullion_splice = double.MaxValue;
			// HEAD and SILL mullion types keep their splice under the TRANSOM group, because they
			// come from the transom list.
			if(mullion_type=="HEAD" || mullion_type=="SILL")
			{
				ii = new object[] { "TRANSOM",mullion_type,"SPLICE" };
				fp.lobjGet(ii,ref mullion_splice);
			}
			else
			{
				ii = new object[] { "MULLION",mullion_type,"SPLICE" };
				fp.lobjGet(ii,ref mullion_splice);
			}
			
			if(key=="is_axis") 
			{
				// Axis and profile cannot both be off: unchecking one of them turns the other on.
				if(chk_is_axis.Checked)
				{
					ii = new object[] { "SETTING","DRAW","AXIS" };
					fp.lobjSet(ii,1);
				}
				else
				{
					ii = new object[] { "SETTING","DRAW","AXIS" };
					fp.lobjSet(ii,0);
					ii = new object[] { "SETTING","DRAW","PROFIL" };
					fp.lobjSet(ii,1);
				}
				ath_front_setting_draw_defaults();
			}
			else if(key=="is_profil")
			{
				if(chk_is_profil.Checked)
				{
					ii = new object[] { "SETTING","DRAW","PROFIL" };
					fp.lobjSet(ii,1);
				}
				else
				{
					ii = new object[] { "SETTING","DRAW","PROFIL" };
					fp.lobjSet(ii,0);
					ii = new object[] { "SETTING","DRAW","AXIS" };
					fp.lobjSet(ii,1);
				}
				ath_front_setting_draw_defaults();
			}
			else if(key=="is_field") 
			{
				ii = new object[] { "SETTING","DRAW","PANEL" };
				fp.lobjSet(ii,(chk_is_field.Checked ? 1 : 0));
				ath_front_setting_draw_defaults();
			}
			else if(key=="is_symbol") 
			{
				fp.set(new object[] { "SETTING","DRAW","SYMBOL" },(chk_is_symbol.Checked ? 1 : 0));
				ath_front_setting_draw_defaults();
			}
			else if(key=="is_rough") 
			{
				ii = new object[] { "SETTING","DRAW","ROUGH" };
				fp.lobjSet(ii,(chk_is_rough.Checked ? 1 : 0));
				ath_front_setting_draw_defaults();
			}
			else if(key=="is_profil_hide") 
			{
				ii = new object[] { "SETTING","DRAW","HIDE" };
				fp.lobjSet(ii,(chk_is_profil_hide.Checked ? 1 : 0));
				ath_front_setting_draw_defaults();
			}
			else if(key=="layer") 
			{
				// The draw panel is refreshed only when ath_front_layer returns 1.
				if(ath_front_layer(fp)==1)
					ath_front_setting_draw_defaults();
			}
			else if(key=="transom_type")
			{
				// The combo box index is used directly as an index into the key list, so the combo
				// items must be in the same order as getKeyList returns them.
				int ix = cb_transom_type2.SelectedIndex;
				ii = new object[] {};
				if(di_transom_types!=null) di_transom_types.getKeyList(ref ii);
				string val = (string)ii[ix];
				if(val!=transom_type)
				{
					ii = new object[] { "*FRONT*","TRANSOM","TYPE" };
					// The selected transom type is kept in the config, not in the FRONT object, so
					// it applies to the dialog rather than to one front.
					Main.cfgSet(ii,val);
					ath_front_setting_draw_defaults();
				}
			}
			else if(key=="transom_equal") 
			{
				ii = new object[] { "TRANSOM","SPLICE_EQUAL" };
				fp.lobjSet(ii,(chk_transom_equal2.Checked ? 1 : 0));
				// Checking equal splices copies the current type's splice to every string key in
				// the transom list. Unchecking only stores the flag and leaves the values as they
				// are.
				if(chk_transom_equal2.Checked)
				{
					double val = transom_splice;
					
					ii = new object[] {};
					if(di_transom_types!=null) di_transom_types.getKeyList(ref ii);
					for(int ix=0;ix<ii.Length;ix++)
					{
						if(ii[ix].GetType()==typeof(string))
						{
							fp.lobjSet(new object[] { "TRANSOM",ii[ix],"SPLICE" },val);
						}
					}
					cpl_dcl_image_front1(fp,null);
				}
			}
			else if(key=="transom_splice") 
			{
				double val = transom_splice;
				tb_transom_splice2.getVal(ref val);
				// The value read from the box is written back into it before the comparison, so
				// the box shows the value that will be compared.
				tb_transom_splice2.setVal(val);
				if(val!=transom_splice)
				{
					// In equal mode a new splice goes to every transom type in the list; otherwise
					// only the selected type changes.
					if(transom_equal)
					{
						ii = new object[] {};
						if(di_transom_types!=null) di_transom_types.getKeyList(ref ii);
						for(int ix=0;ix<ii.Length;ix++)
							fp.lobjSet(new object[] { "TRANSOM",ii[ix],"SPLICE" },val);
					}
					else
					{
						fp.lobjSet(new object[] { "TRANSOM",transom_type,"SPLICE" },val);
					}
					cpl_dcl_image_front1(fp,null);
				}
			}
			else if(key=="mullion_type")
			{
				int ix = cb_mullion_type2.SelectedIndex;
				ii = new object[] {};
				if(di_mullion_types!=null) di_mullion_types.getKeyList(ref ii);
				// The same index-order rule as for transom_type applies here.
				string val = (string)ii[ix];
				if(val!=mullion_type)
				{
					ii = new object[] { "*FRONT*","IJOIN","TYPE" };
					Main.cfgSet(ii,val);
					ath_front_setting_draw_defaults();
				}
			}
			else if(key=="mullion_equal") 
			{
				ii = new object[] { "MULLION","SPLICE_EQUAL" };
				fp.lobjSet(ii,(chk_mullion_equal2.Checked ? 1 : 0));
				// When equal is checked, the current mullion splice is copied to every type. HEAD
				// and SILL go under TRANSOM and the others under MULLION, matching how the splice
				// was read above.
				if(chk_mullion_equal2.Checked)
				{
					double val = mullion_splice;
			
					ii = new object[] {};
					if(di_mullion_types!=null) di_mullion_types.getKeyList(ref ii);
					for(int ix=0;ix<ii.Length;ix++)
					{
						if(ii[ix].GetType()==typeof(string))
						{
							if((string)ii[ix]=="HEAD" || (string)ii[ix]=="SILL")
							{
								fp.lobjSet(new object[] { "TRANSOM",ii[ix],"SPLICE" },val);
							}
							else
							{
								fp.lobjSet(new object[] { "MULLION",ii[ix],"SPLICE" },val);
							}
						}
					}
					cpl_dcl_image_front1(fp,null);
				}
			}
			else if(key=="mullion_splice") 
			{
				double val = mullion_splice;
				tb_mullion_splice2.getVal(ref val);
				tb_mullion_splice2.setVal(val);
				// The value is written only when it differs from the stored splice. A type with no
				// stored splice compares against double.MaxValue, so any entered value is written.
				if(val!=mullion_splice)
				{
					if(mullion_equal)
					{
						ii = new object[] {};
						if(di_mullion_types!=null) di_mullion_types.getKeyList(ref ii);
						for(int ix=0;ix<ii.Length;ix++)
						{
							if((string)ii[ix]=="HEAD" || (string)ii[ix]=="SILL")
							{
								fp.lobjSet(new object[] { "TRANSOM",ii[ix],"SPLICE" },val);
							}
							else
							{
								fp.lobjSet(new object[] { "MULLION",ii[ix],"SPLICE" },val);
							}
						}
					}
					else
					{
						if(mullion_type=="HEAD" || mullion_type=="SILL")
						{
							fp.lobjSet(new object[] { "TRANSOM",mullion_type,"SPLICE" },val);
						}
						else
						{
							fp.lobjSet(new object[] { "MULLION",mullion_type,"SPLICE" },val);
						}
					}
					cpl_dcl_image_front1(fp,null);
				}
			}
			// Every key falls through to here, so the pointer is closed whichever key was handled.
			DtaFilePointer.close(ref fp);
		}
	}
}
