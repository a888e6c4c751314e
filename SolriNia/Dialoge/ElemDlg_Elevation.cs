/*
 * Drives the element dialog: DlgInit sets texts, tooltips and help entries, configures the numeric
 * and text edit boxes, loads seven shared data items from the static "ELEM" attribute manager and
 * opens the tab named by its MODE attribute with that tab's defaults. The data items are static,
 * so every instance of the dialog works on the same objects, and readDataItems must run before
 * writeDataItems, which calls isDir on each of them. Clicks on the image, the view radio buttons
 * and the element-plus button are passed on as command strings to action0. The finalizer writes
 * the items back to the attribute manager when this instance's read is still the current one.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Cpl_Net;
using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using LanlaVo;
namespace SolriNia.Dialoge
{
	/// <summary>
	/// Dialogklasse ElemDlg_Elevation
	/// </summary>
	public partial class ElemDlg_Elevation : CplForm {
		/// <summary>
		/// Shared by all instances. readDataItems fills each from the "ELEM" attribute of the
		/// matching name, using a new empty DataItem when none is stored, and writeDataItems stores
		/// them back.
		/// </summary>
		private static DataItem _fieldData;
		private static DataItem _field0Data;
		private static DataItem _frameData;
		private static DataItem _axisData;
		private static DataItem _treeData;
		private static DataItem _profileData;
		private static DataItem _dimensionData;

		CplDisplayImage dp_img;
		/// <summary>
		/// Position of the last left mouse press on dp_img, taken from MouseEventArgs and so
		/// relative to that control. It is set before action0("img") runs.
		/// </summary>
		System.Drawing.Point m_clickedPoint = new System.Drawing.Point();
		GroupBox gb1;
		RadioButton radio_room;
		RadioButton radio_weather;
		Label lbl_msg;
		Button btn_elem_plus;
		TabPage tab_admin;
		Button btn_preset_rem;
		Button btn_reset;
		GroupBox gb_prop;
		Label lbl_folder;
		CplNameLabel lbl_name;
		CplProdSysLabel lbl_prodsys;
		CplLabelTextBox tb_label;
		cplTextBox tb_order;
		Label lbl_order;
		CplLabelEditButton btn_label_edit;
		CplCountryComboBox cb_country;
		Label lbl100;
		Label lbl_label;
		Button btn_preset;
		Button btn_object;
		Button btn_save;
		Button btn_restore;
		TabPage tab_axis;
		GroupBox gb9;
		GroupBox gb11;
		Label lbl_vt_2;
		Label lbl_depth_2;
		Label lbl_b0_2;
		cplTextBox tb_vt_2;
		cplTextBox tb_depth_2;
		cplTextBox tb_b0;
		CheckBox chk_all_equal;
		GroupBox gb10;
		RadioButton radio_is_dlo;
		RadioButton radio_div_mod;
		Label lbl_offset;
		Label lbl_abs;
		Label lbl_rel;
		cplTextBox tb_offset;
		cplTextBox tb_abs;
		cplTextBox tb_rel;
		CheckBox chk_colin_equal;
		ListBox lb_ax_lst;
		TabPage tab_setting;
		CplFlowLayoutForPopup athFlowLayoutForPopup1;
		CplModalPopup mp_draw;
		CheckBox chk_is_symbol2;
		CplLayerButton btn_layer;
		CplModalPopup_Check mp_dim;
		CplLabelEditButton btn_dim_outl_a;
		CheckBox chk_dim_outl;
		CplModalPopup_Check mp_label;
		CheckBox chk_is_panel;
		CheckBox chk_is_elem;
		CplTxtgenButton btn_txtgen;
		CplModalPopup mp_frame;
		GroupBox gb13;
		CheckBox chk_sill_fixing;
		CheckBox chk_is_fixing;
		Label lbl_frame_vt;
		Label lbl_frame_width;
		Label lbl_frame_thick;
		cplTextBox tb_frame_vt;
		cplTextBox tb_frame_width;
		cplTextBox tb_frame_thick;
		GroupBox gb12;
		Label lbl_frame_sash;
		cplTextBox tb_frame_sash;
		Label lbl_frame_bar;
		Label lbl_frame_fix;
		Label lbl_frame_door;
		Label lbl_frame_bottom;
		cplTextBox tb_frame_bar;
		cplTextBox tb_frame_fix;
		cplTextBox tb_frame_door;
		cplTextBox tb_frame_bottom;
		CplModalPopup mp_sash;
		Label lbl_sash_frame;
		cplTextBox tb_sash_frame;
		Label lbl_sash_bar;
		Label lbl_sash_fix;
		Label lbl_sash_door;
		Label lbl_sash_bottom;
		cplTextBox tb_sash_bar;
		cplTextBox tb_sash_fix;
		cplTextBox tb_sash_door;
		cplTextBox tb_sash_bottom;
		CplModalPopup mp_infill;
		Label lbl_infill_thick;
		cplTextBox tb_infill_thick;
		Label lbl_infill_vt;
		Label lbl_infill_inset;
		cplTextBox tb_infill_vt;
		cplTextBox tb_infill_inset;
		TabPage tab_param;
		GroupBox groupBox1;
		Label lbl_vt;
		cplTextBox tb_vt;
		GroupBox groupBox3;
		cplTextBox tb_width;
		RadioButton radio_7;
		RadioButton radio_0;
		RadioButton radio_1;
		RadioButton radio_5;
		RadioButton radio_2;
		CplDisplayImage dp_img_okt1;
		RadioButton radio_3;
		RadioButton radio_4;
		RadioButton radio_6;
		Label lbl_depth;
		cplTextBox tb_depth;
		GroupBox gb8;
		Button btn_take;
		ListBox lb_cogenial;
		TabPage tab_main;
		GroupBox gb4;
		Button btn_fld_cut;
		RadioButton radio_fld_var;
		RadioButton radio_fld_v;
		RadioButton radio_fld_h;
		RadioButton radio_fld_g;
		GroupBox gb2;
		GroupBox gb3;
		ComboBox cb_variant;
		Label lbl_variant;
		ComboBox cb_field;
		Label lbl_field;
		CheckBox chk_is_symbol;
		CheckBox chk_is_frame;
		CheckBox chk_mark;
		ListBox lb_obj_tab_elem;
		CplTabControl TabCtrl;
		Label label2;
		Label label1;
		CplElemListbox lb_obj_tab_param;
		GroupBox groupBox2;
		Button btn_width_equal;
		Label lbl_width_unit;
		GroupBox groupBox4;
		Button btn_over_equal;
		Label lbl_over_unit;
		cplTextBox tb_over;
		CplElemListbox lb_obj_tab_axis;
		CplTxtgenButton btn_panel_ldr;
		private bool m_action_is_running = false;
		/// <summary>
		/// The shared field data as DlgInit read it; null until then.
		/// </summary>
		private DataItem m_readFieldData = null;
		private IContainer components = null;
		/// <summary>
		/// Attribute store under the "ELEM" key, shared by all instances. It holds the MODE string
		/// that picks the start tab and the seven data items.
		/// </summary>
		private static AttributeMgr _elemData = new AttributeMgr("ELEM");


		/// <summary>
		/// Dialog initialisieren
		/// </summary>
		public ElemDlg_Elevation()
		{
			InitializeComponent();
			// The flag is set only once InitializeComponent has built the controls.
			m_isInitialized = true;
		}


		/// <summary>
		/// The finalizer writes the shared data items back to _elemData. It runs at garbage
		/// collection, not when the dialog closes, and only while the shared items are still the
		/// ones this dialog's DlgInit read.
		/// </summary>
		~ElemDlg_Elevation()
		{
			// If DlgInit never ran, m_readFieldData is null and nothing is written. If a later
			// readDataItems has since put a different object into _fieldData, the comparison fails
			// and this instance writes nothing.
			if (m_readFieldData != null && m_readFieldData == _fieldData)
				writeDataItems();
		}
		/// <summary>
		/// Dialog: Inhalte setzen Init
		/// </summary>
		public override void DlgInit()

		{
			setFormText("ATH_CS_ELEM_034", "Element");
			m_helpTopic = "ath_elem";
			m_bez = "ELEM";
			// The resource, tooltip and help maps are filled here, after InitializeComponent, so
			// each entry can take the Name of a control that already exists.
			setRscMAP();
			setTooltipMAP();
			setHelpMAP();

			// One cplEditProp is reused for every box below, and each setEditFlags call receives
			// prop with all earlier assignments still in place unless overwritten, so the order of
			// assignments decides what each box gets. For example, tb_abs is passed type kFloat
			// and baseUnits decimal feet from here, with prec 1, dispUnits U_NONE and flag 67 set
			// just before it.
			cplEditProp prop = new cplEditProp();
			prop.format = (lFormat)this.getFormat();
			prop.type = cplTextBox.type.kFloat;
			prop.flag = 71;
			prop.prec = 2;
			prop.baseUnits = lUnit.U_FR_DECIMAL_FEET;

			// tb_depth gets flag 71 with prec 2 and no dispUnits assignment from this method.
			// tb_vt, tb_width and tb_over then get flag 69 with everything else unchanged.
			tb_depth.setEditFlags(prop);
			prop.flag = 69;
			tb_vt.setEditFlags(prop);
			tb_width.setEditFlags(prop);
			tb_over.setEditFlags(prop);

			// tb_rel is the only box in this method passed decimal feet as its display unit; every
			// box after it is passed U_NONE.
			prop.dispUnits = lUnit.U_FR_DECIMAL_FEET;
			prop.flag = 71;
			tb_rel.setEditFlags(prop);

			prop.dispUnits = lUnit.U_NONE;
			prop.flag = 67;
			// prec drops to 1 here and stays 1 for every remaining box, including the frame, sash,
			// infill and text boxes.
			prop.prec = 1;
			tb_abs.setEditFlags(prop);

			prop.flag = 65;
			tb_offset.setEditFlags(prop);

			prop.flag = 69;
			tb_b0.setEditFlags(prop);
			tb_depth_2.setEditFlags(prop);
			prop.flag = 67;
			tb_vt_2.setEditFlags(prop);

			prop.flag = 69;
			tb_frame_sash.setEditFlags(prop);
			tb_frame_bottom.setEditFlags(prop);
			tb_frame_door.setEditFlags(prop);
			tb_frame_fix.setEditFlags(prop);
			tb_frame_bar.setEditFlags(prop);
			prop.flag = 71;
			tb_frame_thick.setEditFlags(prop);
			tb_frame_width.setEditFlags(prop);
			prop.flag = 69;
			tb_frame_vt.setEditFlags(prop);

			prop.flag = 69;
			tb_sash_frame.setEditFlags(prop);
			tb_sash_bottom.setEditFlags(prop);
			tb_sash_door.setEditFlags(prop);
			tb_sash_fix.setEditFlags(prop);
			tb_sash_bar.setEditFlags(prop);

			prop.flag = 71;
			tb_infill_thick.setEditFlags(prop);
			prop.flag = 65;
			tb_infill_inset.setEditFlags(prop);
			prop.flag = 69;
			tb_infill_vt.setEditFlags(prop);

			// The two text boxes switch the type to kString with flag 0. The prec and unit values
			// set above are still in prop when they are passed.
			prop.type = cplTextBox.type.kString;
			prop.flag = 0;
			tb_label.setEditFlags(prop);
			tb_order.setEditFlags(prop);

			// Sets the static items before any of the defaults routines below run.
			readDataItems();
			// Records which field item this instance read; the finalizer compares it with the
			// static field to decide whether to write back.
			m_readFieldData = _fieldData;
			string str = "";
			// str starts empty, so if att_get leaves it untouched the main tab is chosen.
			_elemData.att_get("MODE", ref str);
			// defaults0 runs for every mode, before the tab-specific routines. A MODE other than
			// the four names handled here selects no tab and runs nothing beyond defaults0.
			defaults0();
			if (str == "MAIN" || str == "")
			{
				TabCtrl.SelectedTab = this.tab_main;
				main_defaults();
			}
			else if (str == "PARAM")
			{
				TabCtrl.SelectedTab = this.tab_param;
				// The parameter and axis tabs run a base routine ending in 0 before their defaults
				// routine, while main and admin run a single routine.
				param_defaults0();
				param_defaults();
			}
			else if (str == "AXIS")
			{
				TabCtrl.SelectedTab = this.tab_axis;
				axis_defaults0();
				axis_defaults();
			}
			else if (str == "ADMIN")
			{
				TabCtrl.SelectedTab = this.tab_admin;
				admin_defaults();
			}
			// Runs after the tab defaults, so the image is fitted to whatever they set up.
			dp_img.zoomExtents();
			// Disabled last, so this setting wins over anything the defaults routines did to the
			// button.
			btn_elem_plus.Enabled = false;
		}



		/// <summary>
		/// Datenelement für img lesen
		/// </summary>
		public static void readDataItems()
		{
			// Each of the seven keys falls back to a new empty DataItem when att_get returns null,
			// so all static fields are non-null after this call. Calling it again replaces every
			// static item with what the attribute manager holds at that moment.
			_fieldData = _elemData.att_get("FIELD");
			if (_fieldData == null) _fieldData = new DataItem();
			_field0Data = _elemData.att_get("FIELD0");
			if (_field0Data == null) _field0Data = new DataItem();
			_frameData = _elemData.att_get("FRAME");
			if (_frameData == null) _frameData = new DataItem();
			_treeData = _elemData.att_get("TREE");
			if (_treeData == null) _treeData = new DataItem();
			_profileData = _elemData.att_get("PROFILE");
			if (_profileData == null) _profileData = new DataItem();
			_dimensionData = _elemData.att_get("DIMENSION");
			if (_dimensionData == null) _dimensionData = new DataItem();
			_axisData = _elemData.att_get("AXIS");
			if (_axisData == null) _axisData = new DataItem();
		}

		/// <summary>
		/// Datenelement für img schreiben
		/// </summary>
		public static void writeDataItems()
		{
			// Only items whose isDir is true are stored. For the others att_set is not called, so
			// the stored attribute stays as it was.
			if (_fieldData.isDir())
				_elemData.att_set("FIELD", _fieldData);
			if (_field0Data.isDir())
				_elemData.att_set("FIELD0", _field0Data);
			if (_frameData.isDir())
				_elemData.att_set("FRAME", _frameData);
			if (_treeData.isDir())
				_elemData.att_set("TREE", _treeData);
			if (_profileData.isDir())
				_elemData.att_set("PROFILE", _profileData);
			if (_dimensionData.isDir())
				_elemData.att_set("DIMENSION", _dimensionData);
			if (_axisData.isDir())
				_elemData.att_set("AXIS", _axisData);
		}



		/// <summary>
		/// Dialog: RscMAP
		/// </summary>
		void setRscMAP()
		{
			// Each entry pairs a control name with a resource key and its German default text.
			// Several controls share one key, such as ATH_ELEM_020 for the three "Alle gleich"
			// controls.
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_002", "Ansicht"));
			RSC_MAP.Add(new CtrlResourceItem(radio_weather.Name, "ATH_DCL_DRAW_003", "Wetterseite"));
			RSC_MAP.Add(new CtrlResourceItem(radio_room.Name, "ATH_DCL_DRAW_004", "Raumseite"));
			RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_ELEM_014", "Element"));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_ELEM_014", "Element"));
			RSC_MAP.Add(new CtrlResourceItem(chk_mark.Name, "ATH_DCL_DRAW_173", "Markieren"));
			RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DRAW_013", "Feld"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_frame.Name, "ATH_DCL_DRAW_006", "Rahmen"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_symbol.Name, "ATH_DCL_DRAW_020", "Feldsymbol"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_field.Name, "ATH_DCL_DRAW_007", "Typ"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_variant.Name, "ATH_ELEM_047", "Teilung"));
			RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_DRAW_117", "Zuschnitt"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fld_g.Name, "ATH_DCL_DRAW_010", "Gehrung"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fld_h.Name, "ATH_DCL_DRAW_011", "Horizontal durchlaufend"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fld_v.Name, "ATH_DCL_DRAW_012", "Vertikal durchlaufend"));
			RSC_MAP.Add(new CtrlResourceItem(radio_fld_var.Name, "ATH_DCL_ST3D_285", "Verschieden"));
			RSC_MAP.Add(new CtrlResourceItem(tab_param.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox1.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_depth.Name, "ATH_ELEM_022", "Tiefe"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_vt.Name, "ATH_DCL_DRAW_127", "Versatz"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox3.Name, "ATH_OBJ_192", "Profile"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox2.Name, "ATH_DCL_DRAW_023", "Rahmenbreite"));
			RSC_MAP.Add(new CtrlResourceItem(btn_width_equal.Name, "ATH_ELEM_020", "Alle gleich"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox4.Name, "ATH_DCL_DRAW_029", "Überschlag"));
			RSC_MAP.Add(new CtrlResourceItem(btn_over_equal.Name, "ATH_ELEM_020", "Alle gleich"));
			RSC_MAP.Add(new CtrlResourceItem(btn_take.Name, "ATH_DCL_DRAW_120", "Übernehmen"));
			RSC_MAP.Add(new CtrlResourceItem(tab_axis.Name, "ATH_DCL_DRAW_116", "Achsen"));
			RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_DCL_DRAW_116", "Achsen"));
			RSC_MAP.Add(new CtrlResourceItem(chk_colin_equal.Name, "ATH_ELEM_021", "Colinear gleich"));
			RSC_MAP.Add(new CtrlResourceItem(gb10.Name, "ATH_DCL_DRAW_122", "Position"));
			RSC_MAP.Add(new CtrlResourceItem(radio_div_mod.Name, "ATH_DCL_DRAW_124", "Durch Punkt"));
			RSC_MAP.Add(new CtrlResourceItem(radio_is_dlo.Name, "ATH_ELEM_023", "Gleiche Lichte"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_rel.Name, "ATH_DCL_DRAW_125", "Relativ"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_abs.Name, "ATH_DCL_DRAW_113", "Abstand"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_offset.Name, "ATH_DCL_BGR_028", "Verschiebung"));
			RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_DCL_DRAW_022", "Parameter"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_b0_2.Name, "ATH_DCL_DRAW_126", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_depth_2.Name, "ATH_ELEM_022", "Tiefe"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_vt_2.Name, "ATH_DCL_DRAW_127", "Versatz"));
			RSC_MAP.Add(new CtrlResourceItem(chk_all_equal.Name, "ATH_ELEM_020", "Alle gleich"));
			// This entry and some below, such as gb_ig1 and btn_infill, name their control by a
			// literal string rather than through a field's Name.
			RSC_MAP.Add(new CtrlResourceItem("btn_draw", "ATH_CS_ELEM_027", "Darstellung"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_symbol2.Name, "ATH_CS_ELEM_030", "Symbol"));
			RSC_MAP.Add(new CtrlResourceItem("btn_label", "ATH_CS_ELEM_028", "Beschriftung"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_elem.Name, "ATH_CS_ELEM_031", "Element"));
			RSC_MAP.Add(new CtrlResourceItem(chk_is_panel.Name, "ATH_CS_ELEM_032", "Füllung"));
			RSC_MAP.Add(new CtrlResourceItem("btn_dim", "ATH_CS_ELEM_029", "Bemaßung"));
			RSC_MAP.Add(new CtrlResourceItem(chk_dim_outl.Name, "ATH_CS_ELEM_033", "Außenkontur"));
			RSC_MAP.Add(new CtrlResourceItem("btn_frame", "ATH_CS_ELEM_003", "Rahmen"));
			RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "ATH_CS_ELEM_004", "Falztiefe"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_sash.Name, "ATH_CS_ELEM_005", "zu Flügel"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_bottom.Name, "ATH_CS_ELEM_006", "zu Flügel unten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_door.Name, "ATH_CS_ELEM_007", "zu Türflügel unten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_fix.Name, "ATH_CS_ELEM_008", "Glasfalz Rahmen"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_bar.Name, "ATH_CS_ELEM_009", "Glasfalz Rahmensprosse"));
			RSC_MAP.Add(new CtrlResourceItem(gb13.Name, "ATH_CS_ELEM_010", "Einspanung Fassade"));
			RSC_MAP.Add(new CtrlResourceItem(chk_sill_fixing.Name, "ATH_CS_ELEM_026", "Unten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_thick.Name, "ATH_CS_ELEM_011", "Dicke"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_width.Name, "ATH_CS_ELEM_012", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_frame_vt.Name, "ATH_CS_ELEM_013", "Versatz"));
			RSC_MAP.Add(new CtrlResourceItem("btn_sash", "ATH_CS_ELEM_014", "Flügel"));
			RSC_MAP.Add(new CtrlResourceItem("gb_ig1", "ATH_CS_ELEM_015", "Falztiefe"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_sash_frame.Name, "ATH_CS_ELEM_016", "zu Rahmen"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_sash_bottom.Name, "ATH_CS_ELEM_017", "zu Rahmen unten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_sash_door.Name, "ATH_CS_ELEM_018", "zu Türrahmen unten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_sash_fix.Name, "ATH_CS_ELEM_019", "Galsfalz Flügel"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_sash_bar.Name, "ATH_CS_ELEM_020", "Glasfalz Flügelsprosse"));
			RSC_MAP.Add(new CtrlResourceItem("btn_infill", "ATH_CS_ELEM_021", "Füllung"));
			RSC_MAP.Add(new CtrlResourceItem("gb_ig2", "ATH_CS_ELEM_022", "Füllung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_infill_thick.Name, "ATH_CS_ELEM_023", "Dicke"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_infill_inset.Name, "ATH_CS_ELEM_024", "Einstand"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_infill_vt.Name, "ATH_CS_ELEM_025", "Versatz"));
			RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_DCL_BGR_073", "Verwaltung"));
			RSC_MAP.Add(new CtrlResourceItem(gb_prop.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_folder.Name, "ATH_DCL_ST3D_461", "Ordner"));
			RSC_MAP.Add(new CtrlResourceItem(lbl100.Name, "ATH_DCL_ST3D_072", "Name"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_DCL_ST3D_288", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_order.Name, "ATH_DCL_ST3D_289", "Artikel"));
			RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_DCL_BGR_003\\...", "Holen..."));
			RSC_MAP.Add(new CtrlResourceItem(btn_save.Name, "ATH_DCL_BGR_004\\...", "Speichern..."));
			RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_DCL_0000_115\\ <", "Objekt <"));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_ELEM_025", "Als Vorgabe"));
			RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_CS_ELEM_001", "Vorgabe entfernen"));
			RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_460", "Reset"));
			// Runs after the last Add, so the whole map is in place when it is applied to
			// this.Controls.
			upd("RSC", this.Controls);
		}


		/// <summary>
		/// Dialog: TTMAP
		/// </summary>
		void setTooltipMAP()
		{
			// Only the layer and label-generator buttons get tooltips; upd follows the two entries
			// in the same order as in setRscMAP.
			TT_MAP.Add(new CtrlResourceItem(btn_layer.Name, "ATH_MFC_MAT_009", "Layer"));
			TT_MAP.Add(new CtrlResourceItem(btn_txtgen.Name, "ATH_MFC_MAT_011", "Beschriftung"));
			upd("TT", this.Controls);
		}

		/// <summary>
		/// Dialog: HLPMAP
		/// </summary>
		void setHelpMAP()
		{
			// Help text is mapped only for the OK, Cancel and Help buttons.
			HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}


		/// <summary>
		/// btn_elem_plus_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btn_elem_plus_Click(object sender, EventArgs e)
		{
			// Sends the command "elem+" to action0. DlgInit disables this button at its end, so
			// Click fires only once other code has enabled it again.
			action0("elem+");
		}

		/// <summary>
		/// dp_img_MouseDown
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void dp_img_MouseDown(object sender, MouseEventArgs e)
		{
			// Right and middle presses are ignored. The point is stored before action0 so the
			// "img" command can use the press position.
			if (e.Button == MouseButtons.Left)
			{
				m_clickedPoint = new System.Drawing.Point(e.X, e.Y);
				action0("img");
			}
		}

		/// <summary>
		/// radio_weather_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void radio_weather_Click(object sender, EventArgs e)
		{
			// The two view radio buttons each send their own command, so action0 tells the views
			// apart by "weather" and "room".
			action0("weather");
		}

		/// <summary>
		/// radio_room_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void radio_room_Click(object sender, EventArgs e)
		{
			// Room-side counterpart of the "weather" command.
			action0("room");
		}
	}
}
