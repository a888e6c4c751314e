/*
 * A Windows Forms dialog built on CplForm whose controls hold options and pass user changes on to
 * a small set of action methods. DlgInit sets the title, help topic and m_bez, registers caption
 * and help resources, and configures the prefix field. It then lays out the two list boxes
 * depending on whether the BUILD entry under *PANEL_EXT* can be read, and applies common defaults
 * followed by those for the configured MODE. Each event handler only passes a fixed string key:
 * general options go to ath_panel_workshop_action, dimension check boxes to
 * ath_panel_workshop_dim_action, text and symbol controls to ath_panel_workshop_label_action, and
 * drawing controls to ath_panel_workshop_drawing_action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class PanelWorkshopDlg : CplForm
	{
		private GroupBox gb1;
		private GroupBox gb2;
		private CheckBox chk_outl;
		private CheckBox chk_sheet_only;
		private CheckBox chk_sheet;
		private CheckBox chk_eval;
		private GroupBox gb5;
		private CplFlowLayoutForPopup athFlowLayoutForPopup1;
		private CplModalPopup athModalPopup1;
		private CplModalPopup_Check athModalPopup_Check2;
		private GroupBox gb6;
		private RadioButton radio_wblock;
		private RadioButton radio_ucs;
		private RadioButton radio_wcs;
		private GroupBox gb9;
		private GroupBox gb8;
		private CheckBox chk_is_label;
		private CheckBox chk_is_order;
		private CheckBox chk_is_pos;
		private CheckBox chk_is_anr;
		private Label lbl_layer2;
		private PictureBox pb_color2;
		private Label lbl6;
		private Label lbl_heff2;
		private Label lbl5;
		private Label lbl_dimstyle2;
		private Label lbl4;
		private CplDisplayImage pb_sym_img;
		private ComboBox cb_sym_lst;
		private Button btn_format;
		private GroupBox gb12;
		private GroupBox gb11;
		private ComboBox cb_layout;
		private GroupBox gb10;
		private CplScrollLabel lbl_dwt_path;
		private ComboBox cb_dwt;
		private Button btn_att_attach;
		private ComboBox cb_scales;
		private RadioButton radio_fix;
		private RadioButton radio_fit;
		private GroupBox gb13;
		private Label lbl_prefix;
		private CplScrollLabel lbl_path;
		private cplTextBox tb_prefix;
		private Button btn_path_get;
		private Button btn_files;
		private CplModalPopup_Check athModalPopup_Check1;
		private PictureBox pb_annosymbol;
		private GroupBox gb7;
		private CheckBox chk_WI;
		private CheckBox chk_KM;
		private CheckBox chk_GM;
		private Label lbl_layer;
		private PictureBox pb_color;
		private Label lbl3;
		private Label lbl_heff;
		private Label lbl2;
		private Label lbl_dimstyle;
		private Label lbl1;
		/// <summary>
		/// These three fields share their names with the inner controls of the popup fields; the
		/// popup handlers further down are wired to those inner controls.
		/// </summary>
		private Button InternalButton;
		private GroupBox InternalGroupBox;
		private CheckBox InternalCheckBox;
		private PictureBox pb_annosymbol2;
		private RadioButton radio_sr;
		private RadioButton radio_sw;
		private Label lbl7;
		private Label lbl_dimscale;
		private CheckBox chk_annoscale;
		private CheckBox chk_RE;
		private CheckBox chk_LE;
		private CheckBox chk_CP;
		private CheckBox chk_BU;
		private CheckBox chk_RA;
		private Label lbl_dimscale2;
		private CheckBox chk_annoscale2;
		private CheckBox chk_is_ext;
		private CheckBox chk_is_name;
		private CheckBox chk_is_rot;
		private GroupBox gb14;
		private CheckBox chk_MO;
		private GroupBox groupBox1;
		/// <summary>
		/// Shown only when the BUILD config entry is found; DlgInit hides it otherwise.
		/// </summary>
		private PictureBox error_pb;
		/// <summary>
		/// Its position, size and enabled state are set in DlgInit from the BUILD config lookup
		/// rather than kept from the designer.
		/// </summary>
		private ListBox lb_bt_lst;
		/// <summary>
		/// DlgInit moves this label to x 11 or x 32 at y 183, depending on the BUILD config lookup.
		/// </summary>
		private Label lbl_parts;
		private RadioButton tagging_radio;
		private RadioButton position_radio;
		private PictureBox error_tagging_pb;
		private CplScrollLabel error_tagging_lbl;
		/// <summary>
		/// Validated through the page key of ath_panel_workshop_drawing_action when focus leaves
		/// it.
		/// </summary>
		private cplTextBox tb_page;
		private Label lbl_page;
		/// <summary>
		/// Hidden together with lb_tag_pos when the BUILD config entry cannot be read.
		/// </summary>
		private Label lbl_tag_pos;
		private ListBox lb_tag_pos;

		/// <summary>
		/// Read by lb_bt_lst_SelectedIndexChanged: while true, selection changes in lb_bt_lst do
		/// not start the order_lst action, so one running action is not re-entered from that list.
		/// </summary>
		private bool m_action_is_running = false;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// m_isInitialized is set only after InitializeComponent has created every control, so it
		/// cannot be true while the fields are still null.
		/// </summary>
		public PanelWorkshopDlg() : base()
		{
			InitializeComponent();
			this.m_isInitialized = true;
		}
		
		/// <summary>
		/// Each entry pairs a control name with a resource key and a fallback caption; upd is
		/// called once at the end, after all entries are added.
		/// </summary>
		private void setRscMAP()
		{
			//-------------------------------- Rsc-Map
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			//--------------------------------- Auswerten-GB
			this.RSC_MAP.Add(new CtrlResourceItem(this.groupBox1.Name, "ATH_DCL_ST3D_196", "Auswerten"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.tagging_radio.Name, "ATH_CS_BAR_187", "Kennung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.position_radio.Name, "ATH_CS_BAR_188", "Positionen"));
			
			//---------- Ansicht
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DCL_ST3D_219", "Ansicht"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_sw.Name, "ATH_DCL_ST3D_220", "Wetterseite"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_sr.Name, "ATH_DCL_ST3D_221", "Raumseite"));
			
			//---------- Erzeugen
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb2.Name, "ATH_DCL_ST3D_200", "Erzeugen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_eval.Name, "ATH_DCL_ST3D_344", "Schichten einzeln auswerten"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_rot.Name, "ATH_CS_ST3D_005", "Konturen drehen"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl7.Name, "ATH_CS_ST3D_004", "Kastenpaneel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_sheet.Name, "ATH_DCL_ST3D_573", "Bleche abwickeln"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_sheet_only.Name, "ATH_CS_ST3D_001", "Nur Kantbleche auswerten"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_outl.Name, "ATH_CS_ST3D_002", "Fertigmass einfügen"));
			
			//-------------------------------- Ausgabe
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb5.Name, "ATH_BAR_119", "Ausgabe"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb6.Name, "ATH_BAR_121", "Ziel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_wcs.Name, "ATH_BAR_122", "WKS"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_ucs.Name, "ATH_BAR_123", "BKS"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_wblock.Name, "ATH_BAR_124", "Einzelzeichnungen"));
			
			//------------ Bemaßung
			this.RSC_MAP.Add(new CtrlResourceItem("btn_dimension", "ATH_DCL_ST3D_198", "Bemaßung"));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl1.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_annoscale.Name, "ATH_DCL_DIM_101", "Skalierbar"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl2.Name, "ATH_DIM_256", "Texthöhe eff."));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl3.Name, "ATH_DCL_ST3D_205", "Layer"));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb7.Name, "ATH_BAR_133", "Bemaßen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_GM.Name, "ATH_DCL_BGLA_035", "Größtmaß"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_KM.Name, "ATH_DCL_BGLA_036", "Kettenmaß"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_WI.Name, "ATH_DCL_BGLA_037", "Winkel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RA.Name, "ATH_DCL_BGLA_038", "Radius"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_BU.Name, "ATH_DCL_BGLA_039", "Ausbuchtung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_CP.Name, "ATH_DCL_BGLA_040", "Zentrumspunkt"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_LE.Name, "ATH_DCL_BGLA_041", "Kantenlänge"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_RE.Name, "ATH_DCL_BGLA_042", "Rechteck"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb14.Name, "CPL_DCL_078", "Optional"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_MO.Name, "CPL_DCL_079", "Modellbemaßung"));
			
			//--------------- Beschriftung
			this.RSC_MAP.Add(new CtrlResourceItem("btn_labeling", "ATH_DCL_ST3D_203", "Beschriftung"));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb8.Name, "ATH_DCL_ST3D_206", "Text"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_anr.Name, "ATH_DCL_ST3D_532", "Auftrag/ Teilauftrag"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_pos.Name, "ATH_DCL_ST3D_228", "Position"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_name.Name, "ATH_CS_ST3D_003", "Name"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_order.Name, "ATH_DCL_ST3D_033", "Artikel"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_label.Name, "ATH_DCL_ST3D_235", "Bezeichnung"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_is_ext.Name, "ATH_DCL_ST3D_230", "Abmaße"));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb9.Name, "ATH_DCL_BGLA_048", "Format"));
			// lbl4 to lbl6 and chk_annoscale2 reuse the keys of lbl1 to lbl3 and chk_annoscale, so
			// the text format group and the dimension group show the same captions.
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl4.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.chk_annoscale2.Name, "ATH_DCL_DIM_101", "Skalierbar"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl5.Name, "ATH_DIM_256", "Texthöhe eff."));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl6.Name, "ATH_DCL_ST3D_205", "Layer"));
			// The key here carries a literal backslash followed by three dots after the resource
			// id, as do the keys for btn_att_attach and btn_files.
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_format.Name, "ATH_BAR_137\\...", "Format ..."));
			
			//----------- Werkstattzeichnung
			this.RSC_MAP.Add(new CtrlResourceItem("btn_drawing", "ATH_BAR_120", "Werkstattzeichnung"));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb10.Name, "ATH_BAR_138", "Prototyp"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.gb11.Name, "ATH_BAR_139", "Layout"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb12.Name, "ATH_BAR_140", "Maßstab"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fit.Name, "ATH_BAR_141", "Anpassen"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.radio_fix.Name, "ATH_BAR_142", "Fest"));

			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_att_attach.Name, "ATH_BAR_143\\...", "Zuordnung Attribute ..."));
			
			this.RSC_MAP.Add(new CtrlResourceItem(this.gb13.Name, "ATH_BAR_144", "Speichern"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.lbl_prefix.Name, "ATH_BAR_145", "Präfix"));
			this.RSC_MAP.Add(new CtrlResourceItem(this.btn_files.Name, "ATH_BAR_146\\...", "Dateien ..."));
			
			//-------------------------------- Update
			this.upd("RSC", this.Controls);
		}
		
		/// <summary>
		/// Only the OK, Cancel and Help buttons get help entries; this method does not call upd
		/// itself.
		/// </summary>
		private void setHelpMAP()
		{
			//-------------------------------- Hlp-Map
			this.HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			this.HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}
		
		/// <summary>
		/// Order matters: resources and help are registered first, then the config-dependent
		/// layout, then defaults0, and only then the mode-specific defaults, so mode defaults can
		/// override the common ones.
		/// </summary>
		public override void DlgInit()
		{
			this.setFormText("ATH_DCL_ST3D_218", "Auszug Füllung");
			this.m_helpTopic = "ATH_ST3D_PANEL_EXT";
			
			//--------------- Konstanten
			this.m_bez = "PANEL_WORKSHOP";
			
			//----------------- RSC-Map
			this.setRscMAP();
			
			//----------------- HLP-Map
			this.setHelpMAP();

			//---------------- Eingabefelder
			cplEditProp epr = new cplEditProp();
			// tb_prefix is set up as a string field with flag 0 before any defaults are loaded
			// into it.
			epr.type = cplTextBox.type.kString;
			epr.flag = 0;
			this.tb_prefix.setEditFlags(epr);

			//====================== Configs ========================

			Ename en = new Ename();
			// Only whether the lookup succeeds decides the layout; the value read into en is not
			// used further in this method.
			if (!Main.cfgGet(new object[] { "*PANEL_EXT*", "BUILD" }, ref en))
			{
				// Without the BUILD entry the radios, the tag list and the error picture are
				// hidden, and lb_bt_lst grows to 392 by 147 at (12, 16), taking the freed room,
				// but is disabled.
				this.tagging_radio.Visible = this.position_radio.Visible = false;
				this.lb_bt_lst.Location = new System.Drawing.Point(12, 16);
				this.lb_bt_lst.Size = new System.Drawing.Size(392, 147);
				this.lb_bt_lst.Enabled = false;
				this.lbl_tag_pos.Visible = false;
				this.lb_tag_pos.Visible = false;
				this.error_pb.Visible = false;
				this.lbl_parts.Location = new Point(11, 183);
				this.lbl_parts.Visible = true;
			}
			else
			{
				// With the BUILD entry lb_bt_lst shrinks to 239 by 134 at (12, 42), leaving room
				// above it for the radios and beside it for lb_tag_pos; its Enabled state is not
				// changed here.
				this.tagging_radio.Visible = this.position_radio.Visible = true;
				this.lb_bt_lst.Location = new System.Drawing.Point(12, 42);
				this.lb_bt_lst.Size = new System.Drawing.Size(239, 134);
				this.lbl_tag_pos.Visible = true;
				this.lb_tag_pos.Visible = true;
				// Keeps the designer X but copies Y from lb_bt_lst, which was just set to 42, so
				// this line must stay after the line that moves lb_bt_lst.
				this.lb_tag_pos.Location = new Point(this.lb_tag_pos.Location.X, this.lb_bt_lst.Location.Y);
				// Matches the 134 height given to lb_bt_lst, so both lists line up top and bottom.
				this.lb_tag_pos.Height = 134;
				this.error_pb.Visible = true;
				// lbl_parts sits at x 32 instead of the x 11 used when error_pb is hidden; its
				// Visible state is not set in this branch.
				this.lbl_parts.Location = new Point(32, 183);
			}
			
			// Runs for every mode, before the switch, so the mode-specific defaults build on these
			// values.
			this.ath_panel_workshop_defaults0();
			
			// bez3 starts empty and the lookup's result is not checked; if bez3 ends up holding
			// none of the three keys, no case matches and only the common defaults apply.
			string bez3 = "";
			Main.cfgGet(new object[] { "*PANEL_EXT*", "MODE" }, ref bez3);
			switch (bez3)
			{
				case "DIM":
					this.ath_panel_workshop_dim_defaults();
					break;
				case "LABEL":
					this.ath_panel_workshop_label_defaults();
					this.ath_panel_workshop_label_defaults();
					break;
				// DRAWING adds nothing beyond the common defaults.
				case "DRAWING":
					break;
			}
		}

		#region ##################### MessageIndex 01 - 19

		/// <summary>
		/// Click rather than CheckedChanged: a radio's Click fires on a user click but not when
		/// code sets Checked, so loading defaults does not run the tagging action.
		/// </summary>
		private void tagging_radio_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("tagging");
		}
	
		private void position_radio_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("position");
		}
	
		/// <summary>
		/// The only handler here guarded by m_action_is_running; a selection change while it is
		/// true is dropped, not queued.
		/// </summary>
		private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
		{
			//#### lb_bt_lst:SelectedIndexChanged
			if (!this.m_action_is_running)
				this.ath_panel_workshop_action("order_lst");
		}

		/// <summary>
		/// Unlike the handler for lb_bt_lst, this one forwards every selection change regardless of
		/// m_action_is_running.
		/// </summary>
		private void lb_tag_pos_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("tag_pos_lst");
		}

		/// <summary>
		/// As with the other radio Click handlers, only user clicks reach the action; setting
		/// Checked from code does not.
		/// </summary>
		private void radio_sw_Click(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("sw");
		}
	
		private void radio_sr_Click(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("sr");
		}
	
		/// <summary>
		/// CheckedChanged also fires when code sets Checked, so setting this box from code runs the
		/// eval action as well as a user click does.
		/// </summary>
		private void chk_eval_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("eval");
		}

		private void chk_is_rot_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("is_rot");
		}
	
		private void chk_sheet_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("sheet");
		}
	
		private void chk_sheet_only_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("sheet_only");
		}
	
		private void chk_outl_CheckedChanged(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("outl");
		}
	
		/// <summary>
		/// The three target radios each send their own key; only the clicked one reports, not the
		/// one that becomes unchecked.
		/// </summary>
		private void radio_wcs_Click(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("wcs");
		}
	
		private void radio_ucs_Click(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("ucs");
		}
	
		private void radio_wblock_Click(object sender, System.EventArgs e)
		{
			this.ath_panel_workshop_action("wblock");
		}

		#endregion
		
		#region ##################### MessageIndex 20 - 99

		/// <summary>
		/// The popup's check box and button send separate keys: is_dim when the check state
		/// changes, dimension when the button is clicked.
		/// </summary>
		private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("is_dim");
		}
	
		private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("dimension");
		}
	
		/// <summary>
		/// Same split as the first check popup: is_labeling for the check state, labeling for the
		/// button.
		/// </summary>
		private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("is_labeling");
		}
	
		private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("labeling");
		}
	
		/// <summary>
		/// This popup has no check box handler here; only its button forwards a key.
		/// </summary>
		private void athModalPopup1_InternalButton_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_action("drawing");
		}

		/// <summary>
		/// Each dimension check box passes its own name suffix as the key; like the other
		/// CheckedChanged handlers, it also fires when code sets Checked.
		/// </summary>
		private void chk_GM_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("GM");
		}
	
		private void chk_KM_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("KM");
		}
	
		private void chk_WI_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("WI");
		}
	
		private void chk_RA_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("RA");
		}
	
		private void chk_BU_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("BU");
		}
	
		private void chk_CP_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("CP");
		}
	
		private void chk_LE_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("LE");
		}
	
		private void chk_RE_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("RE");
		}
	
		/// <summary>
		/// chk_MO belongs to the Optional group, yet it goes through the same dim action as the
		/// other dimension boxes.
		/// </summary>
		private void chk_MO_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_dim_action("MO");
		}
		
		/// <summary>
		/// Each text check box passes its name without the chk_ prefix as the key to
		/// ath_panel_workshop_label_action.
		/// </summary>
		private void chk_is_anr_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_anr");
		}
	
		private void chk_is_pos_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_pos");
		}
	
		private void chk_is_name_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_name");
		}
	
		private void chk_is_order_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_order");
		}
	
		private void chk_is_label_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_label");
		}

		private void chk_is_ext_CheckedChanged(object sender, EventArgs e)
		{
			this.ath_panel_workshop_label_action("is_ext");
		}
	
		/// <summary>
		/// Fires on any change of SelectedIndex, including one made from code, so filling or
		/// selecting in cb_sym_lst from code also runs the sym_lst action.
		/// </summary>
		private void cb_sym_lst_SelectedIndexChanged(object sender, EventArgs e)
		{
			//#### cb_sym_lst:SelectedIndexChanged
			this.ath_panel_workshop_label_action("sym_lst");
		}
	
		/// <summary>
		/// Clicking the symbol image sends its own key, separate from the list selection above.
		/// </summary>
		private void pb_sym_img_Click(object sender, EventArgs e)
		{
			//#### pb_sym_img:Click
			this.ath_panel_workshop_label_action("sym_img");
		}
	
		private void btn_format_Click(object sender, EventArgs e)
		{
			//#### btn_format:Click
			this.ath_panel_workshop_label_action("format");
		}
	
		/// <summary>
		/// Like the other combo box handlers, this fires on any SelectedIndex change, including one
		/// made from code.
		/// </summary>
		private void cb_dwt_SelectedIndexChanged(object sender, EventArgs e)
		{
			//#### cb_dwt:SelectedIndexChanged
			this.ath_panel_workshop_drawing_action("dwt");
		}
	
		private void cb_layout_SelectedIndexChanged(object sender, EventArgs e)
		{
			//#### cb_layout:SelectedIndexChanged
			this.ath_panel_workshop_drawing_action("layout");
		}

		/// <summary>
		/// Fit and fix are radios handled by Click, so only user clicks switch the scale mode
		/// through the action.
		/// </summary>
		private void radio_fit_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_drawing_action("fit");
		}
	
		private void radio_fix_Click(object sender, EventArgs e)
		{
			this.ath_panel_workshop_drawing_action("fix");
		}
	
		/// <summary>
		/// A selection in cb_scales is sent as the scales key independently of the fit or fix
		/// choice.
		/// </summary>
		private void cb_scales_SelectedIndexChanged(object sender, EventArgs e)
		{
			//#### cb_scales:SelectedIndexChanged
			this.ath_panel_workshop_drawing_action("scales");
		}
	
		/// <summary>
		/// Validating fires as focus leaves tb_page; e.Cancel is not set here, so focus can always
		/// move on whatever the entered value.
		/// </summary>
		private void tb_page_Validating(object sender, CancelEventArgs e)
		{
			//#### tb_page:Validating
			this.ath_panel_workshop_drawing_action("page");
		}
	
		private void btn_att_attach_Click(object sender, EventArgs e)
		{
			//#### btn_att_attach:Click
			this.ath_panel_workshop_drawing_action("att_attach");
		}
	
		private void btn_path_get_Click(object sender, EventArgs e)
		{
			//#### btn_path_get:Click
			this.ath_panel_workshop_drawing_action("path_get");
		}
	
		/// <summary>
		/// Same pattern as tb_page: the prefix action runs on leaving the field and focus is never
		/// held back by this handler.
		/// </summary>
		private void tb_prefix_Validating(object sender, CancelEventArgs e)
		{
			//#### tb_prefix:Validating
			this.ath_panel_workshop_drawing_action("prefix");
		}
	
		/// <summary>
		/// Last handler of the drawing group; like the other buttons it only sends a key and does
		/// nothing more itself.
		/// </summary>
		private void btn_files_Click(object sender, EventArgs e)
		{
			//#### btn_files:Click
			this.ath_panel_workshop_drawing_action("files");
		}

		#endregion

	}
}
