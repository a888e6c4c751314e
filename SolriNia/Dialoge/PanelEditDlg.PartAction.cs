/*
 * Applies one editing action, chosen by a key string, to the layer list stored under "SN" on the
 * panel polyline picked through Main.editObj. Each call opens the polyline record and its
 * parameter record read-write. It takes the current layer number from the "*PANEL_EDIT*"/"SNR"
 * config entry and reads that layer's material, thickness, sandwich and edge values. It then runs
 * the branch for the key, and most branches write back and refresh through part_defaults, some
 * after defaults0. Both records are closed at the end, and a call made while m_defaults_is_running
 * is set does nothing.
 */
#region Using directives

using System;

using Cpl_Net;

using LanlaVo;

using SolriNia;

using SolriNia.Basics;

using SolriNia.Controls;

using System.Windows.Forms;


#endregion

namespace SolriNia.Dialoge
{
    public partial class PanelEditDlg : CplForm
    {
        /// <summary>
        /// An unrecognised key performs no edit: the records are opened, read and closed again.
        /// </summary>
        public void part_action(string key)
        {
			if(m_defaults_is_running)
				return;

			Ename plineEn = new Ename();
            DtaFilePointer pline = new DtaFilePointer();

			// pline is only opened when Main.editObj reports a panel, but the parameter record is
			// opened from plineEn either way.
			if(Main.editObj(ref plineEn,"PANEL"))
                pline = DtaFilePointer.open(DtaType.PLINE, DtaFilePointer.kReadWrite, plineEn);

            DtaFilePointer plineParams = DtaFilePointer.open(DtaType.PARAMS, DtaFilePointer.kReadWrite, plineEn);

			lUnit insUnit = lUnit.lUnitNULL;
			object[] insUnitKey  = {"","INSUNIT"}; 
			// The insertion unit comes from the parameter record and falls back to the drawing's
			// unit; the BLECH branch converts millimetres into it.
			if(!plineParams.lobjGet(insUnitKey,ref insUnit))
				insUnit = Main.acadUnitGet();

			DataItem SNs = pline.get("SN");                

			// A missing layer list becomes an empty DataItem, so the get and set calls below still
			// have an object to work on.
			if(SNs==null)
				SNs = new DataItem();

			object [] SN = new object[0];
			if(SNs!=null)
				SNs.getKeyList(ref SN);

			// Empty-string keys are dropped and the rest sorted, so SN[0] is the lowest layer
			// number.
			SN = CplArray.Remove(SN,"");
			Array.Sort(SN);

			int sn = -1;
			object[] snrKey  = {"*PANEL_EDIT*","SNR"}; 
			Main.cfgGet(snrKey,ref sn);

			// The stored layer is kept only if it still exists. For example, with keys {1,2,3} and
			// a stored 5, sn becomes 1. With no keys, sn keeps the config value.
			if(SN.Length > 0 && !CplArray.Contains(SN,sn))			
				sn = (int)SN[0];

			string[] mat_lst = new string[0];
			MatMgr matMgr = new MatMgr();
			matMgr.matDrawAll(ref mat_lst);

			string mat = "";
			// With no current layer, the material defaults to GLASS when the material list has it,
			// and to AL otherwise.
			if(sn!=-1)
				pline.get("SN",sn,"MAT",ref mat);
			else if(CplArray.Contains(mat_lst,"GLASS"))
				mat = "GLASS";
			else
				mat = "AL";

			double d = 0;
			SNs.get(sn,"D",ref d);

			double sw_t = 0;
			bool sw_t_is = pline.get("SN",sn,"SW_T",ref sw_t);

			double sw_d = 0;
			bool sw_d_is = pline.get("SN",sn,"SW_D",ref sw_d);

			double sw_ang = 0;
			bool sw_ang_is = pline.get("SN",sn,"SW_ANG",ref sw_ang);

			// A layer counts as sandwich only when SW_T, SW_D and SW_ANG are all present.
			bool is_sandwich = sw_t_is && (sw_d_is) && sw_ang_is;

			double easy_dx = 0;
			SNs.get(sn,"DX",ref easy_dx);

			if(key=="sn_lst")
			  {
				// The selected grid row indexes the sorted key list, and row -1 means the first
				// key.
				if(SN.Length > 0 && SN.Length > m_curRow)
					sn = (m_curRow!=-1 ? (int)SN[m_curRow]: (int)SN[0]);

				object[] snrKeyLst  = {"*PANEL_EDIT*","SNR"}; 
				Main.cfgSet(snrKeyLst,sn);

				part_defaults();

			  }
			
			else if(key=="sn_add")
			  {
				// Rebuilds the list numbered from 0, storing the current layer a second time right
				// after itself. Trace with SN {0,1,2} and sn=1: entries 0 and 1 are stored, the
				// current layer again at 2, and the old 2 at 3. The new entry 2 then becomes
				// current.
				if(SN.Length > 0)
				  {
					int sn_i = 0;


					DataItem snNew = new DataItem();
					int iSN = -1;
					for(int i=0;i < SN.Length;i++)
					  {
						DataItem sn_data = SNs.get(i);

						if(sn_data!=null)
							snNew.set(sn_i,sn_data);

						sn_i++;

						if(sn == i)
						  {
							// Duplicating the first layer of a sandwich clears its SW_T, SW_D and
							// SW_ANG before it is stored again.
							if(i==0 && is_sandwich)
								sn_data.set("SW_T",null,"SW_D",null,"SW_ANG",null);

							if(sn_data != null)
							  {
								snNew.set(sn_i,sn_data);
								// With a single existing layer that has EASY data, the new layer
								// gets EASY SIDE 1.
								if(SN.Length == 1 && sn_data.get("EASY") != null)
									snNew.set(sn_i,"EASY","SIDE",1);
							  }

							// Duplicating the last layer of a sandwich clears the sandwich values
							// on the entry just before the new one.
							if(i == SN.Length - 1 && is_sandwich)							
								snNew.set(sn_i - 1,"SW_T",null,"SW_D",null,"SW_ANG",null);							

							iSN = sn_i;
							sn_i++;
						  }
					  }

					snNew.sort();
					pline.set("SN",snNew);

					if(iSN!=-1)
					  {
						object[] snrKeyAdd  = {"*PANEL_EDIT*","SNR"}; 
						Main.cfgSet(snrKeyAdd,iSN);

					  }
					defaults0();
					part_defaults();
				  }
				else
				  {
					// With no layers, layer 1 is created from the default material and thickness.
					// The first grid cell is then opened for editing with NaN as its value.
					sn = 1;
					SNs = new DataItem();                            
					SNs.set(sn,"MAT",mat);
					SNs.set(sn,"D",d);
					SNs.set(0,"EASY","SIDE",null);
					pline.set("SN",SNs);
					object[] snrKeyNew  = {"*PANEL_EDIT*","SNR"}; 
					Main.cfgSet(snrKeyNew,sn);

					defaults0();
					part_defaults();
					
					if(sn_lst_dgv.Rows.Count > 0)
					  {
						sn_lst_dgv.CurrentCell = sn_lst_dgv.Rows[0].Cells[0];
						sn_lst_dgv.CurrentCell.Value = null;
						sn_lst_dgv.BeginEdit(true);						
						sn_lst_dgv.CurrentCell.Value = double.NaN;
					  }
				  }

			  }
			
			else if(key=="sn_rem")
			  {
				int seal_top = ath_panel_seal_top(pline,sn);
				string seal_name = "";

				DataItem seal_lst = PanelSealSelectDlg.ath_panel_seal_lst(2,"-1");

				// The seal source is the layer ath_panel_seal_top reports, or the layer just above
				// the removed one when it returns -1.
				if(seal_top != -1)                    
					SNs.get(seal_top,"SEAL","NAME",ref seal_name);
				else
				  {
					seal_top = sn - 1;
					SNs.get(sn - 1,"SEAL","NAME",ref seal_name);
				  }

				int seal_szr = 0;
				seal_lst.get(seal_name,"SZR",ref seal_szr);

				// A seal whose list entry has SZR 2 is replaced by its ASSOC name, since the layer
				// it spans is removed.
				if(seal_szr==2)
				  {
					string assoc = "";
					seal_lst.get(seal_name,"ASSOC",ref assoc);

					SNs.set(seal_top,"SEAL","NAME",assoc);
				  }

				SNs.set(sn,null);
				// After removal the keys are renumbered, so sn - 1 names the layer that was above
				// the removed one.
				SNs = ath_panel_sn_renumber(SNs);

				int sn_above = sn - 1;

				// Counts are taken before removal. With more than two layers, EASY SIDE is cleared
				// on layer 0 and set to 1 on the layer above, if it has EASY data. With exactly
				// two layers, only layer 0 is touched.
				if(SN.Length > 2)
				  {
					if(SNs.get(0,"EASY")!=null)
						SNs.set(0,"EASY","SIDE",null);

					if(SNs.get(sn_above,"EASY")!=null)
						SNs.set(sn_above,"EASY","SIDE",1);
				  }


				else if(SN.Length == 2)
				  {
					SNs.set(0,"EASY","SIDE",null);
				  }

				pline.set("SN",SNs);


                string mat_above = "";
				pline.get("SN",sn_above,"MAT",ref mat_above);

				string seal_type_above = "";
				pline.get("SN",sn_above,"SEAL","TYPE",ref seal_type_above);

				ath_panel_seal_upd(pline,sn_above);

				defaults0();
				part_defaults();
			  }


			else if(key=="edit")
			  {
				DataItem o = null;                
				if(SNs != null)
					SNs.get(sn,"GEN",ref o);
				
				// A layer without GEN data is edited from an empty object, and FOLIE objects get
				// SN 1 before editing.
				if(o==null)
					o = new DataItem();

				string type = "";
				o.get("TYPE",ref type);

				if(type=="FOLIE")
					o.set("SN",1);
				
				DataItem new_o = LspFcn.athObjEdit(o,1);
				
				// Results are stored only for a typed object that the edit dialog returned.
				if(type.Length > 0 && new_o != null)
				  {
					if(type=="BLECH")
					  {
						// BLECH results are regenerated first, and the layer's material is derived
						// from the regenerated object.
						new_o = ath_hz_bl_gen(new_o);

						mat = Main.sheetCsMat0(new_o);

						double D = 0;
						// The thickness is computed in millimetres and converted to the drawing
						// unit, whether or not the layer had one.
						if(!pline.get("SN",sn,"D",ref D))
						  {
							Main.sheetCsD0(ref D, new_o);
			                Main.acad_unit_cv(ref D, lUnit.lUnitMM, insUnit);
							pline.set("SN",sn,"D",D);
						  }
						else
						  {
							Main.sheetCsD0(ref D, new_o);
			                Main.acad_unit_cv(ref D, lUnit.lUnitMM, insUnit);
							pline.set("SN",sn,"D",D);
						  }

						pline.set("SN",sn,"MAT",mat);
						
						string suffix = "";
						// The old object's SUFFIX is carried over onto the edited one.
						if(o.get("SUFFIX",ref suffix))
							new_o.set("SUFFIX",suffix);
					  }


					else if(type=="FOLIE")
					  {
						// The foil's own D and MAT, when present, become the layer's thickness and
						// material.
						if(new_o.get("D",ref d))
							pline.set("SN",sn,"D",d);

						if(new_o.get("MAT",ref mat))
							pline.set("SN",sn,"MAT",mat);


						string suffix = "";
						if(o.get("SUFFIX",ref suffix))
							new_o.set("SUFFIX",suffix);
						else
							new_o.set("SUFFIX",null);

						new_o.set("SN",1);
					  }

					pline.set("SN",sn,"GEN",new_o);
					part_defaults();
				  }
			  }

			else if(key=="d")
			  {
				double d0 = 0;
				// The thickness is read from the first column of the current grid row.
				int zr = sn_lst_dgv.CurrentCellAddress.Y;
				sn_lst_dgv.getVal(zr,0,ref d0);

				if(d0!=0 && sn!=-1)
				  {
					SNs.set(sn,"D",d0);
					pline.set("SN",SNs);

					if(d0 != d)
					  {
						string sMat = "";
						pline.get("SN",sn,"MAT",ref sMat);

						string seal_type = "";
						pline.get("SN",sn,"SEAL","TYPE",ref seal_type);

						int seal_top = ath_panel_seal_top(pline,sn);


						string mat_above = "";
						pline.get("SN",seal_top,"MAT",ref mat_above);

						string seal_type_above = "";
						pline.get("SN",seal_top,"SEAL","TYPE",ref seal_type_above);

						// If the layer is SPACE and carries its own SEAL seal, that layer's seal
						// is updated. Otherwise, for a SPACE layer with a seal layer above, that
						// layer's seal is updated.
						if(sMat=="SPACE" && seal_type=="SEAL")ath_panel_seal_upd(pline,sn);

						else if(sMat=="SPACE" && seal_top!=-1)ath_panel_seal_upd(pline,seal_top);

						else if(sMat=="SPACE" && seal_top!=-1 && mat_above=="SPACE" && seal_type_above=="SEAL")ath_panel_seal_upd(pline,seal_top);

						part_defaults();
					  }
                  }


				else if(d0!=0 && (plineEn.e0 != 0 && plineEn.e1 != 0))
				  {
					sn = 1;
					SNs.set(sn,"MAT",mat);
					SNs.set(sn,"D",d0);

					pline.set("SN",SNs);

					object[] snrKeyD  = {"*PANEL_EDIT*","SNR"}; 
					Main.cfgSet(snrKeyD,sn);

                    defaults0();
					part_defaults();
				  }
			  }

			
			else if(key=="dx")
			  {
				double dx = easy_dx;
				int r = sn_lst_dgv.CurrentCellAddress.Y;
				int c = sn_lst_dgv.CurrentCellAddress.X;

				sn_lst_dgv.getVal(r,c,ref dx);

				int sn_above = sn - 1;
				// The value read is written back to the same cell before being compared with the
				// stored DX.
				sn_lst_dgv.setVal(r,c,dx);

				if(dx != easy_dx)
				  {
					pline.set("SN",sn,"DX",dx);

						string mat_above = "";
						pline.get("SN",sn_above,"MAT",ref mat_above);

						string seal_type_above = "";
						pline.get("SN",sn_above,"SEAL","TYPE",ref seal_type_above);


						// A changed DX refreshes the seal of the layer above when that layer is
						// SPACE holding a SEAL.
						if(mat_above=="SPACE" && seal_type_above=="SEAL")ath_panel_seal_upd(pline,sn_above);

					part_defaults();
				  }
			  }

			
			else if(key=="dxe")
			  {				                
				double dxe=0;
				// DXE falls back to DX, so an unset DXE is only written once the cell differs from
				// DX.
				if(!SNs.get(sn,"DXE",ref dxe))
					SNs.get(sn,"DX",ref dxe);

				
				double dx = dxe;
				int r = sn_lst_dgv.CurrentCellAddress.Y;
				int c = sn_lst_dgv.CurrentCellAddress.X;
				sn_lst_dgv.getVal(r,c,ref dx);



				if(dxe != dx)
				  {
				    pline.set("SN",sn,"DXE",dx);

					part_defaults();
				  }

			  }

			
			else if(key=="mat_tree")
			  {
				if(SN.Length > 0)
				  {
					DlgEnvMatTree dlg = new DlgEnvMatTree();

					string helpFile = "";
					Dlg.helpFind("ATH",ref helpFile);
					dlg.helpFile = helpFile;
					dlg.helpTopic = "ATH_MAT_SELECT";

					dlg.filter = new string[]{};
					dlg.bFull = false;
					dlg.bAll = true;

					int seal_top = ath_panel_seal_top(pline,sn);

					string selected = mat;

					// The dialog opens on the current material and acts only on a result of 1 with
					// a different material.
					if(Dlg.MatTree(dlg,ref selected)==1 && selected != mat)
					  {
 						// When leaving SPACE, a SEAL seal is replaced by one from
 						// ath_panel_klotz_gen for the layer thickness.
 						if(mat=="SPACE")
						   {
						   	 string seal_type="";
				             SNs.get(sn,"SEAL","TYPE",ref seal_type);
				             if(seal_type=="SEAL")
				               {
					             DataItem seal = ath_panel_klotz_gen(d,null);
					             SNs.set(sn,"SEAL",seal);
				               }
						   }

						string scons = "";
						SNs.get(sn,"GEN","SCONS",ref scons);
						// BOND construction switches to SHEET when the new material allows edge
						// work.
						if(scons=="BOND")
						   if(Main.matEdgeEnable(selected))
							  SNs.set(sn,"GEN","SCONS","SHEET");

						int eval = -1;

						eval = (selected!="SPACE" ? eval : 0);

						SNs.set(sn,"MAT",selected);
						// EVAL is set to 0 for SPACE and removed for any other material.
						SNs.set(sn,"EVAL",eval!=-1 ? (object)eval : null);

						pline.set("SN",SNs);

						// Edge data (EASY) is dropped for materials without edge work.
						if(!Main.matEdgeEnable(selected))
							pline.set("SN",sn,"EASY",null);

						if(seal_top != -1)
							ath_panel_seal_upd(pline,seal_top);

						part_defaults();
					  }
				  }
			  }
			
			else if(key=="is_sandwich")
			  {
				// Checking the box initialises the sandwich values through
				// ath_panel_sandwich_sn_init, and unchecking removes all three.
				if(is_sandwich_chk.Checked)
				  {
					ath_panel_sandwich_sn_init(plineEn,sn);
				  }

				else
				  {
					string[] prop_lst = {"SW_D","SW_T","SW_ANG"};
					for(int i=0;i < prop_lst.Length;i++)
					  {						
						string prop = prop_lst[i];
						pline.set("SN",sn,prop,null);
					  }
				  }

				part_defaults();
			  }
	
			else if(key=="sw_t")
			  {
				DataItem o = null;
				if(SNs!=null)
					SNs.get(sn,"GEN",ref o);
				
				double r = 0;
				Main.sheetCsR0(ref r,o);
				

				double sw_t0 = 0;
				sw_t_tb.getVal(ref sw_t0);
				// SW_T is at least the thickness plus the sheet radius. For example, d=1.5 and r=2
				// give a minimum of 3.5, which is also written back to the box.
				sw_t0 = Math.Max(sw_t0,d + r);
				sw_t_tb.setVal(sw_t0);



				if(sw_t0 != sw_t)
				  {
            	    pline.set("SN",sn,"SW_T",sw_t0);
					part_defaults();
				  }
			  }
			
			else if(key=="sw_d")
			  {
				DataItem o = null;
				if(SNs!=null)SNs.get(sn,"GEN",ref o);
				double r = 0;
				Main.sheetCsR0(ref r,o);



				double sw_d0 = 0;
				sw_d_tb.getVal(ref sw_d0);
				// SW_D is at least twice thickness plus radius. For example, d=1.5 and r=2 give a
				// minimum of 7.
				sw_d0 = Math.Max(sw_d0,d + d + r + r);
				sw_d_tb.setVal(sw_d0);



				if(sw_d0 != sw_d)
				  {
				    pline.set("SN",sn,"SW_D",sw_d0);
					part_defaults();
				  }
			  }
			
			else if(key=="sw_ang")
			  {
				pline.get("SN",sn,"SW_ANG",ref sw_ang);



				double sw_ang0 = sw_ang;
				sw_ang_tb.getVal(ref sw_ang0);
				// The angle is capped at π/4 with no lower bound.
				sw_ang0 = Math.Min(Math.PI/4.0,sw_ang0);
				sw_ang_tb.setVal(sw_ang0);


				if(sw_ang0!=sw_ang)
				  {
				    pline.set("SN",sn,"SW_ANG",sw_ang0);
					part_defaults();
				  }
			  }
			

			
			else if(key=="eval")
			  {
				int eval = 1;
				SNs.get(sn,"EVAL",ref eval);
				// EVAL is stored as 1 or 0 from the checkbox.
				pline.set("SN",sn,"EVAL",eval_chk.Checked ? 1 : 0);

				part_defaults();
			  }
			

			// Both records are closed after every branch, including keys that changed nothing.
			DtaFilePointer.close(ref plineParams);
			DtaFilePointer.close(ref pline);
		}

        public void part_defaults()
        {
            // Forwards false to the part_defaults overload.
            part_defaults(false);
        }

    }
}
