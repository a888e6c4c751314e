/*
 * Shows and edits the settings of a bar extraction run on a Windows Forms dialog. The settings
 * live in a configuration store, mostly under the *BAR_EXT* branch, with help from the DIM_MODE,
 * *DIM_BAR*, *LDR* and *DWT* branches. Each event handler forwards a string key to one of five
 * action methods, grouped as target and section switching, general options, dimensioning, labeling
 * and drawing output. Each action writes the store and then calls a matching defaults method,
 * which reads the store again and repaints the controls. The defaults methods raise
 * m_defaults_is_running while they work, and every action method returns at once while it is set,
 * so control changes made in code are never written back. Static helpers collect drawing templates
 * from disk, open the slide and file dialogs, and seed attribute bind lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// The controls only display state. Every setting is read from and written to the configuration
	/// store through Main.cfgGet and Main.cfgSet, so closing and reopening the dialog shows
	/// whatever the store holds at that moment.
	/// </summary>
	public class BarWorkshopDlg : CplForm
	{
		private GroupBox gb1;
		private GroupBox gb2;
		private GroupBox gb4;
		private RadioButton radio_ansi;
		private RadioButton radio_din;
		private GroupBox gb3;
		private RadioButton radio_saw;
		private RadioButton radio_baz;
		private Label lbl_class_txt;
		private Label lbl;
		private CheckBox chk_aux;
		private CheckBox chk_tube_unwind;
		private CheckBox chk_unwind;
		private CheckBox chk_first;
		private CheckBox chk_sect;
		private CheckBox chk_project;
		private GroupBox gb5;
		/// <summary>
		/// Hosts the dimension, labeling and drawing popups top-down. ath_bar_workshop_defaults0
		/// calls UpdateView on it to expand the popup named by MODE, or CloseAll to collapse every
		/// popup.
		/// </summary>
		private CplFlowLayoutForPopup athFlowLayoutForPopup1;
		/// <summary>
		/// Popup for the drawing output section. Its header button and group box are enabled only
		/// when a BUILD entry exists, and the whole popup is disabled when no template file is
		/// found.
		/// </summary>
		private CplModalPopup athModalPopup1;
		/// <summary>
		/// Popup for labeling. Its checkbox mirrors the TXT flag, and its header button opens or
		/// closes the section by toggling MODE between LABELING and null.
		/// </summary>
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
		private Label lbl_dimtxt2;
		private Label lbl_dimstyle2;
		private Label lbl4;
		/// <summary>
		/// Preview of the current labeling symbol. ath_bar_workshop_labeling_defaults redraws it
		/// from the *LDR_PARM* branch, and clicking it opens the slide picker through
		/// ath_dim_pos_sld_sel.
		/// </summary>
		private CplDisplayImage pb_sym_img;
		/// <summary>
		/// Items are the LABEL texts of the symbol keys for the current label code, inserted at the
		/// key's index. The sym_lst action uses this to map SelectedIndex straight back to a key.
		/// </summary>
		private ComboBox cb_sym_lst;
		private Button btn_format;
		private GroupBox gb12;
		private GroupBox gb11;
		/// <summary>
		/// Filled from the layouts of the stored template. The layout action reads the selected
		/// index against a list rebuilt from the same template.
		/// </summary>
		private ComboBox cb_layouts;
		private GroupBox gb10;
		private CplScrollLabel lbl_dwt_path;
		/// <summary>
		/// Shows template names with the ath_work prefix removed. Indices still refer to the sorted
		/// keys returned by ath_bar_work_form_lst.
		/// </summary>
		private ComboBox cb_dwt;
		private Button btn_att_attach;
		/// <summary>
		/// Annotation scales come from Main.acad_scales. The combo is enabled only while SCALEMODE
		/// is FIX.
		/// </summary>
		private ComboBox cb_scales;
		private RadioButton radio_fix;
		private RadioButton radio_fit;
		private GroupBox gb13;
		private Label lbl_prefix;
		private CplScrollLabel lbl_path;
		private cplTextBox tb_prefix;
		private Button btn_path_get;
		private Button btn_files;
		/// <summary>
		/// Multi-select list with two meanings. Without a BUILD entry it lists cut classes from
		/// CUT_LST. With one, it lists the orders under the branch named by TAGGING_MODE, shown as
		/// key and label separated by a tab.
		/// </summary>
		private ListBox lb_bt_lst;
		/// <summary>
		/// Popup for dimensioning. Its checkbox mirrors the DIM flag, and its header button toggles
		/// MODE between DIMENSION and null.
		/// </summary>
		private CplModalPopup_Check athModalPopup_Check1;
		private PictureBox pb_annosymbol;
		/// <summary>
		/// Raised only around SetSelected calls made in code on the two list boxes.
		/// lb_bt_lst_SelectedIndexChanged returns at once while it is set, so a reselect in code
		/// does not start a new store write.
		/// </summary>
		private bool m_action_is_running;
		private GroupBox gb7;
		private CheckBox chk_sa;
		private CheckBox chk_sb;
		private CheckBox chk_l;
		private Label lbl_layer;
		private PictureBox pb_color;
		private Label lbl3;
		private Label lbl_heff;
		private Label lbl_dimtxt;
		private Label lbl_dimstyle;
		private Label lbl1;
		private Button InternalButton;
		private GroupBox InternalGroupBox;
		private CheckBox InternalCheckBox;
		private PictureBox pb_annosymbol2;
		private Label lbl_dimscale2;
		private CheckBox chk_annoscale2;
		private CheckBox chk_is_outline;
		private GroupBox gb14;
		private RadioButton radio_all;
		private RadioButton radio_auto;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private RadioButton tagging_radio;
		private RadioButton position_radio;
		/// <summary>
		/// Warning icon in the BUILD layout. It is shown together with the no-articles text when no
		/// orders are active, and hidden while a part count is shown.
		/// </summary>
		private PictureBox error_pb;
		private CheckBox chk_dim_work;
		/// <summary>
		/// Page number for single drawings. It is validated by the page action and rewritten from
		/// the store by ath_bar_workshop_drawing_defaults.
		/// </summary>
		private cplTextBox tb_page;
		private Label lbl_page;
		/// <summary>
		/// Notice icon beside error_tagging_lbl. Both start hidden in the designer, and only
		/// ath_bar_workshop_defaults makes them visible.
		/// </summary>
		private PictureBox error_tagging_pb;
		private CplScrollLabel error_tagging_lbl;
		private Label lbl_tag_pos;
		private ListBox lb_tag_pos;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The store is not read here. All loading of values happens in DlgInit, after the controls
		/// exist.
		/// </summary>
		public BarWorkshopDlg()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// m_isInitialized is set only after InitializeComponent has created every control.
			m_isInitialized = true;
		}
		/// <summary>
		/// Resource and help maps must be filled before the layout switch below. The first defaults
		/// pass sets target, mode and section state that the second pass builds on.
		/// </summary>
		public override void DlgInit()
		{
			// The title and help topic are set before any data is loaded. ath_bar_workshop_action
			// later switches m_helpTopic as soon as the user changes a general option.
			setFormText("ATH_DCL_ST3D_195", "Auszug Stab");
			m_helpTopic = "ath_st3d_bar_draw";

			m_bez = "BAR_WORKSHOP";			// init Echtdaten-Defaults
			setRscMAP();					// init Oberflächentexte
			setHelpMAP();					// init Hilfetexte

			// tb_prefix takes free string input. The prefix action later cleans what was typed
			// with Main.strName when the box loses focus.
			cplEditProp ep = new cplEditProp();
			ep.type = cplTextBox.type.kString;
			ep.flag = 0;
			tb_prefix.setEditFlags(ep);

			// outlines only receives the BUILD entry. The code uses nothing but whether cfgGet
			// found it.
			Ename outlines = new Ename();
			// The presence of BUILD selects between two layouts. Without it, a single wide list of
			// cut classes is shown. With it, tagging or position radios appear, the order list
			// narrows, and the tag/position list appears beside it.
			if (!Main.cfgGet(new object[] { "*BAR_EXT*", "BUILD" }, ref outlines))
			{
				tagging_radio.Visible = position_radio.Visible = false;
				// With the radios hidden, the caption label moves up into their row, and the list
				// grows to 403 pixels so it fills nearly the whole 421-pixel group box.
				lbl.Location = new Point(13, 19);
				lbl.Text = Main.getMsg("ATH_BAR_108", "Zuschnittsklasse");
				lb_bt_lst.Location = new Point(12, 42);
				lb_bt_lst.Size = new Size(403, 134);
				lbl_tag_pos.Visible = false;
				lb_tag_pos.Visible = false;
				error_pb.Visible = false;
				lbl_class_txt.Location = new Point(11, 183);
			}
			else
			{
				// In the BUILD layout the radios take the first row, so the caption label is
				// hidden and the order list narrows to 239 pixels to make room for lb_tag_pos.
				tagging_radio.Visible = position_radio.Visible = true;
				lbl.Visible = false;
				lb_bt_lst.Location = new Point(12, 42);
				lb_bt_lst.Size = new Size(239, 134);
				lbl_tag_pos.Visible = true;
				lb_tag_pos.Visible = true;
				// The tag/position list keeps its designer X but is moved to the order list's top
				// edge and height, so both lists line up.
				lb_tag_pos.Location = new Point(lb_tag_pos.Location.X, lb_bt_lst.Location.Y);
				lb_tag_pos.Height = 134;
				error_pb.Visible = true;
				lbl_class_txt.Location = new Point(32, 183);
			}
			// Order matters: defaults0 settles TARGET and MODE, and defaults then fills the lists
			// and checkboxes from them.
			ath_bar_workshop_defaults0();
			ath_bar_workshop_defaults();
		}
		//; RESOURCE_MAP -------------------------------------------------------------
		private void setRscMAP()
		{
			// Each entry ties a control name to a message key and a German fallback text. The
			// whole map is applied to the form's controls by the upd call at the end.
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_196", "Auswerten"));
			RSC_MAP.Add(new CtrlResourceItem(tagging_radio.Name, "ATH_CS_BAR_187", "Kennung"));
			RSC_MAP.Add(new CtrlResourceItem(position_radio.Name, "ATH_CS_BAR_188", "Positionen"));
			RSC_MAP.Add(new CtrlResourceItem(lbl.Name, "ATH_BAR_108", "Zuschnittsklasse"));

			RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_BAR_125", "Auflage"));
			RSC_MAP.Add(new CtrlResourceItem(radio_baz.Name, "ATH_BAR_126", "BAZ"));
			RSC_MAP.Add(new CtrlResourceItem(radio_saw.Name, "ATH_BAR_127", "Säge"));

			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_ST3D_200", "Erzeugen"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_outline.Name, "ATH_CS_BAR_181", "2D-Kontur"));
			RSC_MAP.Add(new CtrlResourceItem(chk_project.Name, "ATH_BAR_131", "3D-Projektion"));
			RSC_MAP.Add(new CtrlResourceItem(chk_sect.Name, "ATH_DCL_ST3D_201", "Schnitt einfügen"));
			RSC_MAP.Add(new CtrlResourceItem(chk_first.Name, "ATH_DCL_ST3D_531", "Kontur erster Schnitt"));
			RSC_MAP.Add(new CtrlResourceItem(chk_unwind.Name, "ATH_DCL_ST3D_573", "Bleche abwickeln"));
			RSC_MAP.Add(new CtrlResourceItem(chk_tube_unwind.Name, "ATH_BAR_132", "Rohre abwickeln"));
			RSC_MAP.Add(new CtrlResourceItem(chk_aux.Name, "ATH_DCL_ST3D_202", "Sichtkanten"));

			RSC_MAP.Add(new CtrlResourceItem(gb14.Name, "ATH_CS_BAR_184", "Ansichten"));
			RSC_MAP.Add(new CtrlResourceItem(radio_auto.Name, "ATH_CS_BAR_182", "Automatisch"));
			RSC_MAP.Add(new CtrlResourceItem(radio_all.Name, "ATH_CS_BAR_183", "Alle"));

			RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_BAR_128", "Projektionsmethode"));
			RSC_MAP.Add(new CtrlResourceItem(radio_din.Name, "ATH_BAR_129", "Europäisch"));
			RSC_MAP.Add(new CtrlResourceItem(radio_ansi.Name, "ATH_BAR_130", "Amerikanisch"));

			RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_BAR_119", "Ausgabe"));

			RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_BAR_121", "Ziel"));
			RSC_MAP.Add(new CtrlResourceItem(radio_wcs.Name, "ATH_BAR_122", "WKS"));
			RSC_MAP.Add(new CtrlResourceItem(radio_ucs.Name, "ATH_BAR_123", "BKS"));
			RSC_MAP.Add(new CtrlResourceItem(radio_wblock.Name, "ATH_BAR_124", "Einzelzeichnungen"));

			// The three popup header buttons are registered under literal names. These match the
			// Tag values the designer gives the popups' InternalButton controls, not a field Name.
			RSC_MAP.Add(new CtrlResourceItem("btn_dimension", "ATH_DCL_ST3D_198", "Bemaßung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_dimtxt.Name, "ATH_DIM_256", "Texthöhe eff."));
			RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_ST3D_205", "Layer"));

			RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_BAR_133", "Bemaßen"));
			RSC_MAP.Add(new CtrlResourceItem(chk_l.Name, "ATH_BAR_134", "Länge"));
			RSC_MAP.Add(new CtrlResourceItem(chk_sb.Name, "ATH_BAR_135", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(chk_sa.Name, "ATH_BAR_136", "Winkel"));
			RSC_MAP.Add(new CtrlResourceItem(chk_dim_work.Name, "ATH_CS_BAR_189", "Bearbeitungen bemaßen"));

			RSC_MAP.Add(new CtrlResourceItem("btn_labeling", "ATH_DCL_ST3D_203", "Beschriftung"));
			RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_ST3D_206", "Text"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_anr.Name, "ATH_DCL_ST3D_532", "Auftrag/ Teilauftrag"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_pos.Name, "ATH_DCL_ST3D_207", "Position"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_order.Name, "ATH_DCL_ST3D_033", "Artikel"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_label.Name, "ATH_DCL_ST3D_235", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_DCL_BGLA_048", "Format"));
			RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_INIT_111", "Bemaßungsstil"));
			RSC_MAP.Add(new CtrlResourceItem(chk_annoscale2.Name, "ATH_DCL_DIM_101", "Skalierbar"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_dimtxt2.Name, "ATH_DIM_256", "Texthöhe eff."));
			RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_ST3D_205", "Layer"));
			RSC_MAP.Add(new CtrlResourceItem(btn_format.Name, @"ATH_BAR_137\...", "Format ..."));

			RSC_MAP.Add(new CtrlResourceItem("btn_drawing", "ATH_BAR_120", "Werkstattzeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_BAR_138", "Prototyp"));
			RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_BAR_139", "Layout"));
			RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "ATH_BAR_140", "Maßstab"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fit.Name, "ATH_BAR_141", "Anpassen"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fix.Name, "ATH_BAR_142", "Fest"));
			RSC_MAP.Add(new CtrlResourceItem(btn_att_attach.Name, @"ATH_BAR_143\...", "Zuordnung Attribute ..."));
			RSC_MAP.Add(new CtrlResourceItem(gb13.Name, "ATH_BAR_144", "Speichern"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_prefix.Name, "ATH_BAR_145", "Präfix"));
			RSC_MAP.Add(new CtrlResourceItem(btn_files.Name, @"ATH_BAR_146\...", "Dateien ..."));
			// upd runs once, after every entry has been added to RSC_MAP.
			upd("RSC", this.Controls);
		}

		//; HELP_MAP -------------------------------------------------------------
		private void setHelpMAP()
		{
			// Help texts are registered only for the OK, Cancel and Help buttons.
			HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}

		/// <summary>
		/// The three target radios, the two popup checkboxes and the three popup header buttons go
		/// through ath_bar_workshop_action0, which changes TARGET, MODE, DIM or TXT. The other
		/// handlers below feed the action method for their section.
		/// </summary>
		private void radio_wcs_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("wcs");
		}

		private void radio_ucs_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("ucs");
		}

		private void radio_wblock_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("wblock");
		}

		/// <summary>
		/// This fires both for user clicks and for the Checked assignments made by the defaults
		/// passes. The latter are dropped by the m_defaults_is_running check at the top of action0.
		/// </summary>
		private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("is_dim");
		}

		private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("dimension");
		}

		private void athModalPopup_Check2_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("is_labeling");
		}

		private void athModalPopup_Check2_InternalButton_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("labeling");
		}

		private void athModalPopup1_InternalButton_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action0("drawing");
		}

		private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Calling SetSelected on lb_bt_lst raises this event once per item.
			// m_action_is_running is set around those calls so a programmatic reselect does not
			// start a new write and refresh cycle.
			if (m_action_is_running) return;
			Ename bom = new Ename();
			// This repeats the BUILD test from DlgInit, so the list is read as cut classes or as
			// orders to match the layout chosen there.
			if (!Main.cfgGet(new object[] { "*BAR_EXT*", "BUILD" }, ref bom))
				ath_bar_workshop_action("bt_lst");
			else ath_bar_workshop_action("order_lst");
		}

		/// <summary>
		/// This handler does not test m_action_is_running. When a defaults pass selects items in
		/// code, the action it calls returns because m_defaults_is_running is set.
		/// </summary>
		private void lb_tag_pos_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("tag_pos_lst");
		}

		/// <summary>
		/// The radios are wired to Click rather than CheckedChanged. Setting Checked in code
		/// therefore never raises these handlers; only user clicks do.
		/// </summary>
		private void tagging_radio_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("tagging");
		}

		private void position_radio_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("position");
		}

		private void chk_is_outline_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("outline");
		}

		private void chk_project_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("project");
		}

		private void chk_sect_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("sect");
		}

		private void chk_first_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("first");
		}

		private void chk_unwind_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("unwind");
		}

		private void chk_tube_unwind_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("tube_unwind");
		}

		private void chk_aux_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("aux");
		}

		private void radio_auto_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("auto");
		}

		private void radio_all_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("all");
		}

		private void chk_single_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_action("single");
		}

		private void radio_baz_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("baz");
		}

		private void radio_saw_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("saw");
		}

		private void radio_din_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("din");
		}

		private void radio_ansi_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_action("ansi");
		}

		/// <summary>
		/// The four dimension checkboxes pass short keys. L, SB and SA double as entry names in the
		/// shared DIM_MODE branch, and DW stands for the DIM_WORK flag under *BAR_EXT*.
		/// </summary>
		private void chk_l_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_dim_action("L");
		}

		private void chk_sb_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_dim_action("SB");
		}

		private void chk_sa_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_dim_action("SA");
		}

		private void chk_dim_work_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_dim_action("DW");
		}

		/// <summary>
		/// The four text options and the symbol controls of the labeling popup all go through
		/// ath_bar_workshop_labeling_action.
		/// </summary>
		private void chk_is_anr_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("is_anr");
		}

		private void chk_is_pos_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("is_pos");
		}

		private void chk_is_order_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("is_order");
		}

		private void chk_is_label_CheckedChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("is_label");
		}

		private void cb_sym_lst_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("sym_lst");
		}

		private void btn_format_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("format");
		}

		private void pb_sym_img_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_labeling_action("sym_img");
		}

		/// <summary>
		/// The template, layout, scale, page and save controls of the drawing popup all go through
		/// ath_bar_workshop_drawing_action.
		/// </summary>
		private void cb_dwt_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("dwt");
		}

		private void cb_layouts_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("layout");
		}

		private void radio_fit_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("fit");
		}

		private void radio_fix_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("fix");
		}

		private void cb_scales_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("scales");
		}

		/// <summary>
		/// Validating fires when focus leaves the box. e.Cancel is never set, so focus always moves
		/// on, whether or not the page text was accepted.
		/// </summary>
		private void tb_page_Validating(object sender, CancelEventArgs e)
		{
			ath_bar_workshop_drawing_action("page");
		}

		private void btn_att_attach_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("att_attach");
		}

		private void btn_path_get_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("path_get");
		}

		/// <summary>
		/// As with the page box, the prefix is stored on leaving the box and focus is never held.
		/// </summary>
		private void tb_prefix_Validating(object sender, CancelEventArgs e)
		{
			ath_bar_workshop_drawing_action("prefix");
		}

		private void btn_files_Click(object sender, EventArgs e)
		{
			ath_bar_workshop_drawing_action("files");
		}
		/// Default Werte setzen und schreiben
		private void ath_bar_workshop_action0(string key)
		{
		// This returns while a defaults pass is filling the controls. Without it, setting
		// radio_wcs.Checked or a popup checkbox from the store would re-enter this method and
		// change TARGET, MODE, DIM or TXT a second time.
		if (m_defaults_is_running) return;
	
			// MODE is read once, on entry. Every later comparison in this method uses this old
			// value, even after a cfgSet in the same branch has changed MODE in the store.
			String mode = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "MODE" }, ref mode);
		// WKS ........................................................................
		if (key == "wcs")
			{
			Main.cfgSet(new object[] { "*BAR_EXT*", "TARGET" }, "WCS");
			// Picking WCS or UCS closes the drawing section if it was open. The DIMENSION check
			// uses the mode read before this call.
			if (mode == "DRAWING") Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				// Both defaults passes run after the store write, so the target radios, the
				// section checkboxes and the popups are repainted from the new TARGET and MODE.
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				if(mode == "DIMENSION") ath_bar_workshop_dim_defaults();
			}
		// BKS ........................................................................
		else if (key == "ucs")
			{
			Main.cfgSet(new object[] { "*BAR_EXT*", "TARGET" }, "UCS");
			if (mode == "DRAWING") Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				if(mode == "DIMENSION") ath_bar_workshop_dim_defaults();
			}
		// WBLOCK ........................................................................
		else if (key == "wblock")
			{
			Main.cfgSet(new object[] { "*BAR_EXT*", "TARGET" }, "DRAWING");
			// Single drawings always open the drawing section, because template, layout and save
			// location are only configured there.
			if (mode != "DRAWING") Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "DRAWING");
				// No dimension or labeling reload is needed here. defaults0 expands the drawing
				// popup from MODE and loads its defaults once its group box is visible.
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
			}
		// DIMENSION MODE ........................................................................
		else if (key == "is_dim")
		{
			// The checkbox already holds its new state when this runs. Checked writes DIM=1 and
			// makes dimensioning the open section.
			if (athModalPopup_Check1.InternalCheckBox.Checked)
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "DIM" }, 1);
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "DIMENSION");
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				// The mode compared here is the one read before MODE was set. Dimension defaults
				// are reloaded only if the dimension section was already the open one.
				if(mode == "DIMENSION") ath_bar_workshop_dim_defaults();
			}
			else
			{
				// Unchecking clears DIM but closes the section only if dimensioning was the open
				// one. Another open section stays as it is.
				Main.cfgSet(new object[] { "*BAR_EXT*", "DIM" }, 0);
				if(mode == "DIMENSION") Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
			}
		}
		else if (key == "dimension")
			{
				// The section buttons toggle. Pressing the button of the open section sets MODE to
				// null, which closes it. Pressing another one opens that section and loads its
				// defaults.
				if (mode != "DIMENSION")		
					{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "DIMENSION");
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				ath_bar_workshop_dim_defaults();
					}
				else
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				}
			}
		// LABELING MODE ........................................................................
		else if (key == "is_labeling")
			{
			// This mirrors the dimension branch, using TXT and LABELING instead of DIM and
			// DIMENSION.
			if (athModalPopup_Check2.InternalCheckBox.Checked)
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 1);
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "LABELING");
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				if(mode == "LABELING") ath_bar_workshop_labeling_defaults();
				}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 0);
				if(mode == "LABELING") Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
			}
			}
		// LABELING MODE ........................................................................
		else if (key == "labeling")
			{
				if (mode != "LABELING")		
					{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "LABELING");
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				ath_bar_workshop_labeling_defaults();
					}
				else
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				}
			}
		// DRAWING MODE ........................................................................
		else if (key == "drawing")
			{
				if (mode != "DRAWING")		
					{
				// Unlike the single-drawings radio, opening the drawing section from its header
				// button leaves TARGET unchanged.
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, "DRAWING");
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				ath_bar_workshop_drawing_defaults();
					}
				else
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
				ath_bar_workshop_defaults0();
				ath_bar_workshop_defaults();
				}
			}
		}
		/// Default Werte vorbereiten - erster Durchlauf
		private void ath_bar_workshop_defaults0()
		{
		// DEFAULT_IS_RUNNING ........................................................................
		m_defaults_is_running = true;
		
		// BAR MODE ........................................................................
		int int_1 = 0;
		// DIM and TXT count as on only when they are stored as exactly 1. A missing key or any
		// other value leaves the section checkbox unchecked.
		bool is_dimension = false;
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "DIM" }, ref int_1))
		{
			if(int_1 == 1) is_dimension = true;
		}
		// BAR MODE ........................................................................
		bool is_labeling = false;
		// int_1 still holds DIM's value at this point, but it is tested only when cfgGet reports
		// that TXT was found.
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "TXT" }, ref int_1))
		{
			if(int_1 == 1) is_labeling = true;
		}
		// BAR TARGET ........................................................................
		String target = "";
		// An empty or unrecognised TARGET reaches the last branch below, which checks
		// radio_wblock.
		Main.cfgGet(new object[] { "*BAR_EXT*", "TARGET" }, ref target);
		// BUILD ........................................................................
		Ename build = new Ename();
		bool is_build = Main.cfgGet(new object[] { "*BAR_EXT*", "BUILD" }, ref build);
		// The drawing popup's group box and header button follow the same BUILD rule as the
		// single-drawings radio.
		radio_wblock.Enabled = athModalPopup1.InternalGroupBox.Enabled = athModalPopup1.InternalButton.Enabled = is_build;
		// Without a BUILD entry, the single-drawings target is disabled. A stored DRAWING target
		// is therefore forced back to WCS and the open section cleared, so the form never shows a
		// target that cannot be chosen.
		if(!is_build && target == "DRAWING")
			{
			target = "WCS";
			Main.cfgSet(new object[] { "*BAR_EXT*", "TARGET" }, target);
			Main.cfgSet(new object[] { "*BAR_EXT*", "MODE" }, null);
			}
		// SETTING VALUES ........................................................................
		athModalPopup_Check1.InternalCheckBox.Checked = is_dimension;
		// Both section checkboxes are set from the store. Their CheckedChanged events reach
		// action0 and return there, because m_defaults_is_running is already set.
		athModalPopup_Check2.InternalCheckBox.Checked = is_labeling;


		// AUTO.CFG - WCS ........................................................................
		if (target == "WCS")
		{
			// All three target radios are set explicitly. Because they use Click handlers, these
			// assignments do not call back into action0.
			radio_wcs.Checked = true;
			radio_ucs.Checked = false;
			radio_wblock.Checked = false;
		}
		// AUTO.CFG - UCS ........................................................................
		else if(target == "UCS")
		{
			radio_wcs.Checked = false;
			radio_ucs.Checked = true;
			radio_wblock.Checked = false;
		}
		// AUTO.CFG - WBLOCK ........................................................................
		else
		{
			radio_wcs.Checked = false;
			radio_ucs.Checked = false;
			radio_wblock.Checked = true;
		}
		// MODE is read only after the BUILD fallback above, so a MODE cleared there is already
		// seen here.
		String mode = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "MODE" }, ref mode);
		// MODE decides which single popup is expanded, and any other value collapses all of them.
		// Only one section is shown at a time.
		switch(mode)
		{
			case "DIMENSION":	athFlowLayoutForPopup1.UpdateView(athModalPopup_Check1);	break;
			case "LABELING":	athFlowLayoutForPopup1.UpdateView(athModalPopup_Check2);	break;
			case "DRAWING":		athFlowLayoutForPopup1.UpdateView(athModalPopup1);			break;
			default:			athFlowLayoutForPopup1.CloseAll();							break;
		}
		// A null template list, meaning no matching dwg or dwt files, collapses and disables the
		// drawing section whatever MODE holds.
		if(ath_bar_work_form_lst("ATH", "ath_work") == null)
		{
			athModalPopup1.Collapse();
			athModalPopup1.Enabled = false;
		}
		else
			{
			athModalPopup1.Enabled = true;
			// Drawing defaults are loaded only when the section is already expanded, so a
			// collapsed section does not read the template each time.
			if(athModalPopup1.InternalGroupBox.Visible) ath_bar_workshop_drawing_defaults();
		}
		// MM ........................................................................
		m_defaults_is_running = false;
		}
		/// Default Werte setzen und schreiben (Bar Schalter)
		private void ath_bar_workshop_action(string key)
		{
		if (m_defaults_is_running) return;
		// Once the user changes a general option, the help topic switches from the drawing topic
		// set in DlgInit to the bar extension topic.
		m_helpTopic = "ath_st3d_bar_ext";
		string[] cut_lst = new string[0];
		Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_LST" }, ref cut_lst);
		int code = ath_st3d_bar_ext_code();
		DataItem settings_dim_cls = ath.dim_pos_sym_lst(code, "G");
		string symbol = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "SYM" }, ref symbol);
		DataKey key0 = new DataKey();
		key0.set(symbol);
		if(settings_dim_cls != null)
		{
			if(settings_dim_cls.get(key0) == null)
			{
				object[] key_lst = new object[0];
				settings_dim_cls.getKeyList(ref key_lst);
				if(key_lst.Length > 0) symbol = (string)key_lst[0];
			}
		}
		if(key == "bt_lst")
		{
			int[] sels = new int[lb_bt_lst.SelectedIndices.Count];
			lb_bt_lst.SelectedIndices.CopyTo(sels, 0);
			string[] bt_act = new string[0];
			// Selected indices map into cut_lst because lb_bt_lst is filled from cut_lst in the
			// same order, as long as no other code changes the list.
			foreach(int sel in sels) bt_act = CplArray.Append<string>(bt_act, cut_lst[sel]);
			m_action_is_running = true;
			// Reselecting indices that are already selected changes nothing visible. The flag
			// keeps any event this raises from re-entering the list handler.
			foreach(int sel in sels) lb_bt_lst.SetSelected(sel,true);
			ListBox.SelectedIndexCollection sel_idx_lst = lb_bt_lst.SelectedIndices;
			m_action_is_running = false;
			// CUT_ACT holds cut keys rather than display texts, so the defaults pass can reselect
			// them by their position in CUT_LST. An empty selection stores an empty array here.
			Main.cfgSet(new object[] { "*BAR_EXT*", "CUT_ACT" }, bt_act);
			// OK stays enabled only while at least one cut class or order is selected.
			btn_OK.Enabled = bt_act.Length > 0;
			ath_bar_workshop_defaults();
		}
		// TAGGING MODE ........................................................................
		else if(key == "tagging")
		{
			// Changing TAGGING_MODE switches which branch the order list and the tag/position list
			// are built from in the next defaults pass.
			Main.cfgSet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, "TAGGING");
			ath_bar_workshop_defaults();
		}
		// POSITION MODE ........................................................................
		else if(key == "position")
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, "POSITION");
			ath_bar_workshop_defaults();
		}
		// ORDER LIST ........................................................................
		else if(key == "order_lst")
		{
			string mode = "";
			// mode names the branch, TAGGING or POSITION, whose keys were used to fill lb_bt_lst.
			// This lets list indices map back to order keys.
			Main.cfgGet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, ref mode);
			object[] inner_cuts = new object[0];
			DataItem dat_item = Main.cfgGet(new object[] { "*BAR_EXT*", mode });
			if (dat_item != null) dat_item.getKeyList(ref inner_cuts);
			string[] orders = new string[0];
			int[] sels = new int[lb_bt_lst.SelectedIndices.Count];
			lb_bt_lst.SelectedIndices.CopyTo(sels, 0);
			// InsertAt(…, 0, …) prepends each entry, so the stored order is the reverse of the
			// selection. For example, selected indices 0 and 2 give [key2, key0]. An empty
			// selection stores null rather than an empty array.
			foreach (int sel in sels) orders = CplArray.InsertAt<string>(orders, 0, (string)inner_cuts[sel]);
			// A null ACT_ORDER does not persist. The defaults pass at the end of this method finds
			// it empty and selects every order again.
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, orders.Length == 0 ? null : orders);
			btn_OK.Enabled = orders.Length > 0;
		}
		// TAG_POS LIST ........................................................................
		else if(key == "tag_pos_lst")
		{
			string mode = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, ref mode);
			// Any mode other than POSITION rebuilds the tag list, matching the choice
			// ath_bar_workshop_defaults made when it filled lb_tag_pos.
			string[] tags = mode == "POSITION" ? ath_bar_ext_positions() : ath_bar_ext_tags();
			string[] act = new string[0];
			int[] sels = new int[lb_tag_pos.SelectedIndices.Count];
			lb_tag_pos.SelectedIndices.CopyTo(sels, 0);
			// Indices refer to the list returned by ath_bar_ext_positions or ath_bar_ext_tags.
			// That list is rebuilt here with the same ordinal sort used when lb_tag_pos was
			// filled, so the positions match as long as ACT_ORDER has not changed in between.
			foreach (int sel in sels) act = CplArray.InsertAt<string>(act, 0, tags[sel]);
			// The selection is stored as ACT_TAGGING or ACT_POSITION, so each mode keeps its own
			// selection across switches.
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_" + mode }, act.Length == 0 ? null : act);
			ath_bar_workshop_defaults();
		}
		// OUTLINE ........................................................................
		else if(key == "outline")
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "IS_OUTLINE" }, chk_is_outline.Checked ? 1 : 0);
			// Outline and 3D projection cannot both be off. Unchecking one forces the other on,
			// both in the store and on the form. Setting chk_project.Checked raises its own
			// handler, which returns early only if the partner box is already checked.
			if(!chk_is_outline.Checked) {
				Main.cfgSet(new object[] {"*BAR_EXT*", "IS_PROJECT"}, 1);
				chk_project.Checked = true;
			}
		}
		// PROJECT ........................................................................
		else if(key == "project")
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "IS_PROJECT" }, chk_project.Checked ? 1 : 0);
			// This is the mirror of the outline rule: switching off projection forces the 2D
			// outline on.
			if(!chk_project.Checked) {
				Main.cfgSet(new object[] {"*BAR_EXT*", "IS_OUTLINE"}, 1);
				chk_is_outline.Checked = true;
			}
		}
		// SECT ........................................................................
		else if (key == "sect")
		{
			if(chk_sect.Checked)
			{
				// SECT, IS_FIRST, IS_UNWIND, IS_TUBE and IS_AUX store 0 rather than null when off.
				// The defaults pass treats any value other than 1 as off.
				Main.cfgSet(new object[] { "*BAR_EXT*", "SECT" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "SECT" }, 0);
			}
		}
		// CUT ........................................................................
		else if (key == "first")
		{
			if(chk_first.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_FIRST" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_FIRST" }, 0);
			}
		}
		// UNWIND ........................................................................
		else if (key == "unwind")
		{
			if(chk_unwind.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_UNWIND" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_UNWIND" }, 0);
			}
		}
		// TUBE_UNWIND ........................................................................
		else if (key == "tube_unwind")
		{
			if(chk_tube_unwind.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_TUBE" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_TUBE" }, 0);
			}
		}
		// AUX ........................................................................
		else if (key == "aux")
		{
			if(chk_aux.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_AUX" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_AUX" }, 0);
			}
		}
		// IS_ALL FALSE .....................................................................
		else if (key == "auto")
		{
			// The auto and all radios write IS_ALL as opposite values of the same key, so clicking
			// either one stores the state that radio represents.
			Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ALL" }, radio_auto.Checked ? 0 : 1);
		}
		// IS_ALL TRUE .....................................................................
		else if (key == "all")
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ALL" }, radio_all.Checked ? 1 : 0);
		}
		// BAZ .....................................................................
		else if(key == "baz")
		{
			if(radio_baz.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ");
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, null);
			}
		}
		// SÄGE ........................................................................
		else if(key == "saw")
		{
			if(radio_saw.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, "SAW");
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "MACHINING" }, null);
			}
		}
		// DIN ........................................................................
		else if(key == "din")
		{
			if(radio_din.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "PROJECT" }, "DIN");
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "PROJECT" }, null);
			}
		}
		// ANSI ........................................................................
		else if(key == "ansi")
		{
			if(radio_ansi.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "PROJECT" }, "ANSI");
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "PROJECT" }, null);
			}
		}
		// MM ........................................................................
		ath_bar_workshop_defaults();
		}
		/// Default Werte vorbereiten - zweiter Durchlauf
		private void ath_bar_workshop_defaults()
		{
		// DEFAULT_IS_RUNNING ........................................................................
		m_defaults_is_running = true;
		
		// BAR_WORKSHOP - REGION BUILD LISTE ........................................................................
		var object_class_var_lst  = Main.cfgGet(new object[] { "*BAR_EXT*", "CLASSES" });
		string[] cut_lst = new string[0];
		Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_LST" }, ref cut_lst);
		string[] cut_act = new string[0];
		Main.cfgGet(new object[] { "*BAR_EXT*", "CUT_ACT" }, ref cut_act);
		int dim_up = int.MaxValue;
		Main.cfgGet(new object[] { "*BAR_EXT*", "DIM" }, ref dim_up);
		int int_0 = 0;
		int_0 = 0;
		bool is_labeling = false;
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "TXT" }, ref int_0))
		{
			if(int_0 == 1) is_labeling = true;
		}
		// A missing SECT leaves int.MaxValue, which fails the test against 1 further down, so the
		// section box shows unchecked.
		int isSect = int.MaxValue;
		Main.cfgGet(new object[] { "*BAR_EXT*", "SECT" }, ref isSect);
		int int_x = 0;
		int isSingle = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "SINGLE" }, ref isSingle);
		string[] bt_lst = new string[0];
		int count = 0;
		Ename build = new Ename();
		bool is_build = Main.cfgGet(new object[] { "*BAR_EXT*", "BUILD" }, ref build);
		if (!is_build)
		{
			// The part count is the sum of the CLASSES entries for the active cut classes. Classes
			// without an entry add nothing. For example, two classes holding 3 and 4 give "7
			// Teil(e)".
			foreach(string cut in cut_act)
			{
				int_0 = 0;
				if(object_class_var_lst != null && object_class_var_lst.get(cut, ref int_0)) count += int_0;
			}
			lbl_class_txt.Text = count + " " + Main.getMsg("ATH_CS_BAR_171", "Teil(e)");
			// Items are rebuilt on every pass, so item i of lb_bt_lst always stands for
			// CUT_LST[i]. Both the selection below and the bt_lst action rely on that.
			lb_bt_lst.Items.Clear();
			foreach(string cut in cut_lst)
			{
				string mat = "";
				string bez = "";
				// The display text falls back to the raw cut key when the material has no label or
				// the label resolves to an empty string.
				if(Main.cfgGet(new object[] { "*CPL_MAT*", "CUT", cut, "", "LABEL" }, ref mat)) bez = Main.bezGet(mat);
				if(bez == "") bez = cut;
				lb_bt_lst.Items.Add(bez);
			}
			// These SetSelected calls are not wrapped in m_action_is_running. The list handler
			// still ends early, because the action it calls returns while m_defaults_is_running is
			// set.
			lb_bt_lst.SelectedItems.Clear();
			foreach(string bt in cut_act) {
				lb_bt_lst.SetSelected(CplArray.IndexOf<string>(cut_lst, bt), true);
			}
		}
		else
		{
			// tagging and position record only whether each branch exists. That decides which of
			// the two mode radios can be clicked.
			bool tagging = Main.cfgGet(new object[] { "*BAR_EXT*", "TAGGING" }) != null;
			bool position = Main.cfgGet(new object[] { "*BAR_EXT*", "POSITION" }) != null;
			string bom_type = "";
			// When no TAGGING_MODE is stored, it defaults to TAGGING if that branch exists,
			// otherwise to POSITION. If neither exists, bom_type stays empty and both radios end
			// up unchecked and disabled.
			if(!Main.cfgGet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, ref bom_type))
			{
				if(tagging)
				{
					bom_type = "TAGGING";
					Main.cfgSet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, "TAGGING");
				}
				else if(position)
				{
					bom_type = "POSITION";
					Main.cfgSet(new object[] { "*BAR_EXT*", "TAGGING_MODE" }, "POSITION");
				}
			}
			tagging_radio.Enabled = tagging;
			position_radio.Enabled = position;
			tagging_radio.Checked = bom_type == "TAGGING";
			position_radio.Checked = bom_type == "POSITION";
			// The Position checkbox in the labeling popup is relabelled to match the active mode,
			// reading either the tag caption or the position caption.
			if(bom_type == "TAGGING") chk_is_pos.Text = Main.getMsg("ATH_C3D_105", "Kennung");
			else chk_is_pos.Text = Main.getMsg("ATH_DCL_ST3D_207", "Position");
			object[] bt_pos_lst = new object[0];
			DataItem bom_cfg = Main.cfgGet(new object[] { "*BAR_EXT*", bom_type });
			if (bom_cfg != null) bom_cfg.getKeyList(ref bt_pos_lst);
			string[] act_order = new string[0];
			Main.cfgGet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, ref act_order);
			// The loop body reassigns act_order to a shorter array. foreach reads the variable
			// only once, so the loop keeps walking the array it started with. Only orders that
			// still exist under the current TAGGING_MODE branch survive. For example, with
			// ["A","X"] where only "A" exists, the result is ["A"].
			foreach(string order in act_order)if(!CplArray.Contains<object>(bt_pos_lst, order))act_order =  CplArray.Remove<string>(act_order, order);
			// An empty or fully stale selection falls back to all orders, which makes the list
			// open with everything selected. The result is written back at the next line, so
			// ath_bar_ext_positions and ath_bar_ext_tags, which read ACT_ORDER, see the cleaned
			// list.
			if (act_order.Length == 0)
			{
				act_order = new string[bt_pos_lst.Length];
				if(bt_pos_lst.Length > 0) bt_pos_lst.CopyTo(act_order, 0);
			}
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, act_order);
			count = 0;
			int[] sels = new int[0];
			foreach(string qty in act_order)
			{
				// After the filter above, every remaining order is found in bt_pos_lst, so IndexOf
				// never yields -1 here. These indices line up with the list items because
				// lb_bt_lst is filled from bt_pos_lst in the same order just below.
				sels = CplArray.Append<int>(sels, CplArray.IndexOf<object>(bt_pos_lst, qty));
				// The REF branch is always read under POSITION, whichever TAGGING_MODE is active.
				// For example, an order whose REF branch has 4 keys adds 4 to the count.
				DataItem inner_lst = new DataItem();
				// Each order counts one part per key under its REF branch. Orders without a REF
				// branch add nothing to the count.
				inner_lst = Main.cfgGet(new object[] { "*BAR_EXT*", "POSITION", qty, "REF"});
				if(inner_lst != null)
				{
					object[] ref_to_cpos = new object[0];
					inner_lst.getKeyList(ref ref_to_cpos);
					count += ref_to_cpos.Length;
				}
			}
			// Items are rebuilt from bt_pos_lst, so item i is order key i. This matches the
			// indices collected in sels and the mapping used by the order_lst action.
			lb_bt_lst.Items.Clear();
			foreach(string qty in bt_pos_lst)
			{
				string label = "";
				// The label is also read under POSITION in both modes. A missing label leaves an
				// empty text after the tab.
				Main.cfgGet(new object[] { "*BAR_EXT*", "POSITION", qty, "LABEL" }, ref label);
				// Each item shows the order key and its label separated by a tab.
				lb_bt_lst.Items.Add(qty + "\t" + label);
			}
			if(act_order.Length > 0)
			{
				lb_bt_lst.SelectedItems.Clear();
				// SetSelected raises lb_bt_lst_SelectedIndexChanged. The flag makes it return
				// before it reads BUILD again and calls an action.
				m_action_is_running = true;
				foreach(int sel in sels) lb_bt_lst.SetSelected(sel, true);
				m_action_is_running = false;
				lb_bt_lst.Enabled = true;
				btn_OK.Enabled = true;
				error_pb.Visible = false;
				lbl_class_txt.Visible = true;
				lbl_class_txt.Location = new Point(11, 183);
				lbl_class_txt.Text = count + " " + Main.getMsg("ATH_CS_BAR_171", "Teil(e)");
			}
			else
			{
				// With no orders, the list and OK are disabled, and the warning icon and
				// no-articles text take the place of the part count.
				lb_bt_lst.Enabled = false;
				btn_OK.Enabled = false;
				lbl_class_txt.Visible = error_pb.Visible = true;
				lbl_class_txt.Text = Main.getMsg("ATH_BUILD_071", "Keine Artikel");
			}
			if(bom_type == "TAGGING")
				lbl_tag_pos.Text = Main.getMsg("ATH_C3D_105", "Kennung");
			else lbl_tag_pos.Text = Main.getMsg("ATH_DCL_ST3D_207", "Position");
			// ACT_ORDER must already be written back at this point, because the tag and position
			// lists are built from it. Writing it after this line would show tags or positions for
			// the previous selection.
			string[] tag_pos_list = bom_type == "POSITION" ? ath_bar_ext_positions() : ath_bar_ext_tags();
			// lb_tag_pos is refilled from the sorted list, and its indices are what the
			// tag_pos_lst action maps back to tags or positions.
			lb_tag_pos.Items.Clear();
			foreach(string tag_pos_item in tag_pos_list) lb_tag_pos.Items.Add(tag_pos_item);
			string[] tag_pos = new string[0];
			Main.cfgGet(new object[] { "*BAR_EXT*", "ACT_" + bom_type }, ref tag_pos);
			// This uses the same loop pattern as for orders. Stored tags or positions that no
			// longer appear for the chosen orders are dropped, and an empty result selects all of
			// them.
			foreach(string tp in tag_pos)if(!CplArray.Contains<string>(tag_pos_list, tp))tag_pos = CplArray.Remove<string>(tag_pos, tp);
			if(tag_pos.Length == 0)
			{
				tag_pos = new string[tag_pos_list.Length];
				if(tag_pos_list.Length > 0) tag_pos_list.CopyTo(tag_pos, 0);
			}
			// The cleaned selection is written back, so the stored ACT_ value always matches what
			// lb_tag_pos shows.
			Main.cfgSet(new object[] { "*BAR_EXT*", "ACT_" + bom_type }, tag_pos);
			int[] tag_poses = new int[0];
			// IndexOf cannot return -1 here. Every remaining entry either survived the filter
			// against tag_pos_list or was copied from it.
			foreach(string tp in tag_pos) tag_poses = CplArray.Append(tag_poses, CplArray.IndexOf<string>(tag_pos_list, tp));
			if(tag_pos.Length > 0)
			{
				m_action_is_running = true;
				// The lb_tag_pos handler does not check this flag. Its action returns instead,
				// because m_defaults_is_running is set.
				foreach(int tp in tag_poses) lb_tag_pos.SetSelected(tp, true);
				m_action_is_running = false;
			}
			// A project that differs from the build object shows the notice about piece counts
			// following the selected sub-order. This method never hides it again.
			Ename proj = Main.buildObjProject(build);
			if (!proj.Equals(build))
			{
				error_tagging_pb.Visible = error_tagging_lbl.Visible = true;
				error_tagging_lbl.Text = Main.getMsg("ATH_CS_BAR_190", "Stückzahl entsprechend dem gewählten Teilauftrag");
			}
		}
		// The options below are set in both layouts. Their CheckedChanged events reach
		// ath_bar_workshop_action and return there during this pass.
		chk_sect.Checked = (isSect == 1);
		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_AUX" }, ref int_0);
		chk_aux.Checked = (int_0 == 1);

		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_FIRST" }, ref int_0);
		chk_first.Checked = (int_0 == 1);

		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_UNWIND" }, ref int_0);
		chk_unwind.Checked = (int_0 == 1);

		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_OUTLINE" }, ref int_0);
		chk_is_outline.Checked = (int_0 == 1);
		// Visible edges can be changed only while the 2D outline is on.
		chk_aux.Enabled = (int_0 == 1);

		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_PROJECT" }, ref int_0);
		// The rule that keeps the outline or the projection on is applied only in the action,
		// which is skipped during this pass. Both boxes therefore show exactly what is stored.
		chk_project.Checked = (int_0 == 1);

		int_0 = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_TUBE" }, ref int_0);
		chk_tube_unwind.Checked = (int_0 == 1);
		// DIN,ANSI ........................................................................
		string typ0 = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "PROJECT" }, ref typ0);
		// Any PROJECT value other than DIN, including none, shows as ANSI. Likewise, any MACHINING
		// value other than SAW shows as BAZ, and any IS_ALL other than 1 shows as automatic.
		if(typ0 == "DIN")
		{
			radio_din.Checked = true;
			radio_ansi.Checked = false;
		}
		else
		{
			radio_din.Checked = false;
			radio_ansi.Checked = true;
		}
		// BAZ,SÄGE ........................................................................
		typ0 = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "MACHINING" }, ref typ0);
		if(typ0 == "SAW")
		{
			radio_saw.Checked = true;
			radio_baz.Checked = false;
		}
		else
		{
			radio_saw.Checked = false;
			radio_baz.Checked = true;
		}
		// IS_ALL ........................................................................
		int_x = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "IS_ALL" }, ref int_x);
		if(int_x == 1)
		{
			radio_all.Checked = true;
			radio_auto.Checked = false;
		}
		else
		{
			radio_all.Checked = false;
			radio_auto.Checked = true;
		}
		// MM ........................................................................
		m_defaults_is_running = false;
		}
		/// Default Werte setzen und schreiben (Bar Schalter-Bemaßung)
		private void ath_bar_workshop_dim_action(string key)
		{
		// Returns during a defaults pass. This matters because ath_bar_workshop_dim_defaults
		// unchecks these boxes in code whenever dimensioning is off.
		if (m_defaults_is_running) return;
		if(key == "L")
			{
				// Unchecking writes null rather than 0, which removes the entry.
				// ath_bar_workshop_dim_defaults reads a missing entry as 0, so the box shows
				// unchecked.
				Main.cfgSet(new object[] { "DIM_MODE", "", "BAR", "L" }, chk_l.Checked ? 1 : (object)null);
			}
		else if(key == "SB")
			{
				Main.cfgSet(new object[] { "DIM_MODE", "", "BAR", "SB" }, chk_sb.Checked ? 1 : (object)null);
			}
		else if(key == "SA")
			{
				Main.cfgSet(new object[] { "DIM_MODE", "", "BAR", "SA" }, chk_sa.Checked ? 1 : (object)null);
			}
		else if(key == "DW")
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "DIM_WORK" }, chk_dim_work.Checked ? 1 : (object)null);
			}
		// Clearing the last of the four dimension options turns dimensioning off. The defaults
		// pass then disables the checkboxes and blanks the style, height and layer labels.
		if(!chk_l.Checked && !chk_sb.Checked && !chk_sa.Checked && !chk_dim_work.Checked)
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "DIM" }, 0);
			// Only the dimension pass runs here. It also sets the section checkbox from the new
			// DIM value, and that event returns early in action0.
			ath_bar_workshop_dim_defaults();
		}
		}
		/// Default Werte vorbereiten - Bemaßung
		private void ath_bar_workshop_dim_defaults()
		{
		// DEFAULT_IS_RUNNING ........................................................................
		m_defaults_is_running = true;

		string dwt = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DWT" }, ref dwt);
		string layout = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, ref layout);
		string target = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "TARGET" }, ref target);
		// When DIM_MODE has no BAR branch, an empty item is used, so the L, SB and SA reads below
		// leave 0 and their boxes show unchecked.
		DataItem settings = Main.cfgGet(new object[] { "DIM_MODE", "", "BAR" });
		if (settings == null) settings = new DataItem();
		int int_0 = 0;
		bool is_dimension = false;
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "DIM" }, ref int_0))
		{
			if(int_0 == 1) is_dimension = true;
		}
		bool is_scale = false;
		// The CAD variable dimanno is cast directly to int, so it must hold an integer.
		if((int)Main.acadGetVar("dimanno") == 1) is_scale = true;
		int_0 = 0;
		bool is_dim_work = false;
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "DIM_WORK" }, ref int_0))
		{
			if(int_0 == 1) is_dim_work = true;
		}
		// SETTING VALUES  ........................................................................
		if (target == "DRAWING")
		{
			// For single drawings, the style, text height and annotative flag come from the *DWT*
			// branch of the stored template instead of the CAD variables.
			DataItem scales_lst = Main.cfgGet(new object[] { "*DWT*", dwt, "SCALES" });
			string dimstyle = "";
			Main.cfgGet(new object[] { "*DWT*", dwt, "HEADER", "DIMSTYLE" }, ref dimstyle);
			double dimtxt = 0.000;
			Main.cfgGet(new object[] { "*DWT*", dwt, "HEADER", "DIMTXT" }, ref dimtxt);
			int_0 = 0;
			// The template header can switch on annotative scaling even when the current drawing
			// has it off.
			if (Main.cfgGet(new object[] { "*DWT*", dwt, "HEADER", "DIMANNO" }, ref int_0))
			{
				if(int_0 == 1) is_scale = true;
			}
			int viewport = int.MaxValue;
			DataItem vp_item = Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, "VIEWPORT" });
			object[] vp_lst = new object[] {};
			if (vp_item != null) vp_item.getKeyList(ref vp_lst);
			string cannoscale = "";
			Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, "VIEWPORT", viewport, "ANNOSCALE" }, ref cannoscale);
			double dimscale = 0.000;
			Main.cfgGet(new object[] { "*DWT*", dwt, "LAYOUT", layout, "VIEWPORT", viewport, "DIMSCALE" }, ref dimscale);
			// dimLayer receives is_scale, which the template's DIMANNO can have switched on even
			// when the drawing has it off.
			string layer = Main.dimLayer(false, is_scale);
			// In drawing mode, the height comes straight from the template header without any
			// viewport scaling, which is why the caption changes to the layout text height.
			lbl_dimtxt.Text = Main.getMsg("ATH_CS_BAR_172", "Texthöhe Layout");
			lbl_dimstyle.Text = dimstyle;
			lbl_heff.Text = dimtxt.ToString("0.0");
			lbl_layer.Text = layer;
			pb_color.Visible = true;
			Cpl_Net.Color color = new Cpl_Net.Color();
			// layerColor fills color for the named layer, and the swatch beside the layer name
			// shows it.
			Main.layerColor(ref color, layer);
			pb_color.BackColor = color.asColor();
			pb_annosymbol.Visible = is_scale;
			}
		else
			{
			string dimstyle = (string)Main.acadGetVar("dimstyle");
			double dimtxt = (double)Main.acadGetVar("dimtxt");
			is_scale = false;
			if((int)Main.acadGetVar("dimanno") == 1) is_scale = true;
			double dimscale = 0.000;
			// With annotative scaling, the factor is the reciprocal of CANNOSCALEVALUE. For
			// example, 0.02 gives 50, so a DIMTXT of 2.5 is shown as 125.0.
			if(is_scale)
				dimscale = 1.000 / (double)Main.acadGetVar("cannoscalevalue");
			else dimscale = (double)Main.acadGetVar("dimscale");
			string layer = Main.dimLayer(false, is_scale);
			lbl_dimtxt.Text = Main.getMsg("ATH_DIM_256", "Texthoehe eff.");
			lbl_dimstyle.Text = dimstyle;
			// The label shows the text height after scaling, formatted to one decimal.
			lbl_heff.Text = (dimtxt * dimscale).ToString("0.0");
			lbl_layer.Text = layer;
			pb_color.Visible = true;
			Cpl_Net.Color color = new Cpl_Net.Color();
			Main.layerColor(ref color, layer);
			pb_color.BackColor = color.asColor();
			pb_annosymbol.Visible = is_scale;
			}
		int_0 = 0;
		settings.get("L", ref int_0);
		chk_l.Checked = (int_0 == 1);
		int_0 = 0;
		settings.get("SB", ref int_0);
		chk_sb.Checked = (int_0 == 1);
		int_0 = 0;
		settings.get("SA", ref int_0);
		chk_sa.Checked = (int_0 == 1);
		// DIM_WORK is shown from *BAR_EXT*, while the other three options come from the shared
		// DIM_MODE branch.
		chk_dim_work.Checked = is_dim_work;
		// The individual dimension options can be edited only while dimensioning is on. Turning it
		// off clears them on the form but not in the store.
		chk_dim_work.Enabled = chk_sa.Enabled = chk_sb.Enabled = chk_l.Enabled = is_dimension;
		if(!is_dimension)
		{
			// These assignments fire the checkbox handlers. They return early while
			// m_defaults_is_running is set, so the stored L, SB, SA and DIM_WORK values are kept.
			chk_dim_work.Checked = chk_sa.Checked = chk_sb.Checked = chk_l.Checked = false;
			lbl_dimstyle.Text = lbl_heff.Text = lbl_layer.Text= "";
			pb_annosymbol.Visible = pb_color.Visible = false;
		}
		// IS_ACTIVE ........................................................................
		athModalPopup_Check1.InternalCheckBox.Checked = is_dimension;
		// MM ........................................................................
		m_defaults_is_running = false;
		}
		/// Default Werte setzen und schreiben (Bar Schalter-Beschriftung)
		private void ath_bar_workshop_labeling_action(string key)
		{
		// Returns during a defaults pass. ath_bar_workshop_labeling_defaults sets the four text
		// boxes and cb_sym_lst in code.
		if (m_defaults_is_running) return;
		int setting = 0;
		m_helpTopic = "ath_st3d_bar_EXT";
		int code = ath_st3d_bar_ext_code();
		DataItem settings_dim_cls = ath.dim_pos_sym_lst(code, "G");
		string symbol = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "SYM" }, ref symbol);
		DataKey key0 = new DataKey();
		key0.set(symbol);
		// The stored SYM is checked against the symbols offered for the current code. If it is
		// missing, the first key becomes the current symbol, and both the sym_lst and sym_img
		// branches compare against that.
		if(settings_dim_cls != null)
		{
			if(settings_dim_cls.get(key0) == null)
			{
				object[] key_lst = new object[0];
				settings_dim_cls.getKeyList(ref key_lst);
				if(key_lst.Length > 0) symbol = (string)key_lst[0];
			}
		}
		if(key == "is_anr")
		{
			if(chk_is_anr.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ANR" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ANR" }, 0);
			}
			// When all four text options end up off (code 0), labeling is switched off as well.
			// The following defaults pass then clears and disables the labeling controls.
			if (ath_st3d_bar_ext_code() == 0) Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 0);
			ath_bar_workshop_labeling_defaults();
		}
		else if(key == "is_pos")
		{
			if(chk_is_pos.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_POS" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_POS" }, 0);
			}
			if (ath_st3d_bar_ext_code() == 0) Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 0);
			ath_bar_workshop_labeling_defaults();
		}
		else if(key == "is_order")
		{
			if(chk_is_order.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ORDER" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_ORDER" }, 0);
			}
			if (ath_st3d_bar_ext_code() == 0) Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 0);
			ath_bar_workshop_labeling_defaults();
		}
		else if(key == "is_label")
		{
			if(chk_is_label.Checked)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_LABEL" }, 1);
			}
			else
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "IS_LABEL" }, 0);
			}
			if (ath_st3d_bar_ext_code() == 0) Main.cfgSet(new object[] { "*BAR_EXT*", "TXT" }, 0);
			ath_bar_workshop_labeling_defaults();
		}
		else if(key == "sym_lst")
		{
			// LABEL ........................................................................
			int gen_sel = cb_sym_lst.SelectedIndex;
			object[] gen_lst = new object[0];
			if(settings_dim_cls != null) settings_dim_cls.getKeyList(ref gen_lst);
			string symbol0 = "";
			if(gen_sel != -1) symbol0 = (string)gen_lst[gen_sel];
			// Symbol keys come from the same key list that filled cb_sym_lst, so the combo index
			// maps directly onto gen_lst. Nothing is written when the selection matches the stored
			// symbol, which also absorbs the event raised when a defaults pass sets SelectedIndex.
			if(symbol0 != symbol)
			{
				// SYM is written first, so the labeling defaults call at the end of this branch
				// merges this symbol's GEN settings.
				Main.cfgSet(new object[] { "*BAR_EXT*", "SYM" }, symbol0);
				key0 = new DataKey();
				DataKey set_key = key0;
				// The key path of the symbol and GEN addresses that symbol's generic settings
				// inside the list for the current code.
				set_key.set(new object[] { symbol0, "GEN" });
				DataItem settings = settings_dim_cls.get(key0);
				gen_lst = new object[0];
				if(settings != null) settings.getKeyList(ref gen_lst);
				// Each GEN entry that reads as an int is copied into *DIM_BAR* one key at a time.
				// Entries missing from GEN keep their current *DIM_BAR* values.
				foreach(object item in gen_lst)
				{
					setting = 0;
					if(settings.get(item, ref setting))
					{
						Main.cfgSet(new object[] { "*DIM_BAR*", item }, setting);
					}
				}
				int frame = 0;
				Main.cfgGet(new object[] { "*DIM_BAR*", "FRAME" }, ref frame);
				// OR-ing 128 sets bit 7 of FRAME and leaves every other bit as it was. For
				// example, 5 becomes 133, and 133 stays 133. The same step is repeated wherever
				// *DIM_BAR* is rebuilt from a symbol, so the bit survives the overwrite.
				frame |= 128;
				Main.cfgSet(new object[] { "*DIM_BAR*", "FRAME" }, frame);
				setting = 0;
				if(settings_dim_cls != null)
				{
					// ROWS is copied to *LDR* only when the new symbol defines it.
					if(settings_dim_cls.get(new object[] { symbol0, "ROWS" }, ref setting))
					{
						Main.cfgSet(new object[] { "*LDR*", "ROWS" }, setting);
					}
				}
				ath_bar_workshop_labeling_defaults();
			}
		}
		else if(key == "format")
		{
			// Both branches are read before the format dialog runs. If the dialog is cancelled
			// they are written back, which undoes anything it changed in *LDR* or *DIM_BAR*.
			DataItem ldr_src = Main.cfgGet("*LDR*");
			DataItem dim_src = Main.cfgGet("*DIM_BAR*");
			// LDR_FORM ........................................................................
			Main.cfgSet(new object[] { "*LDR*", "TYPE" }, "BAR");
			// TYPE and RELEASE are written after ldr_src was captured, so a cancelled dialog also
			// restores their earlier values.
			Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new int[]{ 3 });
			// The form's window handle is passed as an int. Only a true result keeps the dialog's
			// changes and repaints the labeling section.
			bool go_on = LanlaVo.LspDlg.Ldr(true, this.Handle.ToInt32());
			if(go_on)
				{
				ath_bar_workshop_labeling_defaults();
				}
				else
				{
				Main.cfgSet("*LDR*", ldr_src);
				Main.cfgSet("*DIM_BAR*", dim_src);
				}
			// MM ........................................................................
		}
		else if(key == "sym_img")
		{
			// LABEL ........................................................................
			object[] gen_lst = new object[0];
			if(settings_dim_cls != null) settings_dim_cls.getKeyList(ref gen_lst);
			int seltct = 0;
			// seltct is the current symbol's position in the key list, or -1 if it is not there.
			// It is passed to the picker as the preselection.
			seltct = System.Array.IndexOf(gen_lst, symbol);
			int gen_sel = int.MaxValue;
			gen_sel = ath_dim_pos_sld_sel("",
									"*DIM_BAR*", code, "G",
									seltct, m_helpTopic);
			// Both int.MaxValue and -1 count as "nothing chosen", so no settings are copied.
			bool redo = (gen_sel == int.MaxValue || gen_sel == -1) ? false : true;
			string symbol0 = "";
			// This bounds check keeps an index returned from the slide dialog from reading past
			// gen_lst. An out-of-range or empty result leaves symbol0 empty, and do_sym then
			// blocks the update.
			if(gen_sel != -1 && (gen_lst.Length - 1) >= gen_sel) symbol0 = (string)gen_lst[gen_sel];
			bool do_sym = (symbol0.Length > 0) ? true : false;
			// Settings are copied only when the user picked a different, non-empty symbol.
			// Re-picking the current symbol leaves *DIM_BAR* untouched.
			if(redo && do_sym && symbol0 != symbol)
			{
				key0 = new DataKey();
				DataKey set_key = key0;
				set_key.set(new object[] { symbol0, "GEN" });
				DataItem settings = settings_dim_cls.get(key0);
				gen_lst = new object[0];
				if(settings != null) settings.getKeyList(ref gen_lst);
				foreach(object item in gen_lst)
				{
					setting = 0;
					if(settings.get(item, ref setting))
					{
						Main.cfgSet(new object[] { "*DIM_BAR*", item }, setting);
					}
				}
				// Here SYM is written after the GEN copy. The labeling defaults pass that follows
				// sets FRAME bit 7 again and copies ROWS.
				Main.cfgSet(new object[] { "*BAR_EXT*", "SYM" }, symbol0);
				ath_bar_workshop_labeling_defaults();
			}
		}
		}
		/// Default Werte vorbereiten - Beschriftung
		private void ath_bar_workshop_labeling_defaults()
		{
		// DEFAULT_IS_RUNNING ........................................................................
		m_defaults_is_running = true;

		// DIM CONFIG ........................................................................
		DataItem dim_bar = Main.cfgGet(new object[] { "*DIM_BAR*" });
		// Without a *DIM_BAR* branch, an empty item is used, so DIMSTYLE, ANNOSCALE and LAYER read
		// as empty or off.
		if (dim_bar == null) dim_bar = new DataItem();
		// DIM UP ........................................................................
		int int_0 = 0;
		bool is_labeling = false;
		if (Main.cfgGet(new object[] { "*BAR_EXT*", "TXT" }, ref int_0))
		{
			if(int_0 == 1) is_labeling = true;
		}
		int count = 0;
		Main.cfgGet(new object[] { "*BAR_EXT*", "SINGLE" }, ref count);
		// DIM CLASS LIST ........................................................................
		int code = ath_st3d_bar_ext_code();
		// The label code is derived from the four stored text flags. It selects which symbol list
		// dim_pos_sym_lst returns.
		DataItem settings_dim_cls = ath.dim_pos_sym_lst(code, "G");
		// DIM CLASS ........................................................................
		string symbol = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "SYM" }, ref symbol);
		object[] settings_dim_sym_lst = new object[0];
		if(settings_dim_cls != null) settings_dim_cls.getKeyList(ref settings_dim_sym_lst);
		// A stored symbol that is not offered for the current code falls back to the first
		// available one. The choice is written back below even when labeling is off.
		if(settings_dim_sym_lst.Length > 0 && System.Array.IndexOf(settings_dim_sym_lst, symbol) == -1) symbol = (string)settings_dim_sym_lst[0];
		// DIMSTYLE LISTE ........................................................................
		string dimstyle = "";
		dim_bar.get("DIMSTYLE", ref dimstyle);
		bool is_scale = false;
		int_0 = 0;
		if (dim_bar.get("ANNOSCALE", ref int_0))
		{
			if(int_0 == 1) is_scale = true;
		}
		string layer = "";
		dim_bar.get("LAYER", ref layer);
		// An empty LAYER falls back to the leader layer, chosen by the annotative setting.
		if(layer.Length == 0) layer = Main.ldrLayer(false, is_scale);
		// SET SYM ........................................................................
		Main.cfgSet(new object[] { "*BAR_EXT*", "SYM" }, symbol);
		// LAYER EXIST ........................................................................
		string[] lay_lst = ath.dim_pos_layer();
		// Setting this raises the popup checkbox handler, which returns in action0 while this pass
		// runs.
		athModalPopup_Check2.InternalCheckBox.Checked = is_labeling;
		// IS ACTIVE ........................................................................
		if (is_labeling)
		{
			// INIT PARM ........................................................................
			dim_bar.set("VL", null);
			dim_bar.set("P0", null);
			dim_bar.set("LAYER", layer);
			int frame = 0;
			dim_bar.get("FRAME", ref frame);
			frame |= 128;
			dim_bar.set("FRAME", frame);
			// Of the values ath_st3d_bar_ext_code returns (0, 1, 3, 7), only 7 has bit 4 set, so
			// IS_DIM is set on *LDR* only in the combined case.
			bool scalebar = ((code & 4) == 4);
			// The effective height is computed from dim_bar after its LAYER and FRAME were
			// updated, but before it is written back.
			double heff = cpl.ldrTxtHeff(dim_bar);
			// The annotation factor is the reciprocal of CANNOSCALEVALUE. For example, 0.5 gives
			// 2.0 on the scale label.
			double cannoscale = 1.000 / (double)Main.acadGetVar("cannoscalevalue");
			double dimscale = 0.000;
			// DIMSCALE from *DIM_BAR* wins. The CAD variable is read only when the branch has
			// none.
			if(!dim_bar.get("DIMSCALE", ref dimscale)) dimscale = (double)Main.acadGetVar("dimscale");
			int_0 = 0;
			// ROWS is copied to *LDR* only when the symbol defines it. Otherwise the previous row
			// count stays.
			if(settings_dim_cls != null && settings_dim_cls.get(new object[] { symbol, "ROWS" }, ref int_0))
				Main.cfgSet(new object[] { "*LDR*", "ROWS" }, int_0);
			Main.cfgSet(new object[] { "*LDR*", "LAYER" }, layer);
			if(scalebar) {
				Main.cfgSet(new object[] { "*LDR*", "IS_DIM" }, 1);
			}
			else {Main.cfgSet(new object[] { "*LDR*", "IS_DIM" }, null);}
			// dim_bar is written back as a whole, with the updated LAYER and FRAME and with VL and
			// P0 set to null.
			Main.cfgSet("*DIM_BAR*", dim_bar);
			// IS_POS ........................................................................
			int is_pos = 0;
			// The four IS_ flags are read from the store here and set on the boxes. The handlers
			// return during this pass, so nothing is written.
			Main.cfgGet(new object[]{"*BAR_EXT*", "IS_POS"}, ref is_pos);
			chk_is_pos.Checked = (is_pos == 1);
			// IS_ANR ........................................................................
			int is_anr = 0;
			Main.cfgGet(new object[]{"*BAR_EXT*", "IS_ANR"}, ref is_anr);
			chk_is_anr.Checked = (is_anr == 1);
			// IS_ORDER ........................................................................
			int is_order = 0;
			Main.cfgGet(new object[]{"*BAR_EXT*", "IS_ORDER"}, ref is_order);
			chk_is_order.Checked = (is_order == 1);
			// IS_LABEL ........................................................................
			int is_label = 0;
			Main.cfgGet(new object[]{"*BAR_EXT*", "IS_LABEL"}, ref is_label);
			chk_is_label.Checked = (is_label == 1);
			// SET FORM ........................................................................
			lbl_layer2.Text = layer;
			lbl_dimstyle2.Text = dimstyle;
			chk_annoscale2.Checked = is_scale;
			// Annotative labels show the annotation scale factor; others show DIMSCALE, falling
			// back to the CAD variable when *DIM_BAR* has none.
			lbl_dimscale2.Text = (is_scale) ? cannoscale.ToString("0.0") : dimscale.ToString("0.0");
			lbl_heff2.Text = heff.ToString("0.0");
			pb_color2.Visible = true;
			Cpl_Net.Color color = new Cpl_Net.Color();
			Main.layerColor(ref color, layer);
			pb_color2.BackColor = color.asColor();
			pb_annosymbol2.Visible = is_scale;
			// IMAGE ........................................................................
			Control[] active = new Control[]{chk_is_pos, chk_is_anr, chk_is_order, chk_is_label, cb_sym_lst, pb_sym_img, btn_format};
			// All labeling controls are enabled first. The preview is narrowed again below by the
			// symbol check and the four text flags.
			foreach(Control ctrl in active) ctrl.Enabled = true;
			cb_sym_lst.Items.Clear();
			object[] gen_lst = new object[0];
			if(settings_dim_cls != null) settings_dim_cls.getKeyList(ref gen_lst);
			// Only string keys get an item, each inserted at its own index. The combo index equals
			// the key index as long as every key is a string.
			for(int i = 0; i < gen_lst.Length; i++){
				if(gen_lst[i].GetType() == typeof(string))
				{
					string label = "";
					settings_dim_cls.get(new object[] {gen_lst[i], "LABEL"} , ref label);
					cb_sym_lst.Items.Insert(i, label);
				}
			}
			if(symbol.Length > 0)
			{
				DataKey key = new DataKey();
				DataKey set_key = key;
				set_key.set(new object[] {symbol, "GEN"});
				DataItem settings = settings_dim_cls.get(key);
				DataItem settings0 = Main.cfgGet("*DIM_BAR*");
				// When *DIM_BAR* does not exist yet, the GEN settings become the whole branch.
				if(settings0 != null)
				{	
					// The symbol's GEN settings are merged over the existing *DIM_BAR* values
					// instead of replacing them. If *DIM_BAR* is missing, the GEN settings are
					// used as they are.
					settings0.mergeFrom(settings, true);
					Main.cfgSet("*DIM_BAR*", settings0);
				}
				else Main.cfgSet("*DIM_BAR*", settings);
				frame = 0;
				Main.cfgGet(new object[] { "*DIM_BAR*", "FRAME" }, ref frame);
				// mergeFrom has just replaced *DIM_BAR* values with the symbol's GEN settings,
				// which may carry a FRAME without bit 7. The bit is set again afterwards for that
				// reason.
				frame |= 128;
				Main.cfgSet(new object[] { "*DIM_BAR*", "FRAME" }, frame);
				DataItem dim_parm = Main.cfgGet("*DIM_BAR*");
				DataItem ldr_parm = Main.cfgGet("*LDR*");
				// The preview is cleared, and *LDR_PARM* is filled, before the new display list is
				// added.
				pb_sym_img.gdx().clear();
				// The preview is drawn from *LDR_PARM*, so both branches must be copied there
				// before the display list is built.
				Main.cfgSet(new object[] { "*LDR_PARM*", "GEN" }, dim_parm);
				Main.cfgSet(new object[] { "*LDR_PARM*", "PARM" }, ldr_parm);
				pb_sym_img.gdx().AddDisplayList(Main.gdx_image_ldr());
				pb_sym_img.zoomExtents();
				gen_lst  = new object[0];	if(settings_dim_cls != null) settings_dim_cls.getKeyList(ref gen_lst);
				int selcect = System.Array.IndexOf(gen_lst, symbol);
				// Setting SelectedIndex raises cb_sym_lst_SelectedIndexChanged.
				// ath_bar_workshop_labeling_action returns early during this pass.
				if(selcect != -1) cb_sym_lst.SelectedIndex = selcect;
				cb_sym_lst.Enabled = (cb_sym_lst.Items.Count > 0);
				// The preview click, which opens the symbol picker, stays disabled while none of
				// the four text options is set.
				pb_sym_img.Enabled = !(is_pos == 0 && is_anr == 0 && is_order == 0 && is_label == 0);
			}
			else
			{
				cb_sym_lst.Enabled = false;
				pb_sym_img.Enabled = false;
			}
			}
		else
			{
			// The combo is emptied while labeling is off and refilled on the next pass with
			// labeling on.
			cb_sym_lst.Items.Clear();
			chk_is_pos.Checked = false;
			chk_is_anr.Checked = false;
			chk_is_order.Checked = false;
			chk_is_label.Checked = false;
			lbl_layer2.Text = "";
			lbl_dimstyle2.Text = "";
			lbl_dimscale2.Text = "";
			lbl_heff2.Text = "";
			pb_color2.Visible = false;
			pb_annosymbol2.Visible = false;
			Control[] notactive = new Control[]{chk_is_pos, chk_is_anr, chk_is_order, chk_is_label, cb_sym_lst, btn_format};
			// Turning labeling off clears the checkboxes on the form only. The stored IS_* flags
			// are untouched, because the handlers return early during this pass.
			foreach(Control ctrl in notactive) ctrl.Enabled = false;
			pb_sym_img.Enabled = false;
			}
		// MM ........................................................................
		m_defaults_is_running = false;
		}
		/// Default Werte setzen und schreiben (Bar Schalter-Zeichnung)
		private void ath_bar_workshop_drawing_action(string key)
		{
		// Returns during a defaults pass, because ath_bar_workshop_drawing_defaults sets the
		// combos and the page and prefix texts in code.
		if (m_defaults_is_running) return;
		// The template list is collected from disk again on every drawing action, so it reflects
		// files added or removed since the last pass.
		DataItem work_form_lst = ath_bar_work_form_lst("ATH", "ath_work");
		string dwt = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DWT" }, ref dwt);
		object[] dwt_lst = new object[0];
		if(work_form_lst != null) work_form_lst.getKeyList(ref dwt_lst);
		// A stored template that is no longer on disk falls back to the first one in the sorted
		// list.
		if(dwt_lst.Length > 0 && System.Array.IndexOf(dwt_lst, dwt) == -1) dwt = (string)dwt_lst[0];
		string dwt_path = "";
		if(work_form_lst != null) work_form_lst.get(dwt, ref dwt_path);
		// GET VALUES ........................................................................
		string path = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "PATH" }, ref path);
		string prefix = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "PREFIX" }, ref prefix);
		// layout_lst comes from the stored or fallback template. This is the same list
		// ath_bar_workshop_drawing_defaults put into cb_layouts.
		string[] layout_lst = cpl.dwg_bkr_layouts(dwt);
		string layout = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, ref layout);
		// The layout and the scale fall back to their first entries here as well, but these
		// fallbacks are not written back by this method.
		if(layout_lst.Length > 0 && System.Array.IndexOf(layout_lst, layout) == -1) layout = layout_lst[0];
		DataItem acad_scales = Main.acad_scales();
		string cannoscale = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "CANNOSCALE" }, ref cannoscale);
		object[] acad_scales_keys = new object[0];
		if(acad_scales != null) acad_scales.getKeyList(ref acad_scales_keys);
		if(acad_scales_keys.Length > 0 && System.Array.IndexOf(acad_scales_keys, cannoscale) == -1) cannoscale = (string)acad_scales_keys[0];
		string scale_mode = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "SCALEMODE" }, ref scale_mode);
		// DWT ........................................................................
		if(key == "dwt")
		{
			// Combo indices map onto dwt_lst because cb_dwt was filled from the same sorted key
			// list.
			int dwt_sel = cb_dwt.SelectedIndex;
			string dwt1 = "";
			dwt_lst = new object[0];
			if(work_form_lst != null) work_form_lst.getKeyList(ref dwt_lst);
			if(dwt_lst.Length > 0 && dwt_sel != -1) dwt1 = (string)dwt_lst[dwt_sel];
			// dwt holds the stored or fallback template, so selecting the template already shown
			// writes nothing.
			if(dwt != dwt1)
			{
				string mode1 = "";
				Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "MODE" }, ref mode1);
				// Attribute bindings are processed for the current mode before the template or
				// layout changes, so they are handled while the old values are still stored.
				BarWorkshopAttDlg.ath_bar_workshop_att_binds(mode1, true);
				Main.cfgSet(new object[] { "*BAR_EXT*", "DWT" }, dwt1);
				ath_bar_workshop_drawing_defaults();
			}
		}
		// LAYOUT ........................................................................
		else if(key == "layout")
		{
			int layout_sel = cb_layouts.SelectedIndex;
			string layout1 = "";
			// The layout index is taken from the list built for the stored template. That is the
			// list cb_layouts was filled from in the last defaults pass.
			if(layout_lst.Length > 0) layout1 = layout_lst[layout_sel];
			if(layout != layout1)
			{
				string mode1 = "";
				Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "MODE" }, ref mode1);
				BarWorkshopAttDlg.ath_bar_workshop_att_binds(mode1, true);
				Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, layout1);
				ath_bar_workshop_drawing_defaults();
			}
		}
		// FIT ........................................................................
		else if(key == "fit")
		{
			// FIT and FIX only store SCALEMODE. The drawing pass then checks the matching radio
			// and enables cb_scales only for FIX.
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "SCALEMODE" }, "FIT");
			ath_bar_workshop_drawing_defaults();
		}
		// FIX ........................................................................
		else if(key == "fix")
		{
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "SCALEMODE" }, "FIX");
			ath_bar_workshop_drawing_defaults();
		}
		// SCALES ........................................................................
		else if(key == "scales")
		{
			// XY-Massstab ........................................................................
			acad_scales_keys = new object[0];
			if(acad_scales != null) acad_scales.getKeyList(ref acad_scales_keys);
			string cans = "";
			int scale_sel = -1;
			scale_sel = cb_scales.SelectedIndex;
			// The scale index is bounds-checked. A store write happens only when the chosen scale
			// differs.
			if(scale_sel != -1 && scale_sel < acad_scales_keys.Length) cans = (string)acad_scales_keys[scale_sel];
			// Only the store changes for a scale pick. No defaults pass follows.
			if (cannoscale != cans)
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "CANNOSCALE" }, cans);
			}
		}
		// TB_PAGE ........................................................................
		else if(key == "page")
		{
			string txt = tb_page.Text.Trim();
			// The page text is stored only when strIncrement accepts it. The defaults pass that
			// follows always rewrites tb_page from the store, so rejected input is replaced by the
			// last stored page.
			if (Main.strIncrement(ref txt, 0))
			{
				Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "PAGE" }, txt);
			}
			ath_bar_workshop_drawing_defaults();
		}
		// ATTACH ........................................................................
		else if(key == "att_attach")
		{
			// The attribute dialog is created for the *BAR_EXT* branch.
			BarWorkshopAttDlg att = new BarWorkshopAttDlg("*BAR_EXT*");
			// The attribute dialog writes its own results to the store. The result is not
			// evaluated here.
			DialogResult res = att.ShowDialog();
		}
		// PATH_GET ........................................................................
		else if(key == "path_get")
		{
			// The stored path is replaced only when the folder dialog confirms and returns a
			// non-empty path.
			if (Main.dlFolder(ref path, Main.getMsg("ATH_BAR_120", "Werkstattzeichnungen")))
			{
			if(path.Length > 0)
				{
				Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "PATH" }, path);
				ath_bar_workshop_drawing_defaults();
				}
			}
		}
		// PREFIX ........................................................................
		else if(key == "prefix")
		{
			// A trailing space typed by the user survives name cleaning and is appended again. For
			// example, "AB " is stored as the cleaned name plus " ", and "AB" gets no space. Empty
			// input stays empty, because the delimiter is appended only to a non-empty prefix.
			string del = "";
			if(tb_prefix.Text.Trim() == "") del = " ";
			else
			{
				// The last character is read from the untrimmed text. The Trim test above
				// guarantees the text is not empty here.
				if(tb_prefix.Text.Substring(tb_prefix.Text.Length - 1, 1) == " ") del = " ";
				else del = "";
			}
			prefix = tb_prefix.Text;
			prefix = Main.strName(prefix);
			if(prefix != "") prefix += del;
			// The cleaned prefix is shown back in the box, so the user sees what was stored.
			tb_prefix.Text = prefix;
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "PREFIX" }, prefix);
		}
		// DATEIEN ........................................................................
		else if(key == "files")
		{
			// path and prefix are the stored values read at the top of this method, not the
			// current box contents.
			ath_bar_workshop_files(path, prefix);
		}
		}
		/// Default Werte vorbereiten - Zeichnung
		private void ath_bar_workshop_drawing_defaults()
		{
		// DWT ........................................................................
		m_defaults_is_running = true;
		// The template list and the fallback are the same as in the drawing action, so both
		// methods agree on the current template.
		DataItem work_form_lst = ath_bar_work_form_lst("ATH", "ath_work");
		string dwt = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DWT" }, ref dwt);
		object[] dwt_lst = new object[0];
		if(work_form_lst != null) work_form_lst.getKeyList(ref dwt_lst);
		if(dwt_lst.Length > 0 && System.Array.IndexOf(dwt_lst, dwt) == -1) dwt = (string)dwt_lst[0];
		string dwt_path = "";
		if(work_form_lst != null) work_form_lst.get(dwt, ref dwt_path);
		string path = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "PATH" }, ref path);
		string prefix = "";
		Main.cfgGet(new object[] {"*BAR_EXT*", "DRAWING", "PREFIX"}, ref prefix);

		// PAGE ........................................................................
		string page = "";
		Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "PAGE" }, ref page);
		// tb_page is refreshed even when no template exists, so rejected page input is replaced in
		// either case.
		tb_page.Text = page;
		// ..................................................dwt
		if(dwt.Length > 0){
			athModalPopup1.Enabled = true;
			// The template is read before its layouts are listed, because dwg_bkr_layouts works on
			// what this call loaded.
			cpl.dwg_bkr_read(dwt, dwt_path);
			// The fallback template is written back, so a template that has disappeared from disk
			// is replaced in the store.
			Main.cfgSet(new object[] { "*BAR_EXT*", "DWT" }, dwt);
			dwt_lst = new object[0];
			if(work_form_lst != null) work_form_lst.getKeyList(ref dwt_lst);
			cb_dwt.Items.Clear();
			foreach(object item in dwt_lst) {
				string str = (string)item;
				string str1 = str;
				// The ath_work prefix is removed from names for display only. Combo indices still
				// refer to the full keys in dwt_lst, which are what gets stored.
				if (str.ToLower().Contains("ath_work"))
				{
					// For example, ath_work_A shows as A. A name with other casing, such as
					// Ath_Work_A, passes the lowercase test but matches none of the four
					// replacements, so it is shown unchanged.
					str1 = str1.Replace("ath_work_","");
					str1 = str1.Replace("ATH_WORK_","");
					str1 = str1.Replace("ath_work","");
					str1 = str1.Replace("ATH_WORK","");
				}
				cb_dwt.Items.Add(str1);
			}
			// ..................................................layout
			string[] layout_lst = cpl.dwg_bkr_layouts(dwt);
			string layout = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, ref layout);
			if(layout_lst.Length > 0 && System.Array.IndexOf(layout_lst, layout) == -1) layout = layout_lst[0];
			// ..................................................cannoscale
			DataItem acad_scales = Main.acad_scales();
			string cannoscale = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "CANNOSCALE" }, ref cannoscale);
			// dwt_lst is reused here to hold the scale keys, not template names.
			dwt_lst = new object[0];
			if(acad_scales != null) acad_scales.getKeyList(ref dwt_lst);
			if(dwt_lst.Length > 0 && System.Array.IndexOf(dwt_lst, cannoscale) == -1) cannoscale = (string)dwt_lst[0];
			// ..................................................scale_mode
			string scale_mode = "";
			Main.cfgGet(new object[] { "*BAR_EXT*", "DRAWING", "SCALEMODE" }, ref scale_mode);
			// Layout, scale and scale mode are written back after fallback, so the store always
			// holds values valid for the current template.
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "LAYOUT" }, layout);
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "CANNOSCALE" }, cannoscale);
			// SCALEMODE is written back exactly as read, with no fallback. An empty value
			// therefore shows as fit below.
			Main.cfgSet(new object[] { "*BAR_EXT*", "DRAWING", "SCALEMODE" }, scale_mode);
			dwt_lst = new object[0];
			if(work_form_lst != null) work_form_lst.getKeyList(ref dwt_lst);
			// Setting SelectedIndex raises the combo events. They return early because
			// m_defaults_is_running is set at the top of this method.
			if(dwt_lst.Length > 0 && System.Array.IndexOf(dwt_lst, dwt) != -1) cb_dwt.SelectedIndex = System.Array.IndexOf(dwt_lst, dwt);
			lbl_dwt_path.Text = dwt_path;
			lbl_path.Text = path;
			tb_prefix.Text = prefix;
			cb_layouts.Items.Clear();
			foreach(string item in layout_lst) cb_layouts.Items.Add(item);
			// Selecting the layout raises cb_layouts_SelectedIndexChanged, which returns in
			// ath_bar_workshop_drawing_action during this pass.
			if(layout_lst.Length > 0 && System.Array.IndexOf(layout_lst, layout) != -1) cb_layouts.SelectedIndex = System.Array.IndexOf(layout_lst, layout);
			cb_scales.Items.Clear();
			dwt_lst = new object[0];
			if(acad_scales != null) acad_scales.getKeyList(ref dwt_lst);
			foreach(object item in dwt_lst) cb_scales.Items.Add((string)item);
			// An empty CANNOSCALE leaves cb_scales without a selection.
			if(cannoscale.Length > 0){
				if(dwt_lst.Length > 0 && System.Array.IndexOf(dwt_lst, cannoscale) != -1) cb_scales.SelectedIndex = System.Array.IndexOf(dwt_lst, cannoscale);
			}
			// Only a fixed scale lets the user choose from cb_scales. Any other SCALEMODE,
			// including none, shows as fit.
			if(scale_mode == "FIX")
			{
				radio_fix.Checked = true;
				radio_fit.Checked = false;
				cb_scales.Enabled = true;
			}
			else
			{
				radio_fix.Checked = false;
				radio_fit.Checked = true;
				cb_scales.Enabled = false;
			}
		}
		else{
			// An empty template name, meaning no templates were found, collapses and disables the
			// section.
			athModalPopup1.Collapse();
			athModalPopup1.Enabled = false;
		}
		// MM ........................................................................
		m_defaults_is_running = false;
		}
		/// Anzeige Dateiliste
		public static int ath_bar_workshop_files(string path, string prefix)
		{
		// The path and prefix are joined without a separator, so the stored path must end in one
		// for the pattern to name files inside that folder. For example, "C:\\d\\" + "P_" gives
		// "C:\\d\\P_*.dwg".
		string pattern = path + prefix + "*.dwg";
		string[] files = new string[0];
		// files receives the paths that match the pattern in the chosen folder.
		Main.fileDir(ref files, pattern, 0);
		BarWorkshopFilesDlg dlg = new BarWorkshopFilesDlg();
		// The files dialog gets both the pattern and the matches it was built from.
		dlg.m_pattern = pattern;
		dlg.m_files = files;
		DialogResult res = dlg.ShowDialog();
		// The return value is always 0, and the dialog result is not used.
		return 0;
		}
		/// Dimension-Pos-Generischer Symbolbezug-Liste
		public static int ath_dim_pos_sld_sel(string titel,
									string source, int bit, string use,
									int pos, string _hlp)
		{
		// The picker's choice is read back from the N entry of the *DL_SLD* branch rather than
		// from the dialog itself.
		DlSlide9Dlg dlg = new DlSlide9Dlg(titel, source, bit, use, pos, _hlp);
		DialogResult res = DialogResult.None;
		// An exception from ShowDialog is caught and ignored, which leaves res at None.
		try{
			res = dlg.ShowDialog();
		}
		catch(Exception){}
		int item_sel = 0;
		// The stored N is returned unless the dialog was cancelled or N is missing; otherwise the
		// caller's pos comes back. For example, cancelling with pos 2 returns 2, so the sym_img
		// branch sees the current symbol again and writes nothing.
		if((res != DialogResult.Cancel || res == DialogResult.None) && Main.cfgGet(new object[]{"*DL_SLD*", "N"}, ref item_sel))
		{
			return item_sel;
		}
		else return pos;
		}
		/// Bar_Ext Code
		public int ath_st3d_bar_ext_code()
		{
		// code starts at -1, but every branch below assigns it before the return.
		int code = -1;
		int is_balloon = 0;
		Main.cfgGet(new object[]{"*BAR_EXT*", "IS_ANR"}, ref is_balloon);
		// Missing keys leave the flags at 0, so a store without any text options yields code 0.
		int is_ldr = 0;
		Main.cfgGet(new object[]{"*BAR_EXT*", "IS_POS"}, ref is_ldr);
		int symdat = 0;
		Main.cfgGet(new object[]{"*BAR_EXT*", "IS_ORDER"}, ref symdat);
		int symbol = 0;
		Main.cfgGet(new object[]{"*BAR_EXT*", "IS_LABEL"}, ref symbol);
		// The code is 7 when at least one of IS_ANR or IS_POS is set and at least one of IS_ORDER
		// or IS_LABEL is set. Otherwise it is 3 when IS_POS is set, 0 when all four are unset, and
		// 1 for everything else. For example, IS_ANR=1 with IS_LABEL=1 gives 7, IS_POS=1 alone
		// gives 3, and IS_ORDER=1 alone gives 1. The result is passed to ath.dim_pos_sym_lst, and
		// bit 4 is tested in ath_bar_workshop_labeling_defaults.
		if(1 == System.Math.Max(is_balloon, is_ldr) && 1 == System.Math.Max(symdat, symbol)) code = 7;
		else if(is_ldr == 1) code = 3;
		else if(is_balloon == 0 && is_ldr == 0 && symdat == 0 && symbol == 0) code = 0;
		else code = 1;
		return code;
		}
		/// Bar_Ext Bindung-Init
		public static DataItem ath_bar_workshop_att_bind_init(string cfg)
		{
		// Default bind lists are created only for a FRAME or CAPTION branch that has no keys.
		// Existing lists are never changed.
		DataItem stuff = new DataItem();
		DataItem settings = Main.cfgGet(new object[]{cfg, "BIND", "FRAME"});
		object[] keys = new object[0];
		if(settings != null) settings.getKeyList(ref keys);
		if(keys.Length == 0)
			{
			// Each default list starts with *** mapped to an empty value and the four fixed names.
			// FILE, DATE_TIME and PATH_FULL are added only when their config keys are found.
			stuff.set("***", "");
			stuff.set("PATH", "PATH");
			stuff.set("TIME", "TIME");
			stuff.set("DATE", "DATE");
			stuff.set("SCALE", "SCALE");
			int int_0 = 0;
			// Only whether cfgGet finds the key decides here. The value read into int_0 is not
			// used.
			if (Main.cfgGet("chg_datnam", ref int_0))
			{
				stuff.set("FILE", "FILE");
			}
			int_0 = 0;
			if (Main.cfgGet("end_dat", ref int_0))
			{
				stuff.set("DATE_TIME", "DATE_TIME");
			}
			int_0 = 0;
			if (Main.cfgGet("pl_path", ref int_0))
			{
				stuff.set("PATH_FULL", "PATH_FULL");
			}
			Main.cfgSet(new object[]{cfg, "BIND", "FRAME"}, stuff);
			}
		// CAPTION is checked with a fresh item, so its defaults never include entries from the
		// FRAME list built above.
		settings = Main.cfgGet(new object[]{cfg, "BIND", "CAPTION"});
		keys = new object[0];
		if(settings != null) settings.getKeyList(ref keys);
		if(keys.Length == 0)
			{
			stuff = new DataItem();
			stuff.set("***", "");
			stuff.set("PATH", "PATH");
			stuff.set("TIME", "TIME");
			stuff.set("DATE", "DATE");
			stuff.set("SCALE", "SCALE");
			bool is_0 = false;
			if (Main.cfgGet("chg_datnam", ref is_0))
			{
				stuff.set("FILE", "FILE");
			}
			is_0 = false;
			if (Main.cfgGet("end_dat", ref is_0))
			{
				stuff.set("DATE_TIME", "DATE_TIME");
			}
			is_0 = false;
			if (Main.cfgGet("pl_path", ref is_0))
			{
				stuff.set("PATH_FULL", "PATH_FULL");
			}
			Main.cfgSet(new object[]{cfg, "BIND", "CAPTION"}, stuff);
		}
		// The returned item is the last default list built here, or an empty item when both
		// branches already had keys.
		return stuff;
		}
		/// Bar_Ext Schablonenliste
		public static DataItem ath_bar_work_form_lst(string _app, string typ)
		{
		// DWG z.B. ath_bar_work ........................................................................
		string[] forms = new string[0];
		string[] forms_item = new string[0];
		// Templates are collected from four sources in this order: data group dwg, data group dwt,
		// local dwg and local dwt. Files are keyed by name without extension.
		string pattern = Main.regRead(_app, "DataGroup") + typ + "*.dwg";
		// A source adds its files only when fileDir reports success. Missing folders simply
		// contribute nothing.
		if(Main.fileDir(ref forms_item, pattern, 1)) forms = CplArray.Append<string>(forms, forms_item);
		// IN DWT z.B. ath_bar_work ........................................................................
		forms_item = new string[0];
		pattern = Main.regRead(_app, "DataGroup") + typ + "*.dwt";
		if(Main.fileDir(ref forms_item, pattern, 1)) forms = CplArray.Append<string>(forms, forms_item);
		// IM LOCAL z.B. ath_bar_work ........................................................................
		forms_item = new string[0];
		pattern = Main.regRead(_app, "DataLocal") + typ + "*.dwg";
		if(Main.fileDir(ref forms_item, pattern, 1)) forms = CplArray.Append<string>(forms, forms_item);
		// IN DWT z.B. ath_bar_work ........................................................................
		forms_item = new string[0];
		pattern = Main.regRead(_app, "DataLocal") + typ + "*.dwt";
		if(Main.fileDir(ref forms_item, pattern, 1)) forms = CplArray.Append<string>(forms, forms_item);
		// PATH SICHERN ........................................................................
		DataItem si = new DataItem();
		for(int i = 0; i < forms.Length; i++)
			{
			// The key is the file name with its extension text removed. For example,
			// ath_work_A.dwt gives ath_work_A.
			string key = System.IO.Path.GetFileName(forms[i]);
			string kext = System.IO.Path.GetExtension(forms[i]);
			key = key.Replace(kext, "");
			// The value is the full path, which ath_bar_workshop_drawing_defaults later passes to
			// cpl.dwg_bkr_read and shows in lbl_dwt_path.
			string val = System.IO.Path.GetFullPath(forms[i]);
			si.set(key, val);
			}
		// SORT ........................................................................
		object[] dwg_lst = new object[] {};
		if (si != null) si.getKeyList(ref dwg_lst);
		// Keys are sorted so the combo order is stable, and the first entry is the fallback
		// template.
		if(dwg_lst.Length > 0) System.Array.Sort(dwg_lst);
		// Return ........................................................................
		DataItem frms = new DataItem();
		for(int i = 0; i < dwg_lst.Length; i++)
			{
			pattern = "";
			if (si.get(dwg_lst[i], ref pattern)) {
				frms.set(dwg_lst[i], pattern);
			}
			}
		// This returns null rather than an empty item when nothing was found. Callers use null to
		// mean that there are no templates.
		return (frms.isDir() ? frms : null);
		}
		/// Bar_Ext Positionsliste
		private string[] ath_bar_ext_positions()
		{
		object[] act_orders = new object[0];
		string[] act_order = new string[0];
		Main.cfgGet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, ref act_order);
		// ACT_ORDER is copied into an object array only when it has entries. With none, the result
		// is an empty list.
		if(act_order != null && act_order.Length > 0)
		{
			act_orders = new object[act_order.Length];
			act_order.CopyTo(act_orders, 0);
		}
		string[] act_poses = new string[0];
		foreach(string act_ord in act_orders)
		{
			object[] cpos = new object[0];
			// cfgDir lists the keys of each active order's REF branch, and each key then addresses
			// one CPOS caption.
			Main.cfgDir(new object[] { "*BAR_EXT*", "POSITION", act_ord, "REF"}, ref cpos);
			// The REF keys are read as integers, and each CPOS caption is added only once.
			foreach(int cpo in cpos)
			{
				string caption = "";
				if(Main.cfgGet(new object[] { "*BAR_EXT*", "POSITION", act_ord, "REF",cpo, "CPOS" }, ref caption))
				{
					act_poses = cpl.lst_cons_uniq(caption, act_poses);
				}
			}
		}
		// The ordinal sort makes the order independent of the current culture. Both the list
		// filling and the selection handler rely on the same order, because they map list indices
		// back to these strings.
		System.Array.Sort(act_poses, System.StringComparer.Ordinal);
		return act_poses;
		}

		/// Bar_Ext Taggingliste
		private string[] ath_bar_ext_tags()
		{
		object[] act_orders = new object[0];
		string[] act_order = new string[0];
		Main.cfgGet(new object[] { "*BAR_EXT*", "ACT_ORDER" }, ref act_order);
		if (act_order != null && act_order.Length > 0)
		{
			act_orders = new object[act_order.Length];
			act_order.CopyTo(act_orders, 0);
		}
		string[] act_tags = new string[0];
		foreach(string act_ord in act_orders)
		{
			object[] tags = new object[0];
			// Each tag is a key under the TAGGING branch of an active order.
			Main.cfgDir(new object[] { "*BAR_EXT*", "TAGGING", act_ord }, ref tags);
			// Tags for all selected orders are merged without duplicates.
			foreach(string tag in tags) act_tags = cpl.lst_cons_uniq(tag, act_tags);
		}
		// This uses the same ordinal sort as the position list, so lb_tag_pos indices map back
		// correctly in the tagging mode too.
		System.Array.Sort(act_tags, System.StringComparer.Ordinal);
		return act_tags;
		}
		/// Dispose
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only when disposing is true. The base form then
			// releases everything else.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarWorkshopDlg));
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.lbl_tag_pos = new System.Windows.Forms.Label();
			this.lb_tag_pos = new System.Windows.Forms.ListBox();
			this.tagging_radio = new System.Windows.Forms.RadioButton();
			this.position_radio = new System.Windows.Forms.RadioButton();
			this.error_pb = new System.Windows.Forms.PictureBox();
			this.lb_bt_lst = new System.Windows.Forms.ListBox();
			this.lbl_class_txt = new System.Windows.Forms.Label();
			this.lbl = new System.Windows.Forms.Label();
			this.gb2 = new System.Windows.Forms.GroupBox();
			this.chk_is_outline = new System.Windows.Forms.CheckBox();
			this.chk_aux = new System.Windows.Forms.CheckBox();
			this.chk_tube_unwind = new System.Windows.Forms.CheckBox();
			this.chk_unwind = new System.Windows.Forms.CheckBox();
			this.chk_first = new System.Windows.Forms.CheckBox();
			this.chk_sect = new System.Windows.Forms.CheckBox();
			this.chk_project = new System.Windows.Forms.CheckBox();
			this.gb4 = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.radio_ansi = new System.Windows.Forms.RadioButton();
			this.radio_din = new System.Windows.Forms.RadioButton();
			this.gb3 = new System.Windows.Forms.GroupBox();
			this.radio_saw = new System.Windows.Forms.RadioButton();
			this.radio_baz = new System.Windows.Forms.RadioButton();
			this.gb5 = new System.Windows.Forms.GroupBox();
			this.error_tagging_pb = new System.Windows.Forms.PictureBox();
			this.error_tagging_lbl = new SolriNia.Controls.CplScrollLabel();
			this.athFlowLayoutForPopup1 = new SolriNia.Controls.CplFlowLayoutForPopup();
			this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
			this.chk_dim_work = new System.Windows.Forms.CheckBox();
			this.pb_annosymbol = new System.Windows.Forms.PictureBox();
			this.gb7 = new System.Windows.Forms.GroupBox();
			this.chk_sa = new System.Windows.Forms.CheckBox();
			this.chk_sb = new System.Windows.Forms.CheckBox();
			this.chk_l = new System.Windows.Forms.CheckBox();
			this.lbl_layer = new System.Windows.Forms.Label();
			this.pb_color = new System.Windows.Forms.PictureBox();
			this.lbl3 = new System.Windows.Forms.Label();
			this.lbl_heff = new System.Windows.Forms.Label();
			this.lbl_dimtxt = new System.Windows.Forms.Label();
			this.lbl_dimstyle = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.athModalPopup_Check2 = new SolriNia.Controls.CplModalPopup_Check();
			this.gb9 = new System.Windows.Forms.GroupBox();
			this.lbl_dimscale2 = new System.Windows.Forms.Label();
			this.chk_annoscale2 = new System.Windows.Forms.CheckBox();
			this.pb_annosymbol2 = new System.Windows.Forms.PictureBox();
			this.btn_format = new System.Windows.Forms.Button();
			this.lbl_layer2 = new System.Windows.Forms.Label();
			this.pb_color2 = new System.Windows.Forms.PictureBox();
			this.lbl6 = new System.Windows.Forms.Label();
			this.lbl_heff2 = new System.Windows.Forms.Label();
			this.lbl_dimtxt2 = new System.Windows.Forms.Label();
			this.lbl_dimstyle2 = new System.Windows.Forms.Label();
			this.lbl4 = new System.Windows.Forms.Label();
			this.pb_sym_img = new SolriNia.Controls.CplDisplayImage();
			this.cb_sym_lst = new System.Windows.Forms.ComboBox();
			this.gb8 = new System.Windows.Forms.GroupBox();
			this.chk_is_label = new System.Windows.Forms.CheckBox();
			this.chk_is_order = new System.Windows.Forms.CheckBox();
			this.chk_is_pos = new System.Windows.Forms.CheckBox();
			this.chk_is_anr = new System.Windows.Forms.CheckBox();
			this.athModalPopup1 = new SolriNia.Controls.CplModalPopup();
			this.tb_page = new SolriNia.Controls.cplTextBox();
			this.lbl_page = new System.Windows.Forms.Label();
			this.gb13 = new System.Windows.Forms.GroupBox();
			this.btn_files = new System.Windows.Forms.Button();
			this.tb_prefix = new SolriNia.Controls.cplTextBox();
			this.btn_path_get = new System.Windows.Forms.Button();
			this.lbl_prefix = new System.Windows.Forms.Label();
			this.lbl_path = new SolriNia.Controls.CplScrollLabel();
			this.btn_att_attach = new System.Windows.Forms.Button();
			this.gb12 = new System.Windows.Forms.GroupBox();
			this.cb_scales = new System.Windows.Forms.ComboBox();
			this.radio_fix = new System.Windows.Forms.RadioButton();
			this.radio_fit = new System.Windows.Forms.RadioButton();
			this.gb11 = new System.Windows.Forms.GroupBox();
			this.cb_layouts = new System.Windows.Forms.ComboBox();
			this.gb10 = new System.Windows.Forms.GroupBox();
			this.lbl_dwt_path = new SolriNia.Controls.CplScrollLabel();
			this.cb_dwt = new System.Windows.Forms.ComboBox();
			this.gb6 = new System.Windows.Forms.GroupBox();
			this.radio_wblock = new System.Windows.Forms.RadioButton();
			this.radio_ucs = new System.Windows.Forms.RadioButton();
			this.radio_wcs = new System.Windows.Forms.RadioButton();
			this.InternalGroupBox = new System.Windows.Forms.GroupBox();
			this.InternalCheckBox = new System.Windows.Forms.CheckBox();
			this.gb14 = new System.Windows.Forms.GroupBox();
			this.radio_all = new System.Windows.Forms.RadioButton();
			this.radio_auto = new System.Windows.Forms.RadioButton();
			this.InternalButton = new System.Windows.Forms.Button();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
			this.gb2.SuspendLayout();
			this.gb4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.gb3.SuspendLayout();
			this.gb5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).BeginInit();
			this.athFlowLayoutForPopup1.SuspendLayout();
			this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
			this.athModalPopup_Check1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).BeginInit();
			this.gb7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_color)).BeginInit();
			this.athModalPopup_Check2.InternalGroupBox.SuspendLayout();
			this.athModalPopup_Check2.SuspendLayout();
			this.gb9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_color2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).BeginInit();
			this.gb8.SuspendLayout();
			this.athModalPopup1.InternalGroupBox.SuspendLayout();
			this.athModalPopup1.SuspendLayout();
			this.gb13.SuspendLayout();
			this.gb12.SuspendLayout();
			this.gb11.SuspendLayout();
			this.gb10.SuspendLayout();
			this.gb6.SuspendLayout();
			this.gb14.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(554, 617);
			this.panel4.TabIndex = 0;
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.lbl_tag_pos);
			this.gb1.Controls.Add(this.lb_tag_pos);
			this.gb1.Controls.Add(this.tagging_radio);
			this.gb1.Controls.Add(this.position_radio);
			this.gb1.Controls.Add(this.error_pb);
			this.gb1.Controls.Add(this.lb_bt_lst);
			this.gb1.Controls.Add(this.lbl_class_txt);
			this.gb1.Controls.Add(this.lbl);
			this.gb1.Location = new System.Drawing.Point(12, 12);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(421, 204);
			this.gb1.TabIndex = 1;
			this.gb1.TabStop = false;
			this.gb1.Text = "Auswerten";
			// 
			// lbl_tag_pos
			// 
			this.lbl_tag_pos.AutoSize = true;
			this.lbl_tag_pos.Location = new System.Drawing.Point(254, 21);
			this.lbl_tag_pos.Name = "lbl_tag_pos";
			this.lbl_tag_pos.Size = new System.Drawing.Size(49, 13);
			this.lbl_tag_pos.TabIndex = 46;
			this.lbl_tag_pos.Text = "Tag/Pos";
			// 
			// lb_tag_pos
			// 
			this.lb_tag_pos.FormattingEnabled = true;
			this.lb_tag_pos.Location = new System.Drawing.Point(257, 68);
			this.lb_tag_pos.Name = "lb_tag_pos";
			this.lb_tag_pos.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lb_tag_pos.Size = new System.Drawing.Size(155, 108);
			this.lb_tag_pos.TabIndex = 45;
			this.lb_tag_pos.SelectedIndexChanged += new System.EventHandler(this.lb_tag_pos_SelectedIndexChanged);
			// 
			// tagging_radio
			// 
			this.tagging_radio.AutoSize = true;
			this.tagging_radio.Location = new System.Drawing.Point(16, 19);
			this.tagging_radio.Name = "tagging_radio";
			this.tagging_radio.Size = new System.Drawing.Size(64, 17);
			this.tagging_radio.TabIndex = 0;
			this.tagging_radio.Text = "Tagging";
			this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
			// 
			// position_radio
			// 
			this.position_radio.AutoSize = true;
			this.position_radio.Location = new System.Drawing.Point(138, 19);
			this.position_radio.Name = "position_radio";
			this.position_radio.Size = new System.Drawing.Size(74, 17);
			this.position_radio.TabIndex = 1;
			this.position_radio.Text = "Positionen";
			this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
			// 
			// error_pb
			// 
			this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.error_pb.BackColor = System.Drawing.Color.Transparent;
			this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
			this.error_pb.Location = new System.Drawing.Point(172, 182);
			this.error_pb.Name = "error_pb";
			this.error_pb.Size = new System.Drawing.Size(14, 14);
			this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.error_pb.TabIndex = 44;
			this.error_pb.TabStop = false;
			// 
			// lb_bt_lst
			// 
			this.lb_bt_lst.FormattingEnabled = true;
			this.lb_bt_lst.Location = new System.Drawing.Point(12, 68);
			this.lb_bt_lst.Name = "lb_bt_lst";
			this.lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lb_bt_lst.Size = new System.Drawing.Size(239, 108);
			this.lb_bt_lst.TabIndex = 1;
			this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
			// 
			// lbl_class_txt
			// 
			this.lbl_class_txt.AutoSize = true;
			this.lbl_class_txt.Location = new System.Drawing.Point(32, 183);
			this.lbl_class_txt.Name = "lbl_class_txt";
			this.lbl_class_txt.Size = new System.Drawing.Size(45, 13);
			this.lbl_class_txt.TabIndex = 2;
			this.lbl_class_txt.Text = "1 Teil(e)";
			// 
			// lbl
			// 
			this.lbl.AutoSize = true;
			this.lbl.Location = new System.Drawing.Point(13, 46);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(86, 13);
			this.lbl.TabIndex = 0;
			this.lbl.Text = "Zuschnittsklasse";
			// 
			// gb2
			// 
			this.gb2.Controls.Add(this.chk_is_outline);
			this.gb2.Controls.Add(this.chk_aux);
			this.gb2.Controls.Add(this.chk_tube_unwind);
			this.gb2.Controls.Add(this.chk_unwind);
			this.gb2.Controls.Add(this.chk_first);
			this.gb2.Controls.Add(this.chk_sect);
			this.gb2.Controls.Add(this.chk_project);
			this.gb2.Location = new System.Drawing.Point(12, 275);
			this.gb2.Name = "gb2";
			this.gb2.Size = new System.Drawing.Size(421, 187);
			this.gb2.TabIndex = 2;
			this.gb2.TabStop = false;
			this.gb2.Text = "Erzeugen";
			// 
			// chk_is_outline
			// 
			this.chk_is_outline.AutoSize = true;
			this.chk_is_outline.Location = new System.Drawing.Point(16, 23);
			this.chk_is_outline.Name = "chk_is_outline";
			this.chk_is_outline.Size = new System.Drawing.Size(118, 17);
			this.chk_is_outline.TabIndex = 7;
			this.chk_is_outline.Text = "2D-Kontur einfügen";
			this.chk_is_outline.UseVisualStyleBackColor = true;
			this.chk_is_outline.CheckedChanged += new System.EventHandler(this.chk_is_outline_CheckedChanged);
			// 
			// chk_aux
			// 
			this.chk_aux.AutoSize = true;
			this.chk_aux.Location = new System.Drawing.Point(16, 161);
			this.chk_aux.Name = "chk_aux";
			this.chk_aux.Size = new System.Drawing.Size(83, 17);
			this.chk_aux.TabIndex = 5;
			this.chk_aux.Text = "Sichtkanten";
			this.chk_aux.UseVisualStyleBackColor = true;
			this.chk_aux.CheckedChanged += new System.EventHandler(this.chk_aux_CheckedChanged);
			// 
			// chk_tube_unwind
			// 
			this.chk_tube_unwind.AutoSize = true;
			this.chk_tube_unwind.Location = new System.Drawing.Point(16, 138);
			this.chk_tube_unwind.Name = "chk_tube_unwind";
			this.chk_tube_unwind.Size = new System.Drawing.Size(106, 17);
			this.chk_tube_unwind.TabIndex = 4;
			this.chk_tube_unwind.Text = "Rohre abwickeln";
			this.chk_tube_unwind.UseVisualStyleBackColor = true;
			this.chk_tube_unwind.CheckedChanged += new System.EventHandler(this.chk_tube_unwind_CheckedChanged);
			// 
			// chk_unwind
			// 
			this.chk_unwind.AutoSize = true;
			this.chk_unwind.Location = new System.Drawing.Point(16, 115);
			this.chk_unwind.Name = "chk_unwind";
			this.chk_unwind.Size = new System.Drawing.Size(110, 17);
			this.chk_unwind.TabIndex = 3;
			this.chk_unwind.Text = "Bleche abwickeln";
			this.chk_unwind.UseVisualStyleBackColor = true;
			this.chk_unwind.CheckedChanged += new System.EventHandler(this.chk_unwind_CheckedChanged);
			// 
			// chk_first
			// 
			this.chk_first.AutoSize = true;
			this.chk_first.Location = new System.Drawing.Point(16, 92);
			this.chk_first.Name = "chk_first";
			this.chk_first.Size = new System.Drawing.Size(122, 17);
			this.chk_first.TabIndex = 2;
			this.chk_first.Text = "Kontur erster Schnitt";
			this.chk_first.UseVisualStyleBackColor = true;
			this.chk_first.CheckedChanged += new System.EventHandler(this.chk_first_CheckedChanged);
			// 
			// chk_sect
			// 
			this.chk_sect.AutoSize = true;
			this.chk_sect.Location = new System.Drawing.Point(16, 69);
			this.chk_sect.Name = "chk_sect";
			this.chk_sect.Size = new System.Drawing.Size(103, 17);
			this.chk_sect.TabIndex = 1;
			this.chk_sect.Text = "Schnitt einfügen";
			this.chk_sect.UseVisualStyleBackColor = true;
			this.chk_sect.CheckedChanged += new System.EventHandler(this.chk_sect_CheckedChanged);
			// 
			// chk_project
			// 
			this.chk_project.AutoSize = true;
			this.chk_project.Location = new System.Drawing.Point(16, 46);
			this.chk_project.Name = "chk_project";
			this.chk_project.Size = new System.Drawing.Size(134, 17);
			this.chk_project.TabIndex = 0;
			this.chk_project.Text = "3D-Projektion einfügen";
			this.chk_project.UseVisualStyleBackColor = true;
			this.chk_project.CheckedChanged += new System.EventHandler(this.chk_project_CheckedChanged);
			// 
			// gb4
			// 
			this.gb4.Controls.Add(this.pictureBox2);
			this.gb4.Controls.Add(this.pictureBox1);
			this.gb4.Controls.Add(this.radio_ansi);
			this.gb4.Controls.Add(this.radio_din);
			this.gb4.Location = new System.Drawing.Point(12, 519);
			this.gb4.Name = "gb4";
			this.gb4.Size = new System.Drawing.Size(421, 91);
			this.gb4.TabIndex = 4;
			this.gb4.TabStop = false;
			this.gb4.Text = "Projektionsmethode";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackgroundImage = global::SolriNia.Properties.Resources.proj_mode_aa;
			this.pictureBox2.Location = new System.Drawing.Point(140, 54);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(58, 27);
			this.pictureBox2.TabIndex = 3;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = global::SolriNia.Properties.Resources.proj_mode_eu;
			this.pictureBox1.Location = new System.Drawing.Point(140, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(58, 27);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// radio_ansi
			// 
			this.radio_ansi.AutoSize = true;
			this.radio_ansi.Location = new System.Drawing.Point(16, 61);
			this.radio_ansi.Name = "radio_ansi";
			this.radio_ansi.Size = new System.Drawing.Size(88, 17);
			this.radio_ansi.TabIndex = 1;
			this.radio_ansi.TabStop = true;
			this.radio_ansi.Text = "Amerikanisch";
			this.radio_ansi.UseVisualStyleBackColor = true;
			this.radio_ansi.Click += new System.EventHandler(this.radio_ansi_Click);
			// 
			// radio_din
			// 
			this.radio_din.AutoSize = true;
			this.radio_din.Location = new System.Drawing.Point(16, 26);
			this.radio_din.Name = "radio_din";
			this.radio_din.Size = new System.Drawing.Size(78, 17);
			this.radio_din.TabIndex = 0;
			this.radio_din.TabStop = true;
			this.radio_din.Text = "Europäisch";
			this.radio_din.UseVisualStyleBackColor = true;
			this.radio_din.Click += new System.EventHandler(this.radio_din_Click);
			// 
			// gb3
			// 
			this.gb3.Controls.Add(this.radio_saw);
			this.gb3.Controls.Add(this.radio_baz);
			this.gb3.Location = new System.Drawing.Point(12, 222);
			this.gb3.Name = "gb3";
			this.gb3.Size = new System.Drawing.Size(421, 47);
			this.gb3.TabIndex = 3;
			this.gb3.TabStop = false;
			this.gb3.Text = "Auflage";
			// 
			// radio_saw
			// 
			this.radio_saw.AutoSize = true;
			this.radio_saw.Location = new System.Drawing.Point(136, 19);
			this.radio_saw.Name = "radio_saw";
			this.radio_saw.Size = new System.Drawing.Size(50, 17);
			this.radio_saw.TabIndex = 1;
			this.radio_saw.TabStop = true;
			this.radio_saw.Text = "Säge";
			this.radio_saw.UseVisualStyleBackColor = true;
			this.radio_saw.Click += new System.EventHandler(this.radio_saw_Click);
			// 
			// radio_baz
			// 
			this.radio_baz.AutoSize = true;
			this.radio_baz.Location = new System.Drawing.Point(16, 19);
			this.radio_baz.Name = "radio_baz";
			this.radio_baz.Size = new System.Drawing.Size(46, 17);
			this.radio_baz.TabIndex = 0;
			this.radio_baz.TabStop = true;
			this.radio_baz.Text = "BAZ";
			this.radio_baz.UseVisualStyleBackColor = true;
			this.radio_baz.Click += new System.EventHandler(this.radio_baz_Click);
			// 
			// gb5
			// 
			this.gb5.Controls.Add(this.error_tagging_pb);
			this.gb5.Controls.Add(this.error_tagging_lbl);
			this.gb5.Controls.Add(this.athFlowLayoutForPopup1);
			this.gb5.Controls.Add(this.gb6);
			this.gb5.Location = new System.Drawing.Point(439, 12);
			this.gb5.Name = "gb5";
			this.gb5.Size = new System.Drawing.Size(345, 598);
			this.gb5.TabIndex = 5;
			this.gb5.TabStop = false;
			this.gb5.Text = "Ausgabe";
			// 
			// error_tagging_pb
			// 
			this.error_tagging_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.error_tagging_pb.BackColor = System.Drawing.Color.Transparent;
			this.error_tagging_pb.Image = global::SolriNia.Properties.Resources.attention;
			this.error_tagging_pb.Location = new System.Drawing.Point(13, 574);
			this.error_tagging_pb.Name = "error_tagging_pb";
			this.error_tagging_pb.Size = new System.Drawing.Size(14, 14);
			this.error_tagging_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.error_tagging_pb.TabIndex = 46;
			this.error_tagging_pb.TabStop = false;
			this.error_tagging_pb.Visible = false;
			// 
			// error_tagging_lbl
			// 
			this.error_tagging_lbl.BackColor = System.Drawing.SystemColors.Control;
			this.error_tagging_lbl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.error_tagging_lbl.Location = new System.Drawing.Point(32, 575);
			this.error_tagging_lbl.Name = "error_tagging_lbl";
			this.error_tagging_lbl.ReadOnly = true;
			this.error_tagging_lbl.Size = new System.Drawing.Size(301, 13);
			this.error_tagging_lbl.TabIndex = 45;
			this.error_tagging_lbl.Text = "error";
			this.error_tagging_lbl.Visible = false;
			// 
			// athFlowLayoutForPopup1
			// 
			this.athFlowLayoutForPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check1);
			this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup_Check2);
			this.athFlowLayoutForPopup1.Controls.Add(this.athModalPopup1);
			this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(13, 71);
			this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
			this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(324, 496);
			this.athFlowLayoutForPopup1.TabIndex = 1;
			// 
			// athModalPopup_Check1
			// 
			this.athModalPopup_Check1.AutoSize = true;
			this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
			this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check1.InternalButton.Image")));
			this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
			this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
			this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(289, 23);
			this.athModalPopup_Check1.InternalButton.TabIndex = 0;
			this.athModalPopup_Check1.InternalButton.Tag = "btn_dimension";
			this.athModalPopup_Check1.InternalButton.Text = "Bemaßung";
			this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
			this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
			// 
			// athModalPopup_Check1.InternalCheckBox
			// 
			this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
			this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
			this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
			this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
			this.athModalPopup_Check1.InternalCheckBox.Tag = "mode2";
			this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
			this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
			// 
			// athModalPopup_Check1.InternalGroupBox
			// 
			this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.chk_dim_work);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_annosymbol);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.gb7);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_layer);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.pb_color);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl3);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_heff);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimtxt);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl_dimstyle);
			this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.lbl1);
			this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
			this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(310, 212);
			this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
			this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
			this.athModalPopup_Check1.InternalGroupBox.Visible = false;
			this.athModalPopup_Check1.Location = new System.Drawing.Point(3, 3);
			this.athModalPopup_Check1.Name = "athModalPopup_Check1";
			this.athModalPopup_Check1.Size = new System.Drawing.Size(317, 241);
			this.athModalPopup_Check1.TabIndex = 0;
			// 
			// chk_dim_work
			// 
			this.chk_dim_work.AutoSize = true;
			this.chk_dim_work.Location = new System.Drawing.Point(20, 186);
			this.chk_dim_work.Name = "chk_dim_work";
			this.chk_dim_work.Size = new System.Drawing.Size(137, 17);
			this.chk_dim_work.TabIndex = 37;
			this.chk_dim_work.Text = "Bearbeitung Bemaßung";
			this.chk_dim_work.UseVisualStyleBackColor = true;
			this.chk_dim_work.CheckedChanged += new System.EventHandler(this.chk_dim_work_CheckedChanged);
			// 
			// pb_annosymbol
			// 
			this.pb_annosymbol.BackColor = System.Drawing.Color.Transparent;
			this.pb_annosymbol.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
			this.pb_annosymbol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pb_annosymbol.Location = new System.Drawing.Point(119, 20);
			this.pb_annosymbol.Name = "pb_annosymbol";
			this.pb_annosymbol.Size = new System.Drawing.Size(17, 17);
			this.pb_annosymbol.TabIndex = 36;
			this.pb_annosymbol.TabStop = false;
			this.pb_annosymbol.Visible = false;
			// 
			// gb7
			// 
			this.gb7.Controls.Add(this.chk_sa);
			this.gb7.Controls.Add(this.chk_sb);
			this.gb7.Controls.Add(this.chk_l);
			this.gb7.Location = new System.Drawing.Point(14, 88);
			this.gb7.Name = "gb7";
			this.gb7.Size = new System.Drawing.Size(286, 92);
			this.gb7.TabIndex = 6;
			this.gb7.TabStop = false;
			this.gb7.Text = "Bemaßen";
			// 
			// chk_sa
			// 
			this.chk_sa.AutoSize = true;
			this.chk_sa.Location = new System.Drawing.Point(6, 65);
			this.chk_sa.Name = "chk_sa";
			this.chk_sa.Size = new System.Drawing.Size(59, 17);
			this.chk_sa.TabIndex = 2;
			this.chk_sa.Text = "Winkel";
			this.chk_sa.UseVisualStyleBackColor = true;
			this.chk_sa.CheckedChanged += new System.EventHandler(this.chk_sa_CheckedChanged);
			// 
			// chk_sb
			// 
			this.chk_sb.AutoSize = true;
			this.chk_sb.Location = new System.Drawing.Point(6, 42);
			this.chk_sb.Name = "chk_sb";
			this.chk_sb.Size = new System.Drawing.Size(53, 17);
			this.chk_sb.TabIndex = 1;
			this.chk_sb.Text = "Breite";
			this.chk_sb.UseVisualStyleBackColor = true;
			this.chk_sb.CheckedChanged += new System.EventHandler(this.chk_sb_CheckedChanged);
			// 
			// chk_l
			// 
			this.chk_l.AutoSize = true;
			this.chk_l.Location = new System.Drawing.Point(6, 19);
			this.chk_l.Name = "chk_l";
			this.chk_l.Size = new System.Drawing.Size(56, 17);
			this.chk_l.TabIndex = 0;
			this.chk_l.Text = "Länge";
			this.chk_l.UseVisualStyleBackColor = true;
			this.chk_l.CheckedChanged += new System.EventHandler(this.chk_l_CheckedChanged);
			// 
			// lbl_layer
			// 
			this.lbl_layer.AutoSize = true;
			this.lbl_layer.Location = new System.Drawing.Point(142, 62);
			this.lbl_layer.Name = "lbl_layer";
			this.lbl_layer.Size = new System.Drawing.Size(27, 13);
			this.lbl_layer.TabIndex = 5;
			this.lbl_layer.Text = "DIM";
			// 
			// pb_color
			// 
			this.pb_color.BackColor = System.Drawing.Color.OrangeRed;
			this.pb_color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_color.Location = new System.Drawing.Point(119, 62);
			this.pb_color.Name = "pb_color";
			this.pb_color.Size = new System.Drawing.Size(14, 14);
			this.pb_color.TabIndex = 34;
			this.pb_color.TabStop = false;
			// 
			// lbl3
			// 
			this.lbl3.AutoSize = true;
			this.lbl3.Location = new System.Drawing.Point(17, 62);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(33, 13);
			this.lbl3.TabIndex = 4;
			this.lbl3.Text = "Layer";
			// 
			// lbl_heff
			// 
			this.lbl_heff.AutoSize = true;
			this.lbl_heff.Location = new System.Drawing.Point(142, 42);
			this.lbl_heff.Name = "lbl_heff";
			this.lbl_heff.Size = new System.Drawing.Size(22, 13);
			this.lbl_heff.TabIndex = 3;
			this.lbl_heff.Text = "3.5";
			// 
			// lbl_dimtxt
			// 
			this.lbl_dimtxt.AutoSize = true;
			this.lbl_dimtxt.Location = new System.Drawing.Point(17, 42);
			this.lbl_dimtxt.Name = "lbl_dimtxt";
			this.lbl_dimtxt.Size = new System.Drawing.Size(70, 13);
			this.lbl_dimtxt.TabIndex = 2;
			this.lbl_dimtxt.Text = "Texthöhe eff.";
			// 
			// lbl_dimstyle
			// 
			this.lbl_dimstyle.AutoSize = true;
			this.lbl_dimstyle.Location = new System.Drawing.Point(142, 22);
			this.lbl_dimstyle.Name = "lbl_dimstyle";
			this.lbl_dimstyle.Size = new System.Drawing.Size(51, 13);
			this.lbl_dimstyle.TabIndex = 1;
			this.lbl_dimstyle.Text = "ATHENA";
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(17, 22);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(75, 13);
			this.lbl1.TabIndex = 0;
			this.lbl1.Text = "Bemaßungsstil";
			// 
			// athModalPopup_Check2
			// 
			this.athModalPopup_Check2.AutoSize = true;
			this.athModalPopup_Check2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athModalPopup_Check2.BackColor = System.Drawing.Color.Transparent;
			this.athModalPopup_Check2.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check2.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check2.InternalButton.Image")));
			this.athModalPopup_Check2.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.athModalPopup_Check2.InternalButton.Location = new System.Drawing.Point(24, 0);
			this.athModalPopup_Check2.InternalButton.Name = "InternalButton";
			this.athModalPopup_Check2.InternalButton.Size = new System.Drawing.Size(289, 23);
			this.athModalPopup_Check2.InternalButton.TabIndex = 0;
			this.athModalPopup_Check2.InternalButton.Tag = "btn_labeling";
			this.athModalPopup_Check2.InternalButton.Text = "Beschriftung";
			this.athModalPopup_Check2.InternalButton.UseVisualStyleBackColor = true;
			this.athModalPopup_Check2.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check2_InternalButton_Click);
			// 
			// athModalPopup_Check2.InternalCheckBox
			// 
			this.athModalPopup_Check2.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
			this.athModalPopup_Check2.InternalCheckBox.Name = "InternalCheckBox";
			this.athModalPopup_Check2.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
			this.athModalPopup_Check2.InternalCheckBox.TabIndex = 2;
			this.athModalPopup_Check2.InternalCheckBox.Tag = "mode2";
			this.athModalPopup_Check2.InternalCheckBox.UseVisualStyleBackColor = true;
			this.athModalPopup_Check2.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check2_InternalCheckBox_CheckedChanged);
			// 
			// athModalPopup_Check2.InternalGroupBox
			// 
			this.athModalPopup_Check2.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb9);
			this.athModalPopup_Check2.InternalGroupBox.Controls.Add(this.gb8);
			this.athModalPopup_Check2.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.athModalPopup_Check2.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.athModalPopup_Check2.InternalGroupBox.Name = "InternalGroupBox";
			this.athModalPopup_Check2.InternalGroupBox.Size = new System.Drawing.Size(310, 347);
			this.athModalPopup_Check2.InternalGroupBox.TabIndex = 1;
			this.athModalPopup_Check2.InternalGroupBox.TabStop = false;
			this.athModalPopup_Check2.InternalGroupBox.Visible = false;
			this.athModalPopup_Check2.Location = new System.Drawing.Point(326, 3);
			this.athModalPopup_Check2.Name = "athModalPopup_Check2";
			this.athModalPopup_Check2.Size = new System.Drawing.Size(317, 376);
			this.athModalPopup_Check2.TabIndex = 1;
			// 
			// gb9
			// 
			this.gb9.Controls.Add(this.lbl_dimscale2);
			this.gb9.Controls.Add(this.chk_annoscale2);
			this.gb9.Controls.Add(this.pb_annosymbol2);
			this.gb9.Controls.Add(this.btn_format);
			this.gb9.Controls.Add(this.lbl_layer2);
			this.gb9.Controls.Add(this.pb_color2);
			this.gb9.Controls.Add(this.lbl6);
			this.gb9.Controls.Add(this.lbl_heff2);
			this.gb9.Controls.Add(this.lbl_dimtxt2);
			this.gb9.Controls.Add(this.lbl_dimstyle2);
			this.gb9.Controls.Add(this.lbl4);
			this.gb9.Controls.Add(this.pb_sym_img);
			this.gb9.Controls.Add(this.cb_sym_lst);
			this.gb9.Location = new System.Drawing.Point(13, 133);
			this.gb9.Name = "gb9";
			this.gb9.Size = new System.Drawing.Size(285, 208);
			this.gb9.TabIndex = 1;
			this.gb9.TabStop = false;
			this.gb9.Text = "Format";
			// 
			// lbl_dimscale2
			// 
			this.lbl_dimscale2.AutoSize = true;
			this.lbl_dimscale2.Location = new System.Drawing.Point(131, 104);
			this.lbl_dimscale2.Name = "lbl_dimscale2";
			this.lbl_dimscale2.Size = new System.Drawing.Size(22, 13);
			this.lbl_dimscale2.TabIndex = 4;
			this.lbl_dimscale2.Text = "1.0";
			// 
			// chk_annoscale2
			// 
			this.chk_annoscale2.AutoSize = true;
			this.chk_annoscale2.Enabled = false;
			this.chk_annoscale2.Location = new System.Drawing.Point(9, 103);
			this.chk_annoscale2.Name = "chk_annoscale2";
			this.chk_annoscale2.Size = new System.Drawing.Size(73, 17);
			this.chk_annoscale2.TabIndex = 3;
			this.chk_annoscale2.Text = "Skalierbar";
			this.chk_annoscale2.UseVisualStyleBackColor = true;
			// 
			// pb_annosymbol2
			// 
			this.pb_annosymbol2.BackColor = System.Drawing.Color.Transparent;
			this.pb_annosymbol2.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
			this.pb_annosymbol2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pb_annosymbol2.Location = new System.Drawing.Point(109, 82);
			this.pb_annosymbol2.Name = "pb_annosymbol2";
			this.pb_annosymbol2.Size = new System.Drawing.Size(17, 17);
			this.pb_annosymbol2.TabIndex = 43;
			this.pb_annosymbol2.TabStop = false;
			this.pb_annosymbol2.Visible = false;
			// 
			// btn_format
			// 
			this.btn_format.Location = new System.Drawing.Point(10, 174);
			this.btn_format.Name = "btn_format";
			this.btn_format.Size = new System.Drawing.Size(186, 23);
			this.btn_format.TabIndex = 9;
			this.btn_format.Text = "Format...";
			this.btn_format.UseVisualStyleBackColor = true;
			this.btn_format.Click += new System.EventHandler(this.btn_format_Click);
			// 
			// lbl_layer2
			// 
			this.lbl_layer2.AutoSize = true;
			this.lbl_layer2.Location = new System.Drawing.Point(132, 147);
			this.lbl_layer2.Name = "lbl_layer2";
			this.lbl_layer2.Size = new System.Drawing.Size(27, 13);
			this.lbl_layer2.TabIndex = 8;
			this.lbl_layer2.Text = "DIM";
			// 
			// pb_color2
			// 
			this.pb_color2.BackColor = System.Drawing.Color.OrangeRed;
			this.pb_color2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_color2.Location = new System.Drawing.Point(109, 147);
			this.pb_color2.Name = "pb_color2";
			this.pb_color2.Size = new System.Drawing.Size(14, 14);
			this.pb_color2.TabIndex = 42;
			this.pb_color2.TabStop = false;
			// 
			// lbl6
			// 
			this.lbl6.AutoSize = true;
			this.lbl6.Location = new System.Drawing.Point(7, 147);
			this.lbl6.Name = "lbl6";
			this.lbl6.Size = new System.Drawing.Size(33, 13);
			this.lbl6.TabIndex = 7;
			this.lbl6.Text = "Layer";
			// 
			// lbl_heff2
			// 
			this.lbl_heff2.AutoSize = true;
			this.lbl_heff2.Location = new System.Drawing.Point(132, 126);
			this.lbl_heff2.Name = "lbl_heff2";
			this.lbl_heff2.Size = new System.Drawing.Size(22, 13);
			this.lbl_heff2.TabIndex = 6;
			this.lbl_heff2.Text = "3.5";
			// 
			// lbl_dimtxt2
			// 
			this.lbl_dimtxt2.AutoSize = true;
			this.lbl_dimtxt2.Location = new System.Drawing.Point(7, 125);
			this.lbl_dimtxt2.Name = "lbl_dimtxt2";
			this.lbl_dimtxt2.Size = new System.Drawing.Size(70, 13);
			this.lbl_dimtxt2.TabIndex = 5;
			this.lbl_dimtxt2.Text = "Texthöhe eff.";
			// 
			// lbl_dimstyle2
			// 
			this.lbl_dimstyle2.AutoSize = true;
			this.lbl_dimstyle2.Location = new System.Drawing.Point(132, 83);
			this.lbl_dimstyle2.Name = "lbl_dimstyle2";
			this.lbl_dimstyle2.Size = new System.Drawing.Size(51, 13);
			this.lbl_dimstyle2.TabIndex = 2;
			this.lbl_dimstyle2.Text = "ATHENA";
			// 
			// lbl4
			// 
			this.lbl4.AutoSize = true;
			this.lbl4.Location = new System.Drawing.Point(7, 84);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(75, 13);
			this.lbl4.TabIndex = 1;
			this.lbl4.Text = "Bemaßungsstil";
			// 
			// pb_sym_img
			// 
			this.pb_sym_img.BackColor = System.Drawing.Color.Black;
			this.pb_sym_img.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pb_sym_img.Cursor = System.Windows.Forms.Cursors.Default;
			this.pb_sym_img.Location = new System.Drawing.Point(201, 16);
			this.pb_sym_img.Name = "pb_sym_img";
			this.pb_sym_img.Size = new System.Drawing.Size(75, 69);
			this.pb_sym_img.TabIndex = 35;
			this.pb_sym_img.TabStop = false;
			this.pb_sym_img.Click += new System.EventHandler(this.pb_sym_img_Click);
			// 
			// cb_sym_lst
			// 
			this.cb_sym_lst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_sym_lst.FormattingEnabled = true;
			this.cb_sym_lst.Location = new System.Drawing.Point(5, 43);
			this.cb_sym_lst.Name = "cb_sym_lst";
			this.cb_sym_lst.Size = new System.Drawing.Size(190, 21);
			this.cb_sym_lst.TabIndex = 0;
			this.cb_sym_lst.SelectedIndexChanged += new System.EventHandler(this.cb_sym_lst_SelectedIndexChanged);
			// 
			// gb8
			// 
			this.gb8.Controls.Add(this.chk_is_label);
			this.gb8.Controls.Add(this.chk_is_order);
			this.gb8.Controls.Add(this.chk_is_pos);
			this.gb8.Controls.Add(this.chk_is_anr);
			this.gb8.Location = new System.Drawing.Point(12, 9);
			this.gb8.Name = "gb8";
			this.gb8.Size = new System.Drawing.Size(286, 118);
			this.gb8.TabIndex = 0;
			this.gb8.TabStop = false;
			this.gb8.Text = "Text";
			// 
			// chk_is_label
			// 
			this.chk_is_label.AutoSize = true;
			this.chk_is_label.Location = new System.Drawing.Point(6, 88);
			this.chk_is_label.Name = "chk_is_label";
			this.chk_is_label.Size = new System.Drawing.Size(88, 17);
			this.chk_is_label.TabIndex = 3;
			this.chk_is_label.Text = "Bezeichnung";
			this.chk_is_label.UseVisualStyleBackColor = true;
			this.chk_is_label.CheckedChanged += new System.EventHandler(this.chk_is_label_CheckedChanged);
			// 
			// chk_is_order
			// 
			this.chk_is_order.AutoSize = true;
			this.chk_is_order.Location = new System.Drawing.Point(6, 65);
			this.chk_is_order.Name = "chk_is_order";
			this.chk_is_order.Size = new System.Drawing.Size(55, 17);
			this.chk_is_order.TabIndex = 2;
			this.chk_is_order.Text = "Artikel";
			this.chk_is_order.UseVisualStyleBackColor = true;
			this.chk_is_order.CheckedChanged += new System.EventHandler(this.chk_is_order_CheckedChanged);
			// 
			// chk_is_pos
			// 
			this.chk_is_pos.AutoSize = true;
			this.chk_is_pos.Location = new System.Drawing.Point(6, 42);
			this.chk_is_pos.Name = "chk_is_pos";
			this.chk_is_pos.Size = new System.Drawing.Size(63, 17);
			this.chk_is_pos.TabIndex = 1;
			this.chk_is_pos.Text = "Position";
			this.chk_is_pos.UseVisualStyleBackColor = true;
			this.chk_is_pos.CheckedChanged += new System.EventHandler(this.chk_is_pos_CheckedChanged);
			// 
			// chk_is_anr
			// 
			this.chk_is_anr.AutoSize = true;
			this.chk_is_anr.Location = new System.Drawing.Point(6, 19);
			this.chk_is_anr.Name = "chk_is_anr";
			this.chk_is_anr.Size = new System.Drawing.Size(118, 17);
			this.chk_is_anr.TabIndex = 0;
			this.chk_is_anr.Text = "Auftrag/ Teilauftrag";
			this.chk_is_anr.UseVisualStyleBackColor = true;
			this.chk_is_anr.CheckedChanged += new System.EventHandler(this.chk_is_anr_CheckedChanged);
			// 
			// athModalPopup1
			// 
			this.athModalPopup1.AutoSize = true;
			this.athModalPopup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.athModalPopup1.BackColor = System.Drawing.Color.Transparent;
			this.athModalPopup1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup1.InternalButton.Image")));
			this.athModalPopup1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.athModalPopup1.InternalButton.Location = new System.Drawing.Point(25, 0);
			this.athModalPopup1.InternalButton.Name = "InternalButton";
			this.athModalPopup1.InternalButton.Size = new System.Drawing.Size(288, 23);
			this.athModalPopup1.InternalButton.TabIndex = 0;
			this.athModalPopup1.InternalButton.Tag = "btn_drawing";
			this.athModalPopup1.InternalButton.Text = "Werkstattzeichnung";
			this.athModalPopup1.InternalButton.UseVisualStyleBackColor = true;
			this.athModalPopup1.InternalButton.Click += new System.EventHandler(this.athModalPopup1_InternalButton_Click);
			// 
			// athModalPopup1.InternalGroupBox
			// 
			this.athModalPopup1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.tb_page);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.lbl_page);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb13);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.btn_att_attach);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb12);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb11);
			this.athModalPopup1.InternalGroupBox.Controls.Add(this.gb10);
			this.athModalPopup1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.athModalPopup1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.athModalPopup1.InternalGroupBox.Name = "InternalGroupBox";
			this.athModalPopup1.InternalGroupBox.Size = new System.Drawing.Size(310, 380);
			this.athModalPopup1.InternalGroupBox.TabIndex = 1;
			this.athModalPopup1.InternalGroupBox.TabStop = false;
			this.athModalPopup1.InternalGroupBox.Visible = false;
			this.athModalPopup1.Location = new System.Drawing.Point(649, 3);
			this.athModalPopup1.Name = "athModalPopup1";
			this.athModalPopup1.Size = new System.Drawing.Size(317, 409);
			this.athModalPopup1.TabIndex = 2;
			// 
			// tb_page
			// 
			this.tb_page.Location = new System.Drawing.Point(145, 232);
			this.tb_page.Name = "tb_page";
			this.tb_page.Size = new System.Drawing.Size(100, 20);
			this.tb_page.TabIndex = 5;
			this.tb_page.Validating += new System.ComponentModel.CancelEventHandler(this.tb_page_Validating);
			// 
			// lbl_page
			// 
			this.lbl_page.AutoSize = true;
			this.lbl_page.Location = new System.Drawing.Point(16, 237);
			this.lbl_page.Name = "lbl_page";
			this.lbl_page.Size = new System.Drawing.Size(56, 13);
			this.lbl_page.TabIndex = 4;
			this.lbl_page.Text = "Seitenzahl";
			// 
			// gb13
			// 
			this.gb13.Controls.Add(this.btn_files);
			this.gb13.Controls.Add(this.tb_prefix);
			this.gb13.Controls.Add(this.btn_path_get);
			this.gb13.Controls.Add(this.lbl_prefix);
			this.gb13.Controls.Add(this.lbl_path);
			this.gb13.Location = new System.Drawing.Point(13, 288);
			this.gb13.Name = "gb13";
			this.gb13.Size = new System.Drawing.Size(283, 74);
			this.gb13.TabIndex = 4;
			this.gb13.TabStop = false;
			this.gb13.Text = "Speichern";
			// 
			// btn_files
			// 
			this.btn_files.Location = new System.Drawing.Point(166, 44);
			this.btn_files.Name = "btn_files";
			this.btn_files.Size = new System.Drawing.Size(105, 23);
			this.btn_files.TabIndex = 4;
			this.btn_files.Text = "Dateien...";
			this.btn_files.UseVisualStyleBackColor = true;
			this.btn_files.Click += new System.EventHandler(this.btn_files_Click);
			// 
			// tb_prefix
			// 
			this.tb_prefix.Location = new System.Drawing.Point(60, 46);
			this.tb_prefix.Name = "tb_prefix";
			this.tb_prefix.Size = new System.Drawing.Size(100, 20);
			this.tb_prefix.TabIndex = 3;
			this.tb_prefix.Validating += new System.ComponentModel.CancelEventHandler(this.tb_prefix_Validating);
			// 
			// btn_path_get
			// 
			this.btn_path_get.Location = new System.Drawing.Point(235, 15);
			this.btn_path_get.Name = "btn_path_get";
			this.btn_path_get.Size = new System.Drawing.Size(36, 23);
			this.btn_path_get.TabIndex = 1;
			this.btn_path_get.Text = "...";
			this.btn_path_get.UseVisualStyleBackColor = true;
			this.btn_path_get.Click += new System.EventHandler(this.btn_path_get_Click);
			// 
			// lbl_prefix
			// 
			this.lbl_prefix.AutoSize = true;
			this.lbl_prefix.Location = new System.Drawing.Point(10, 49);
			this.lbl_prefix.Name = "lbl_prefix";
			this.lbl_prefix.Size = new System.Drawing.Size(33, 13);
			this.lbl_prefix.TabIndex = 2;
			this.lbl_prefix.Text = "Präfix";
			// 
			// lbl_path
			// 
			this.lbl_path.BackColor = System.Drawing.SystemColors.Control;
			this.lbl_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbl_path.Location = new System.Drawing.Point(10, 20);
			this.lbl_path.Name = "lbl_path";
			this.lbl_path.ReadOnly = true;
			this.lbl_path.Size = new System.Drawing.Size(219, 13);
			this.lbl_path.TabIndex = 0;
			this.lbl_path.Text = "path";
			// 
			// btn_att_attach
			// 
			this.btn_att_attach.Location = new System.Drawing.Point(12, 259);
			this.btn_att_attach.Name = "btn_att_attach";
			this.btn_att_attach.Size = new System.Drawing.Size(284, 23);
			this.btn_att_attach.TabIndex = 3;
			this.btn_att_attach.Text = "Zuordnung Attribute...";
			this.btn_att_attach.UseVisualStyleBackColor = true;
			this.btn_att_attach.Click += new System.EventHandler(this.btn_att_attach_Click);
			// 
			// gb12
			// 
			this.gb12.Controls.Add(this.cb_scales);
			this.gb12.Controls.Add(this.radio_fix);
			this.gb12.Controls.Add(this.radio_fit);
			this.gb12.Location = new System.Drawing.Point(13, 153);
			this.gb12.Name = "gb12";
			this.gb12.Size = new System.Drawing.Size(284, 73);
			this.gb12.TabIndex = 2;
			this.gb12.TabStop = false;
			this.gb12.Text = "Maßstab";
			// 
			// cb_scales
			// 
			this.cb_scales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_scales.FormattingEnabled = true;
			this.cb_scales.Location = new System.Drawing.Point(132, 26);
			this.cb_scales.Name = "cb_scales";
			this.cb_scales.Size = new System.Drawing.Size(144, 21);
			this.cb_scales.TabIndex = 1;
			this.cb_scales.SelectedIndexChanged += new System.EventHandler(this.cb_scales_SelectedIndexChanged);
			// 
			// radio_fix
			// 
			this.radio_fix.AutoSize = true;
			this.radio_fix.Location = new System.Drawing.Point(6, 45);
			this.radio_fix.Name = "radio_fix";
			this.radio_fix.Size = new System.Drawing.Size(45, 17);
			this.radio_fix.TabIndex = 2;
			this.radio_fix.TabStop = true;
			this.radio_fix.Text = "Fest";
			this.radio_fix.UseVisualStyleBackColor = true;
			this.radio_fix.Click += new System.EventHandler(this.radio_fix_Click);
			// 
			// radio_fit
			// 
			this.radio_fit.AutoSize = true;
			this.radio_fit.Location = new System.Drawing.Point(6, 19);
			this.radio_fit.Name = "radio_fit";
			this.radio_fit.Size = new System.Drawing.Size(72, 17);
			this.radio_fit.TabIndex = 0;
			this.radio_fit.TabStop = true;
			this.radio_fit.Text = "Anpassen";
			this.radio_fit.UseVisualStyleBackColor = true;
			this.radio_fit.Click += new System.EventHandler(this.radio_fit_Click);
			// 
			// gb11
			// 
			this.gb11.Controls.Add(this.cb_layouts);
			this.gb11.Location = new System.Drawing.Point(13, 92);
			this.gb11.Name = "gb11";
			this.gb11.Size = new System.Drawing.Size(284, 55);
			this.gb11.TabIndex = 1;
			this.gb11.TabStop = false;
			this.gb11.Text = "Layout";
			// 
			// cb_layouts
			// 
			this.cb_layouts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_layouts.FormattingEnabled = true;
			this.cb_layouts.Location = new System.Drawing.Point(9, 20);
			this.cb_layouts.Name = "cb_layouts";
			this.cb_layouts.Size = new System.Drawing.Size(267, 21);
			this.cb_layouts.TabIndex = 0;
			this.cb_layouts.SelectedIndexChanged += new System.EventHandler(this.cb_layouts_SelectedIndexChanged);
			// 
			// gb10
			// 
			this.gb10.Controls.Add(this.lbl_dwt_path);
			this.gb10.Controls.Add(this.cb_dwt);
			this.gb10.Location = new System.Drawing.Point(13, 14);
			this.gb10.Name = "gb10";
			this.gb10.Size = new System.Drawing.Size(284, 72);
			this.gb10.TabIndex = 0;
			this.gb10.TabStop = false;
			this.gb10.Text = "Prototyp";
			// 
			// lbl_dwt_path
			// 
			this.lbl_dwt_path.BackColor = System.Drawing.SystemColors.Control;
			this.lbl_dwt_path.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbl_dwt_path.Location = new System.Drawing.Point(9, 49);
			this.lbl_dwt_path.Name = "lbl_dwt_path";
			this.lbl_dwt_path.ReadOnly = true;
			this.lbl_dwt_path.Size = new System.Drawing.Size(267, 13);
			this.lbl_dwt_path.TabIndex = 1;
			this.lbl_dwt_path.Text = "label14";
			// 
			// cb_dwt
			// 
			this.cb_dwt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_dwt.FormattingEnabled = true;
			this.cb_dwt.Location = new System.Drawing.Point(9, 20);
			this.cb_dwt.Name = "cb_dwt";
			this.cb_dwt.Size = new System.Drawing.Size(267, 21);
			this.cb_dwt.TabIndex = 0;
			this.cb_dwt.SelectedIndexChanged += new System.EventHandler(this.cb_dwt_SelectedIndexChanged);
			// 
			// gb6
			// 
			this.gb6.Controls.Add(this.radio_wblock);
			this.gb6.Controls.Add(this.radio_ucs);
			this.gb6.Controls.Add(this.radio_wcs);
			this.gb6.Location = new System.Drawing.Point(13, 17);
			this.gb6.Name = "gb6";
			this.gb6.Size = new System.Drawing.Size(316, 48);
			this.gb6.TabIndex = 0;
			this.gb6.TabStop = false;
			this.gb6.Text = "Ziel";
			// 
			// radio_wblock
			// 
			this.radio_wblock.AutoSize = true;
			this.radio_wblock.Location = new System.Drawing.Point(177, 19);
			this.radio_wblock.Name = "radio_wblock";
			this.radio_wblock.Size = new System.Drawing.Size(114, 17);
			this.radio_wblock.TabIndex = 2;
			this.radio_wblock.TabStop = true;
			this.radio_wblock.Text = "Einzelzeichnungen";
			this.radio_wblock.UseVisualStyleBackColor = true;
			this.radio_wblock.Click += new System.EventHandler(this.radio_wblock_Click);
			// 
			// radio_ucs
			// 
			this.radio_ucs.AutoSize = true;
			this.radio_ucs.Location = new System.Drawing.Point(99, 19);
			this.radio_ucs.Name = "radio_ucs";
			this.radio_ucs.Size = new System.Drawing.Size(46, 17);
			this.radio_ucs.TabIndex = 1;
			this.radio_ucs.TabStop = true;
			this.radio_ucs.Text = "BKS";
			this.radio_ucs.UseVisualStyleBackColor = true;
			this.radio_ucs.Click += new System.EventHandler(this.radio_ucs_Click);
			// 
			// radio_wcs
			// 
			this.radio_wcs.AutoSize = true;
			this.radio_wcs.Location = new System.Drawing.Point(15, 19);
			this.radio_wcs.Name = "radio_wcs";
			this.radio_wcs.Size = new System.Drawing.Size(50, 17);
			this.radio_wcs.TabIndex = 0;
			this.radio_wcs.TabStop = true;
			this.radio_wcs.Text = "WKS";
			this.radio_wcs.UseVisualStyleBackColor = true;
			this.radio_wcs.Click += new System.EventHandler(this.radio_wcs_Click);
			// 
			// InternalGroupBox
			// 
			this.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
			this.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.InternalGroupBox.Name = "InternalGroupBox";
			this.InternalGroupBox.Size = new System.Drawing.Size(310, 192);
			this.InternalGroupBox.TabIndex = 1;
			this.InternalGroupBox.TabStop = false;
			this.InternalGroupBox.Visible = false;
			// 
			// InternalCheckBox
			// 
			this.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
			this.InternalCheckBox.Name = "InternalCheckBox";
			this.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
			this.InternalCheckBox.TabIndex = 2;
			this.InternalCheckBox.Tag = "mode2";
			this.InternalCheckBox.UseVisualStyleBackColor = true;
			this.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
			// 
			// gb14
			// 
			this.gb14.Controls.Add(this.radio_all);
			this.gb14.Controls.Add(this.radio_auto);
			this.gb14.Location = new System.Drawing.Point(12, 468);
			this.gb14.Name = "gb14";
			this.gb14.Size = new System.Drawing.Size(421, 47);
			this.gb14.TabIndex = 6;
			this.gb14.TabStop = false;
			this.gb14.Text = "Ansichten";
			// 
			// radio_all
			// 
			this.radio_all.AutoSize = true;
			this.radio_all.Location = new System.Drawing.Point(138, 19);
			this.radio_all.Name = "radio_all";
			this.radio_all.Size = new System.Drawing.Size(42, 17);
			this.radio_all.TabIndex = 1;
			this.radio_all.TabStop = true;
			this.radio_all.Text = "Alle";
			this.radio_all.UseVisualStyleBackColor = true;
			this.radio_all.Click += new System.EventHandler(this.radio_all_Click);
			// 
			// radio_auto
			// 
			this.radio_auto.AutoSize = true;
			this.radio_auto.Location = new System.Drawing.Point(16, 19);
			this.radio_auto.Name = "radio_auto";
			this.radio_auto.Size = new System.Drawing.Size(83, 17);
			this.radio_auto.TabIndex = 0;
			this.radio_auto.TabStop = true;
			this.radio_auto.Text = "Automatisch";
			this.radio_auto.UseVisualStyleBackColor = true;
			this.radio_auto.Click += new System.EventHandler(this.radio_auto_Click);
			// 
			// InternalButton
			// 
			this.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("InternalButton.Image")));
			this.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.InternalButton.Location = new System.Drawing.Point(24, 0);
			this.InternalButton.Name = "InternalButton";
			this.InternalButton.Size = new System.Drawing.Size(289, 23);
			this.InternalButton.TabIndex = 0;
			this.InternalButton.Tag = "btn_dimension";
			this.InternalButton.Text = "Bemaßung";
			this.InternalButton.UseVisualStyleBackColor = true;
			this.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
			// 
			// AthBarWorkshopDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(791, 649);
			this.Controls.Add(this.gb5);
			this.Controls.Add(this.gb1);
			this.Controls.Add(this.gb14);
			this.Controls.Add(this.gb3);
			this.Controls.Add(this.gb4);
			this.Controls.Add(this.gb2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AthBarWorkshopDlg";
			this.Text = "BAR_WORKSHOP";
			this.Controls.SetChildIndex(this.gb2, 0);
			this.Controls.SetChildIndex(this.gb4, 0);
			this.Controls.SetChildIndex(this.gb3, 0);
			this.Controls.SetChildIndex(this.gb14, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.gb5, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
			this.gb2.ResumeLayout(false);
			this.gb2.PerformLayout();
			this.gb4.ResumeLayout(false);
			this.gb4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.gb3.ResumeLayout(false);
			this.gb3.PerformLayout();
			this.gb5.ResumeLayout(false);
			this.gb5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.error_tagging_pb)).EndInit();
			this.athFlowLayoutForPopup1.ResumeLayout(false);
			this.athFlowLayoutForPopup1.PerformLayout();
			this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
			this.athModalPopup_Check1.InternalGroupBox.PerformLayout();
			this.athModalPopup_Check1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol)).EndInit();
			this.gb7.ResumeLayout(false);
			this.gb7.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_color)).EndInit();
			this.athModalPopup_Check2.InternalGroupBox.ResumeLayout(false);
			this.athModalPopup_Check2.ResumeLayout(false);
			this.gb9.ResumeLayout(false);
			this.gb9.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pb_annosymbol2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_color2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_sym_img)).EndInit();
			this.gb8.ResumeLayout(false);
			this.gb8.PerformLayout();
			this.athModalPopup1.InternalGroupBox.ResumeLayout(false);
			this.athModalPopup1.InternalGroupBox.PerformLayout();
			this.athModalPopup1.ResumeLayout(false);
			this.gb13.ResumeLayout(false);
			this.gb13.PerformLayout();
			this.gb12.ResumeLayout(false);
			this.gb12.PerformLayout();
			this.gb11.ResumeLayout(false);
			this.gb10.ResumeLayout(false);
			this.gb10.PerformLayout();
			this.gb6.ResumeLayout(false);
			this.gb6.PerformLayout();
			this.gb14.ResumeLayout(false);
			this.gb14.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
