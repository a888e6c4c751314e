/*
 * Edits a grid subdivision object in a tabbed Windows Forms dialog with main, output, list,
 * outline and admin pages. DlgInit sets the title and help topic, registers localized texts, sets
 * the input type and precision of each text box, and then reads the stored "*GRID*" MODE setting
 * to choose the starting tab and load its defaults. If the preview control is still empty and the
 * "*GRID*" PREVIEW setting allows it, DlgInit opens the grid and coordinate data and draws a
 * preview. Control events pass a keyword string to ath_grid_action0, ath_grid_action or
 * ath_grid_output_action, depending on the control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class GridDlg : CplForm
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Preview image of the grid. DlgInit enables it and draws into it only when the PREVIEW
		/// setting is not 0, and disables it otherwise.
		/// </summary>
		private SolriNia.Controls.CplDisplayImage dp_img;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.CheckBox chk_is_outl;
		private System.Windows.Forms.CheckBox chk_is_list;
		/// <summary>
		/// Holds the five pages. DlgInit selects the starting page from the MODE setting, and every
		/// page change is passed on as the "tab_change" action.
		/// </summary>
		private System.Windows.Forms.TabControl TabCtrl;
		private System.Windows.Forms.TabPage tab_main;
		private System.Windows.Forms.TabPage tab_output;
		private System.Windows.Forms.TabPage tab_list;
		private System.Windows.Forms.TabPage tab_outline;
		private System.Windows.Forms.TabPage tab_admin;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.Label lbl_movy;
		private SolriNia.Controls.cplTextBox tb_movy;
		private System.Windows.Forms.Label lbl_movx;
		private SolriNia.Controls.cplTextBox tb_movx;
		private System.Windows.Forms.Label lbl_w;
		private SolriNia.Controls.cplTextBox tb_w;
		private System.Windows.Forms.Label lbl_x;
		private SolriNia.Controls.cplTextBox tb_x;
		private System.Windows.Forms.Label lbl_offset;
		private System.Windows.Forms.Label lbl_dy;
		private System.Windows.Forms.Label lbl_dx;
		private System.Windows.Forms.Label lbl_y;
		private SolriNia.Controls.cplTextBox tb_offset;
		private SolriNia.Controls.cplTextBox tb_dy;
		private SolriNia.Controls.cplTextBox tb_dx;
		private SolriNia.Controls.cplTextBox tb_y;
		private System.Windows.Forms.GroupBox gb3;
		private System.Windows.Forms.Label lbl_msg1;
		private System.Windows.Forms.Label lbl_msg3;
		private System.Windows.Forms.Label lbl_msg2;
		private System.Windows.Forms.Button btn_mat_tree;
		private System.Windows.Forms.GroupBox gb4;
		private System.Windows.Forms.GroupBox gb6;
		private System.Windows.Forms.GroupBox gb5;
		private System.Windows.Forms.CheckBox chk_hatch_c;
		private System.Windows.Forms.CheckBox chk_hatch_v;
		private System.Windows.Forms.GroupBox gb8;
		private System.Windows.Forms.GroupBox gb7;
		private System.Windows.Forms.CheckBox chk_orient;
		private System.Windows.Forms.CheckBox chk_incr;
		private System.Windows.Forms.Label lbl_prefix;
		private SolriNia.Controls.cplTextBox tb_prefix;
		private System.Windows.Forms.Label lbl_start;
		private SolriNia.Controls.cplTextBox tb_start;
		private System.Windows.Forms.PictureBox pb_annoscale;
		private System.Windows.Forms.Button btn_ldr;
		private System.Windows.Forms.Label lbl_layertxt;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl_heff;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl_dimstyle;
		private System.Windows.Forms.Label lbl1;
		private SolriNia.Controls.CplTxtgenButton btn_txtgen;
		private System.Windows.Forms.CheckBox chk_is_txt;
		private System.Windows.Forms.GroupBox gb9;
		private System.Windows.Forms.GroupBox gb10;
		private System.Windows.Forms.CheckBox chk_full;
		private System.Windows.Forms.GroupBox gb11;
		private System.Windows.Forms.CheckBox chk_is_header;
		private System.Windows.Forms.CheckBox chk_is_column;
		private System.Windows.Forms.GroupBox gb12;
		private SolriNia.Controls.cplTextBox tb_id_slant;
		private System.Windows.Forms.Label lbl_id_slant;
		private SolriNia.Controls.cplTextBox tb_id_rect;
		private System.Windows.Forms.Label lbl_id_rect;
		private System.Windows.Forms.CheckBox chk_is_id;
		private System.Windows.Forms.CheckBox chk_is_area;
		private SolriNia.Controls.cplTextBox tb_id_notch;
		private System.Windows.Forms.Label lbl_id_notch;
		private SolriNia.Controls.cplTextBox tb_id_arc;
		private System.Windows.Forms.Label lbl_id_arc;
		private System.Windows.Forms.CheckBox chk_is_sum;
		private System.Windows.Forms.CheckBox chk_is_unit;
		private System.Windows.Forms.GroupBox gb13;
		private System.Windows.Forms.Button btn_reset;
		private System.Windows.Forms.Label lbl_htxt;
		private SolriNia.Controls.cplTextBox tb_htxt;
		private System.Windows.Forms.GroupBox gb14;
		private System.Windows.Forms.GroupBox gb18;
		private SolriNia.Controls.CplTxtgenButton btn_outl_txtgen;
		private System.Windows.Forms.CheckBox chk_is_txt2;
		private System.Windows.Forms.PictureBox pb_annoscale2;
		private System.Windows.Forms.Button btn_outl_ldr;
		private System.Windows.Forms.Label lbl_layertxt2;
		private System.Windows.Forms.Label lbl9;
		private System.Windows.Forms.Label lbl_heff2;
		private System.Windows.Forms.Label lbl8;
		private System.Windows.Forms.Label lbl_dimstyle3;
		private System.Windows.Forms.Label lbl7;
		private System.Windows.Forms.GroupBox gb17;
		private System.Windows.Forms.Button btn_dim_mode;
		private System.Windows.Forms.CheckBox chk_is_dim;
		private System.Windows.Forms.PictureBox pb_dim_annoscale;
		private System.Windows.Forms.Label lbl_dim_layertxt;
		private System.Windows.Forms.Label lbl6;
		private System.Windows.Forms.Label lbl_dim_heff;
		private System.Windows.Forms.Label lbl5;
		private System.Windows.Forms.Label lbl_dimstyle2;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.GroupBox gb16;
		private System.Windows.Forms.RadioButton radio_rect;
		private System.Windows.Forms.RadioButton radio_ver;
		private System.Windows.Forms.RadioButton radio_hor;
		private System.Windows.Forms.RadioButton radio_single;
		private System.Windows.Forms.GroupBox gb15;
		private System.Windows.Forms.CheckBox chk_full2;
		private System.Windows.Forms.CheckBox chk_is_hatch;
		private System.Windows.Forms.GroupBox gb19;
		private SolriNia.Controls.CplProdSysLabel lbl_prodsys;
		private SolriNia.Controls.CplLabelTextBox tb_label;
		private SolriNia.Controls.cplTextBox tb_order;
		private System.Windows.Forms.Label lbl_order;
		private SolriNia.Controls.CplLabelEditButton btn_label_edit;
		private SolriNia.Controls.CplCountryComboBox cb_country;
		private System.Windows.Forms.Label lbl_label;
		private System.Windows.Forms.Button btn_reset2;
		private System.Windows.Forms.Label lbl100;
		private System.Windows.Forms.Button btn_object;
		private System.Windows.Forms.Button btn_save;
		private System.Windows.Forms.Button btn_restore;
		private System.Windows.Forms.GroupBox gb21;
		private System.Windows.Forms.Button btn_grid_del;
		private System.Windows.Forms.Button btn_start;
		private System.Windows.Forms.Button btn_isle_add;
		private System.Windows.Forms.GroupBox gb20;
		private SolriNia.Controls.CplLayerButton btn_layer;
		private SolriNia.Controls.CplHatchButton btn_hatch;
		private System.Windows.Forms.PictureBox pb_color;
		private System.Windows.Forms.PictureBox pb_color2;
		private System.Windows.Forms.PictureBox pb_dim_color;
		private System.Windows.Forms.Label lbl_obj_label;
		private System.Windows.Forms.Label lbl_mat;
		private System.Windows.Forms.Label lbl_displace;
		private SolriNia.Controls.cplTextBox tb_displace;
		private System.Windows.Forms.Label lbl_folder;
		/// <summary>
		/// Name display on the admin page.
		/// </summary>
		private SolriNia.Controls.CplNameLabel lbl_name;

		/// <summary>
		/// Builds the designer controls first and sets m_isInitialized only afterwards, so the flag
		/// is set only once every control field above exists.
		/// </summary>
		public GridDlg()
		{
			InitializeComponent();
			m_isInitialized = true;
		}
		
		/// <summary>
		/// Runs in a fixed order: texts and help first, then the edit formats of the text boxes,
		/// then the defaults for the selected mode, and last the optional preview. The defaults and
		/// the preview run after the edit formats, so the text boxes already have their type and
		/// precision by then.
		/// </summary>
		public override void DlgInit()
		{
			// Passes the resource key together with the German text shown when the key cannot be
			// resolved, the same key-plus-fallback pattern that setRscMAP uses.
			setFormText(
			"ATH_DCL_DRAW_146"
			, "Rasteraufteilung"
			);

			m_helpTopic = "ath_grid";

			m_bez = "GRID";
			
			// Both maps must be filled here, before the mode defaults below run. setRscMAP also
			// applies its texts to the controls at once.
			setRscMAP();
			setHelpMAP();
			
            //Edit Prop
			cplEditProp ep = new cplEditProp();

            // A single cplEditProp is reused for every text box and changed between groups. Each
            // setEditFlags call receives the type, flag and prec values set most recently before
            // it.
            ep.format = (Cpl_Net.lFormat)getFormat();
			
			ep.type = cplTextBox.type.kFloat;
			// Width and height use flag bits 0x01, 0x02, 0x04 and 0x40 with one decimal place.
			ep.flag = 0x01 | 0x02 | 0x04 | 0x40;
			ep.prec=1;
			tb_x.setEditFlags(ep);
			tb_y.setEditFlags(ep);

			// Displacement, spacing and offset keep the float type and prec 1 but drop bits 0x02
			// and 0x04, keeping only 0x01 and 0x40.
			ep.flag = 0x01 | 0x40;
			tb_displace.setEditFlags(ep);
			tb_dx.setEditFlags(ep);
			tb_dy.setEditFlags(ep);
			tb_offset.setEditFlags(ep);

			// The angle box uses the angle type with no flags. prec is still 1 from above.
			ep.type = cplTextBox.type.kAngle;
			ep.flag = 0;
			tb_w.setEditFlags(ep);

			// Base X and Y use the same settings as the spacing boxes: float, 0x01|0x40, prec 1.
			ep.type = cplTextBox.type.kFloat;
			ep.flag = 0x01 | 0x40;
			tb_movx.setEditFlags(ep);
			tb_movy.setEditFlags(ep);

			// The prefix is a plain string with no flags.
			ep.type = cplTextBox.type.kString;
			ep.flag = 0;
			tb_prefix.setEditFlags(ep);

			// Only prec is set here, so tb_start gets the string type and flag 0 left over from
			// the prefix step, with prec 1.
			ep.prec=1;
			tb_start.setEditFlags(ep);

			ep.type = cplTextBox.type.kString;
			ep.flag = 0;
			// The four identifier columns (rectangle, slant, arc, notch) are strings with prec 5.
			ep.prec=5;
			tb_id_rect.setEditFlags(ep);
			tb_id_slant.setEditFlags(ep);
			tb_id_arc.setEditFlags(ep);
			tb_id_notch.setEditFlags(ep);

			// Text height goes back to the width and height settings: float, 0x01|0x02|0x04|0x40,
			// prec 1.
			ep.type = cplTextBox.type.kFloat;
			ep.flag = 0x01 | 0x02 | 0x04 | 0x40;
			ep.prec=1;
			tb_htxt.setEditFlags(ep);
            
			// prec is not reset here, so label and order get string type, flag 0 and the prec 1
			// set for the text height.
			ep.type = cplTextBox.type.kString;
			ep.flag = 0;
			tb_label.setEditFlags(ep);
			tb_order.setEditFlags(ep);


			// man starts empty. If cfgGet leaves it unchanged, the else branch below treats it as
			// an unknown mode.
			string man = "";
			Cpl_Net.Main.cfgGet(new Object[]{"*GRID*", "MODE"}, ref man);

			// For each known mode, the matching page is selected, ath_grid_defaults0 runs first
			// and the page-specific defaults run second. Assigning SelectedTab can raise TabCtrl's
			// SelectedIndexChanged, which runs the "tab_change" action before these defaults are
			// loaded.
			if(man=="MAIN") 
			{
				TabCtrl.SelectedTab = tab_main;
				ath_grid_defaults0();
				ath_grid_defaults();
			}
			else if(man=="OUTPUT") 
			{
				TabCtrl.SelectedTab = tab_output;
                ath_grid_defaults0();
                ath_grid_output_defaults();
			}
			else if(man=="LIST") 
			{
				TabCtrl.SelectedTab = tab_list;
                ath_grid_defaults0();
                ath_grid_list_parm_defaults();
			}
			else if(man=="OUTLINE") 
			{
				TabCtrl.SelectedTab = tab_outline;
                ath_grid_defaults0();
                ath_grid_outl_parm_defaults();
			}
			else if(man=="ADMIN") 
			{
				TabCtrl.SelectedTab = tab_admin;
                ath_grid_defaults0();
                ath_grid_admin_defaults();
			}
			else
			{
				Cpl_Net.Main.cfgSet(new Object[]{"*GRID*", "MODE"}, "MAIN");
                ath_grid_defaults0();
                ath_grid_defaults();
			}
		
			// The preview is built only when the image's gdx reports length 0. If the image
			// already has content, both data files are left unopened.
			if(dp_img.gdx().lenGet()==0)
			{
				// editObj fills grid_e for "GRID". Only when it returns true is grid_fp replaced
				// by an opened read-write grid file. Otherwise the freshly constructed pointer is
				// passed to the preview and closed.
				Cpl_Net.Ename grid_e = new Cpl_Net.Ename();
				Cpl_Net.DtaFilePointer grid_fp = new Cpl_Net.DtaFilePointer();
				if(Cpl_Net.Main.editObj(ref grid_e, "GRID"))
				{
					grid_fp = Cpl_Net.DtaFilePointer.open(
									Cpl_Net.DtaType.kGrid
									, Cpl_Net.DtaFilePointer.kReadWrite
									, grid_e
									, null
									);
				}

				// prev stays nullable so that an unset value can be told apart from 0.
				int? prev = null;
				Cpl_Net.Main.cfgGet(new Object[]{"*GRID*", "PREVIEW"}, ref prev);
				
				// Only an explicit 0 turns the preview off. For example, prev = 0 disables dp_img,
				// while prev = 1 or null enables it and draws.
				if(prev!=0 || prev == null)
				{
					dp_img.Enabled = true;

					// The coordinate file is opened read-write and positioned with set, using the
					// key "COORD" and the value 1, before it is handed to the renderer together
					// with the grid pointer.
					Cpl_Net.DtaFilePointer ifp_coord = 
					Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.kCoord, Cpl_Net.DtaFilePointer.kReadWrite);
	
					Cpl_Net.DataKey key_coord = new Cpl_Net.DataKey();
					key_coord.set("COORD");

					ifp_coord.set(key_coord, 1);

					cpl_dcl_image_grid(grid_fp, ifp_coord);

					// The coordinate file is closed as soon as drawing finishes, inside the
					// preview branch. The grid pointer is closed below for both branches.
					Cpl_Net.DtaFilePointer.close(ref ifp_coord);
				}
				else
				{
					dp_img.Enabled = false;
				}

				// Runs whether or not the preview was drawn and whether or not editObj succeeded,
				// so every pointer created in this block is closed.
				Cpl_Net.DtaFilePointer.close(ref grid_fp);
			}
		}
		
		/// <summary>
		/// Each entry links a control's Name to a resource key and a German fallback text. Several
		/// keys are shared, such as ATH_DCL_DRAW_101 for gb1, gb10 and gb15, and ATH_DCL_DRAW_153
		/// for lbl_id_rect and radio_rect. Keys with a backslash suffix such as \... or \ &lt; pair
		/// with fallback texts ending in ... or &lt;.
		/// </summary>
		void setRscMAP()
		{
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_list.Name, "ATH_DCL_DRAW_067", "Liste"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_outl.Name, "ATH_DCL_DRAW_144", "Konturen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_main.Name, "ATH_GRID_001", "Raster"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb2.Name, "ATH_DCL_BGR_300", "Eigenschaften"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_x.Name, "ATH_DCL_DRAW_126", "Breite"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_y.Name, "ATH_DCL_DRAW_135", "Höhe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_dx.Name, "ATH_GRID_006", "Abstand horizontal"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_dy.Name, "ATH_GRID_007", "Abstand vertikal"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_offset.Name, "ATH_DCL_DRAW_138", "Außenabstand"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_w.Name, "ATH_DCL_DRAW_123", "Winkel"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_displace.Name, "ATH_GRID_016", "Versatz"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_movx.Name, "ATH_GRID_008", "Basis X"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_movy.Name, "ATH_GRID_009", "Basis Y"));
			// The next group covers the main tab: size, spacing, offset, angle, displacement, base
			// point and material.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_mat_tree.Name, "ATH_DCL_BGR_014\\..", "Material"));

			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_142", "Eigenschaften"));

			// The output tab: hatching, merging, position numbering and labeling.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_output.Name, "ATH_GRID_002", "Ausgabe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_154", "Ausgabe Raster"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb5.Name, "ATH_DCL_DRAW_139", "Schraffiert"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_hatch_v.Name, "ATH_DCL_DRAW_140", "Voll"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_hatch_c.Name, "ATH_DCL_DRAW_141", "Geschnitten"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb6.Name, "ATH_DCL_DRAW_155", "Zusammenfassen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_orient.Name, "ATH_DCL_DRAW_156", "Orientierung berücksichtigen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb7.Name, "ATH_DCL_DRAW_157", "Position"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_prefix.Name, "ATH_DCL_MAT_123", "Präfix"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_incr.Name, "ATH_DCL_BGLA_027", "Hochzählen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_start.Name, "ATH_DCL_BGLA_006", "Start"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb8.Name, "ATH_DCL_MAT_114", "Beschriftung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl1.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl2.Name, "ATH_DIM_256", "Texthöhe eff."));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl3.Name, "ATH_DCL_DRAW_009", "Layer"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_ldr.Name, "ATH_DCL_MAT_015\\...", "Format..."));

			// The list tab: full plates, row parts (title, column header, unit, sum) and columns
			// for area and identifiers, plus text height and its reset.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_list.Name, "ATH_GRID_003", "Liste"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_158", "Ausgabe Liste"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb10.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_full.Name, "ATH_DCL_DRAW_148", "Volle Platten einbeziehen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb11.Name, "ATH_DCL_DRAW_159", "Zeile"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_header.Name, "ATH_DCL_DRAW_160", "Titelzeile"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_column.Name, "ATH_DCL_DRAW_161", "Spaltenüberschrift"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_unit.Name, "ATH_DCL_DRAW_162", "Einheit"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_sum.Name, "ATH_DCL_DRAW_163", "Summe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb12.Name, "ATH_DCL_DRAW_172", "Spalte"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_area.Name, "ATH_DCL_DRAW_164", "Spalte für Fläche"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_id.Name, "ATH_DCL_DRAW_165", "Spalte für Kennung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_id_rect.Name, "ATH_DCL_DRAW_153", "Rechteck"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_id_slant.Name, "ATH_DCL_DRAW_166", "Schräge"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_id_arc.Name, "ATH_DCL_DRAW_167", "Bogen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_id_notch.Name, "ATH_DCL_DRAW_168", "Klinkung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb13.Name, "ATH_CS_GRID_001", "Text"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_htxt.Name, "ATH_DCL_BGLA_008", "Texthöhe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_reset.Name, "ATH_DCL_DRAW_055", "Vorgabe"));

			// The outline tab: arrangement radio buttons, hatch and dimension creation, and
			// labeling.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_outline.Name, "ATH_GRID_004", "Konturen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb14.Name, "ATH_DCL_DRAW_147", "Ausgabe Konturen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb15.Name, "ATH_DCL_DRAW_101", "Ausgabe"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_full2.Name, "ATH_DCL_DRAW_148", "Volle Platten einbeziehen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb16.Name, "ATH_DCL_DRAW_149", "Anordnung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_single.Name, "ATH_DCL_DRAW_150", "Einzeln"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_hor.Name, "ATH_DCL_DRAW_151", "Horizontal"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_ver.Name, "ATH_DCL_DRAW_152", "Vertikal"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(radio_rect.Name, "ATH_DCL_DRAW_153", "Rechteck"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb17.Name, "ATH_DCL_BGLA_034", "Erzeugen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(chk_is_hatch.Name, "ATH_DCL_DRAW_044", "Schraffur"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_dim_mode.Name, "ATH_DCL_DRAW_079\\...", "Bemaßung..."));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl4.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl5.Name, "ATH_DIM_256", "Texthöhe eff."));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl6.Name, "ATH_DCL_DRAW_009", "Layer"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb18.Name, "ATH_DCL_MAT_114", "Beschriftung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl7.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl8.Name, "ATH_DIM_256", "Texthöhe eff."));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl9.Name, "ATH_DCL_DRAW_009", "Layer"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_outl_ldr.Name, "ATH_DCL_MAT_015\\...", "Format..."));

			// The admin tab: name, folder, label, order number, and the save, restore, object and
			// reset buttons.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(tab_admin.Name, "ATH_GRID_005", "Verwaltung"));

			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb19.Name, "ATH_DCL_BGR_073", "Verwaltung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb20.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(lbl_order.Name, "ATH_DCL_ST3D_289", "Artikel"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_reset2.Name, "ATH_DCL_ST3D_460", "Reset"));

			// Extra commands shown on the admin tab: start point, add outline and remove grid.
			RSC_MAP.Add(new CplForm.CtrlResourceItem(gb21.Name, "ATH_GRID_010", "Extras"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_start.Name, "ATH_DCL_DRAW_145\\ <", "Startpunkt <"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_isle_add.Name, "ATH_GRID_011\\ <", "Kontur hinzufügen <"));
			RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_grid_del.Name, "ATH_GRID_012", "Raster entfernen"));

			// Applies every entry collected above to the dialog's control tree in one pass.
			upd("RSC", Controls);
		}
		
		/// <summary>
		/// Help texts are registered only for the OK, Cancel and Help buttons. OK keeps changes in
		/// the drawing for now, while Cancel discards them back to the last save.
		/// </summary>
		void setHelpMAP()
		{
			HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));

			HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));

			HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

		}

		/// <summary>
		/// The layer and hatch buttons, the two output checkboxes and page changes all go to
		/// ath_grid_action0, each with its own keyword.
		/// </summary>
		private void btn_layer_Click(object sender, EventArgs e)
		{
			ath_grid_action0("layer");
		}

		private void btn_hatch_Click(object sender, EventArgs e)
		{
			ath_grid_action0("hatch");
		}

		private void chk_is_list_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_action0("is_list");
		}

		private void chk_is_outl_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_action0("is_outl");
		}

		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_grid_action0("tab_change");	
		}

		/// <summary>
		/// Each main-tab text box runs ath_grid_action with its field keyword when it is validated.
		/// e.Cancel is never set, so focus always moves on, whatever ath_grid_action does.
		/// </summary>
		private void tb_x_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("x");		
		}

		private void tb_y_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("y");		
		}

		private void tb_dx_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("dx");		
		}

		private void tb_dy_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("dy");		
		}

		private void tb_offset_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("offset");		
		}

		private void tb_w_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("w");		
		}

		private void tb_displace_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("displace");		
		}

		private void tb_movx_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("movx");		
		}

		private void tb_movy_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_action("movy");		
		}

		/// <summary>
		/// The material button goes through the same ath_grid_action as the main-tab text fields,
		/// not through ath_grid_action0.
		/// </summary>
		private void btn_mat_tree_Click(object sender, EventArgs e)
		{
			ath_grid_action("mat_tree");
		}

		/// <summary>
		/// Output-tab controls go to ath_grid_output_action. The checkboxes fire on every change of
		/// their checked state.
		/// </summary>
		private void chk_hatch_v_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_output_action("hatch_v");
		}

		private void chk_hatch_c_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_output_action("hatch_c");		
		}

		private void chk_orient_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_output_action("orient");		
		}

		/// <summary>
		/// The prefix box reaches the output action on validation, not on every keystroke, so a
		/// half-typed prefix is not sent.
		/// </summary>
		private void tb_prefix_Validating(object sender, CancelEventArgs e)
		{
			ath_grid_output_action("prefix");
		}

		private void chk_incr_CheckedChanged(object sender, EventArgs e)
		{
			ath_grid_output_action("incr");		
		}

	}
}
