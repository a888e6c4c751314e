/*
 * Edits the parameters of a stair style kept in the *STAIR_STYLE_EDIT* configuration structure and
 * draws a cross-section preview of the flight, the landing and the beam. ath_stair_style_edit
 * shows the form modally. DlgInit fills the captions and help texts, then ath_stair_style_defaults
 * reads STYLE, MOUNT, LEAD, SIDE and LANDING CONS, finds the matching branch under
 * *ATH_STAIR_STYLES*, fills up to five value rows and three switches, writes the resolved values
 * back and redraws. Control events go through ath_stair_style_action, which stores the change and
 * reruns the defaults; m_defaults_is_running stops those events from re-entering while controls
 * are filled. The static geometry methods read the same structure without needing the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SolriNia;
using SolriNia.Basics;
using SolriNia.Controls;
using SolriNia.Properties;
using Cpl_Net;

namespace SolriNia.Dialoge {
	/// <summary>
	/// Each row is bound by array position to a TILE name (parm1..parm5, toggle1..toggle5,
	/// toggle10..toggle12) that the style's PARM entries refer to, so the rows themselves carry no
	/// parameter key.
	/// </summary>
	public class StairStyleEditDlg : CplForm	{
		/// <summary>
		/// Preview surface; cpl_dcl_image_style_cs() clears its gdx, draws the outlines into it and
		/// zooms to extents each time the defaults are rebuilt.
		/// </summary>
		private CplDisplayImage img_dp;
		private FlowLayoutPanel flowLayoutPanel1;
		private GroupBox gb2;
		private Label path_txt_lbl;
		/// <summary>
		/// Warning panel with icon and message; ath_stair_style_defaults sets it invisible at the
		/// end of every run.
		/// </summary>
		private Panel error_panel;
		private Label error_msg_lbl;
		private PictureBox error_pb;
		/// <summary>
		/// Rows toggle10..toggle12 each hold one on/off switch stored as the integer 1 or 0 under
		/// the mapped parameter; gb2 is hidden when the style maps none of them.
		/// </summary>
		private Panel toggle12_panel;
		private CheckBox toggle12_chk;
		private Label toggle12_txt_lbl;
		private Panel toggle11_panel;
		private CheckBox toggle11_chk;
		private Label toggle11_txt_lbl;
		private Panel toggle10_panel;
		private CheckBox toggle10_chk;
		private Label toggle10_txt_lbl;
		private GroupBox gb1;
		/// <summary>
		/// Rows parm1..parm5 pair a value box with a toggle check box; row i is matched by index
		/// with the arrays built in ath_stair_style_action and ath_stair_style_defaults, so these
		/// fields and those arrays must stay in the same order.
		/// </summary>
		private Panel parm5_panel;
		private Label toggle5_txt_lbl;
		private CheckBox toggle5_chk;
		private cplTextBox parm5_tb;
		private Label parm5_txt_lbl;
		private Panel parm4_panel;
		private Label toggle4_txt_lbl;
		private CheckBox toggle4_chk;
		private cplTextBox parm4_tb;
		private Label parm4_txt_lbl;
		private Panel parm3_panel;
		private Label toggle3_txt_lbl;
		private CheckBox toggle3_chk;
		private cplTextBox parm3_tb;
		private Label parm3_txt_lbl;
		private Panel parm2_panel;
		private Label toggle2_txt_lbl;
		private CheckBox toggle2_chk;
		private cplTextBox parm2_tb;
		private Label parm2_txt_lbl;
		private Panel parm1_panel;
		private Label toggle1_txt_lbl;
		private CheckBox toggle1_chk;
		private cplTextBox parm1_tb;
		private Label parm1_txt_lbl;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls first; m_isInitialized is set only after InitializeComponent has
		/// returned.
		/// </summary>
		public StairStyleEditDlg() : base() {
			// Anforderungen für den Windows Form-Designer
			InitializeComponent();

			m_isInitialized = true;
		}

		/// <summary>
		/// Methode in der Unterklasse überschrieben
		/// </summary>
		public override void DlgInit() {
			// Title comes from resource ATH_CS_STAIR_013 with a German default, then help topic
			// and m_bez are set before the resource and help maps are filled and the controls are
			// loaded.
			setFormText("ATH_CS_STAIR_013"		, "Parameter Stil");
			m_helpTopic = "ath_stair";
			m_bez = "STAIR_STYLE_EDIT";
			// map resource
			setRscMAP();
			// map help
			setHelpMAP();
			// set document
			ath_stair_style_defaults();
		}
		/// <summary>
		/// Ö setRscMAP		: Initialisiert die Map für die Resource. Alle relevanten Control auf diesem Fenster 
		///					  müssen hier kurz beschrieben werden.
		/// </summary>
		private void setRscMAP() {
			// map all with RSC_MAP
			// ControlBez		null			defaultMessage
			RSC_MAP.Add(new CtrlResourceItem(path_txt_lbl.Name, ""														, "description"		));
			// Resource ids for the two group boxes; the third argument is the default message.
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name		  , "ATH_CS_STAIR_045"								, "Parameter"			));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name	      , "ATH_CS_STAIR_046"								, "Schalter"			));
       
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name     , "DLG_001"										, "Ok"						));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name , "DLG_002"										, "Abbrechen"		));
       
			// Called once, after every RSC_MAP entry has been added, with the form's whole
			// Controls collection.
			upd("RSC", Controls);       
		}

		/// <summary>
		/// Ö setHelpMAP	: Initialisiert die Map für die Hilfe.
		/// </summary>
		private void setHelpMAP() {
			// map all with HLP_MAP
			HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name			, "ATH_ES_H_0017"	, "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name	, "ATH_ES_H_0019"	, "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name		, "ATH_ES_H_0020"	, "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

		}
    #region Eventhandling

    /// <summary>
    /// Reacts only when the box is left after an edit: Modified filters out tabbing through
    /// unchanged boxes, so no value is rewritten and the defaults are not rebuilt for a visit
    /// without typing.
    /// </summary>
    private void parm1_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((cplTextBox)sender).Modified) ath_stair_style_action("parm1");
		}
		/// <summary>
		/// Each toggle handler passes its own control name; ath_stair_style_action turns that name
		/// into a parameter key through the TILE entries of the current style.
		/// </summary>
		private void toggle1_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle1");
		}

		private void parm2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((cplTextBox)sender).Modified) ath_stair_style_action("parm2");
		}
		private void toggle2_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle2");
		}

		private void parm3_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((cplTextBox)sender).Modified) ath_stair_style_action("parm3");
		}
		private void toggle3_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle3");
		}

		private void parm4_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((cplTextBox)sender).Modified) ath_stair_style_action("parm4");
		}
		private void toggle4_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle4");
		}

		private void parm5_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			if (((cplTextBox)sender).Modified) ath_stair_style_action("parm5");
		}
		private void toggle5_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle5");
		}

		/// <summary>
		/// The switches toggle10..toggle12 have no value box; their keys select the third branch of
		/// ath_stair_style_action.
		/// </summary>
		private void toggle10_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle10");
		}

		private void toggle11_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle11");
		}
		private void toggle12_chk_CheckedChanged(object sender, System.EventArgs e) {
			ath_stair_style_action("toggle12");
		}

		/// <summary>
		/// Applies one control change to the PARM directory of *STAIR_STYLE_EDIT*. It rebuilds the
		/// style path and the TILE map s2p exactly as ath_stair_style_defaults does, handles a
		/// value, toggle or switch change, and then reruns ath_stair_style_defaults so controls and
		/// preview reflect what is stored. An unknown key falls through all three branches and
		/// changes nothing.
		/// </summary>
		private void ath_stair_style_action(String key) {
			// ath_stair_style_defaults sets Checked and box values, which raise these events
			// again; this flag makes those nested calls return at once, so half-filled controls
			// are never written back and the refresh does not recurse.
			if (m_defaults_is_running) return;
			// read the *STAIR_STYLE_EDIT* structure
			String style = "", mount = "", lead = "", side = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "STYLE" }, ref style);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "MOUNT" }, ref mount);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LEAD" }, ref lead);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "SIDE" }, ref side);
			DataItem parms = Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
			String landingCons = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref landingCons);
			// The style tree has no FLOOR branch, so a FLOOR landing is looked up under WALL.
			// Example: CONS FLOOR with STYLE_01, STRING, LIN, DEPART gives the path
			// *ATH_STAIR_STYLES*, STYLE_01, STRING, LIN, DEPART, WALL.
			landingCons = (landingCons == "FLOOR") ? "WALL" : landingCons;
			object[] stylePath = { "*ATH_STAIR_STYLES*", style, mount, lead, side, landingCons };
 
			// s2p maps each TILE name such as parm1 or toggle10 to the key of the style parameter
			// that names it; a style without a PARM directory leaves it empty and every later
			// lookup keeps parm at its initial empty string.
			DataItem s2p = new DataItem();
			DataItem parmKeyDir = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, "PARM"));
			object[] parmKeys = new object[0];
			if (parmKeyDir != null)
				parmKeyDir.getKeyList(ref parmKeys);
			// The foreach casts every key object to string, so a key of another type throws
			// InvalidCastException.
			foreach (string p in parmKeys) {
				String tilep = "";
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", p, "TILE" }), ref tilep);
				s2p.set(tilep, p);
			}

			// Parallel arrays: the same index in parmStrs, parmBoxes, toggleStrs and toggleChcks
			// refers to one row, and in toggle2Strs and toggle2Chck to one switch.
			String[] parmStrs = {"parm1", "parm2", "parm3", "parm4", "parm5"}; 
			cplTextBox[] parmBoxes = { parm1_tb, parm2_tb, parm3_tb, parm4_tb, parm5_tb } ;
			String[] toggleStrs = { "toggle1", "toggle2", "toggle3", "toggle4", "toggle5" }; 
			CheckBox[] toggleChcks = {toggle1_chk, toggle2_chk, toggle3_chk, toggle4_chk, toggle5_chk};
			String[] toggle2Strs = { "toggle10", "toggle11", "toggle12"}; 
			CheckBox[] toggle2Chck = { toggle10_chk, toggle11_chk, toggle12_chk };
		
			// Value edit: the box's edit flags are set again from the style before reading, so the
			// typed text is parsed with the current TYPE, DEC precision and unit format.
			if (key == "parm1" || key == "parm2" || key == "parm3" || key == "parm4" || key == "parm5" ) {
				int idx = CplArray.IndexOf<string>(parmStrs, key);
				String parm = "";
				s2p.get(key, ref parm);
				double v = 0.0;
				// v starts at 0.0 and receives the value currently stored under PARM for this
				// parameter.
				Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, ref v);
				int valid = 0;
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALID" }), ref valid);
				String type = "";
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "TYPE" }), ref type);
				int dec = 0;
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "DEC" }), ref dec);
				cplEditProp prop = new cplEditProp();
				prop.baseUnits = lUnit.kMillimeter;
				prop.format = (lFormat)getFormat();
				// TYPE letters F, I, A and S select float, integer, angle and string input; any
				// other letter leaves prop.type at its default.
				if (type == "F") prop.type = cplTextBox.type.kFloat;
				else if (type == "I") prop.type = cplTextBox.type.kInt;
				else if (type == "A") prop.type = cplTextBox.type.kAngle;
				else if (type == "S") prop.type = cplTextBox.type.kString;
				// Bit 64 is always OR-ed into the VALID flags from the style.
				prop.flag = valid | 64;
				prop.prec = dec;
				parmBoxes[idx].setEditFlags(prop);
				// tmp starts as the stored value, getVal replaces it with the parsed box content
				// and setVal shows it again in normalized form. Example: stored 250, typed 260:
				// tmp is 260, differs from v, is saved and the defaults rebuilt; retyping 250
				// writes nothing.
				double tmp = v;
				parmBoxes[idx].getVal(ref tmp);
				parmBoxes[idx].setVal(tmp);
				if (tmp != v) {
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, tmp);
					// set defaults
					ath_stair_style_defaults();
				}
			} else if (key == "toggle1" || key == "toggle2" || key == "toggle3" || key == "toggle4" || key == "toggle5") {
				// Toggle on a value row: checked stores null for the parameter, unchecked stores a
				// number. That number is read from *STAIR_STYLE_EDIT* along the style's
				// DEFAULT_PATH, or from the style's DEFAULT when DEFAULT_PATH is empty or that
				// read fails.
				int idx = CplArray.IndexOf<string>(toggleStrs, key);
				String parm = "";
				s2p.get(parmStrs[idx], ref parm);
				string[] defaultParmPath = new string[0];
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "DEFAULT_PATH" }), ref defaultParmPath);
				bool ok = false;
				double defaultParmValue = 0;
				// DEFAULT_PATH is relative to *STAIR_STYLE_EDIT*; a path FLIGHT, PROP, S is read
				// as *STAIR_STYLE_EDIT*, FLIGHT, PROP, S.
				if (defaultParmPath.Length > 0) ok = Cpl_Net.Main.cfgGet(CplArray.Append<string>(new string[] { "*STAIR_STYLE_EDIT*" }, defaultParmPath), ref defaultParmValue);
				if (!ok)
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "DEFAULT" }), ref defaultParmValue);
				// With null stored, the next defaults run finds nothing under PARM for this key
				// and takes the style's VALUE entry instead.
				Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, (toggleChcks[idx].Checked) ? null : (object)defaultParmValue);

				// set defaults
				ath_stair_style_defaults();
			} else if (key == "toggle10" || key == "toggle11" || key == "toggle12") {
				// Switch: stored as integer 1 when checked and 0 when not;
				// ath_stair_style_defaults ticks the box again only for exactly 1.
				int idx = CplArray.IndexOf<string>(toggle2Strs, key);
				string parm = "";
				s2p.get(key, ref parm);
				Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, (toggle2Chck[idx].Checked) ? 1 : 0);

				// set defaults
				ath_stair_style_defaults();
			}
		}

		/// <summary>
		/// Ö ath_stair_style_defaults	: Initialisiert die Bedienelemente nach den Vorgaben.
		/// </summary>
		private void ath_stair_style_defaults() {
			// Rebuilds the whole form from the configuration. The flag is raised first so every
			// Checked and value assignment below is ignored by the event handlers, and lowered
			// only after the preview is drawn.
			m_defaults_is_running = true;

			String style = "", mount = "", lead = "", side = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "STYLE" }, ref style);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "MOUNT" }, ref mount);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LEAD" }, ref lead);
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "SIDE" }, ref side);
			DataItem parms = Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
			// On a first run PARM may be absent; an empty DataItem makes every parms.get fail, so
			// the style's VALUE entries are used.
			if (parms == null) parms = new DataItem();
			String landingCons = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref landingCons);
			// Style lookups use WALL for FLOOR, while the headline below reads the raw CONS again
			// so a FLOOR landing gets its own text.
			landingCons = (landingCons == "FLOOR") ? "WALL" : landingCons;
			object[] stylePath = { "*ATH_STAIR_STYLES*", style, mount, lead, side, landingCons };

			String err = "";
			String path;
			// The LABEL of the style branch, kept in err, ends the headline.
			Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, "LABEL"), ref err);
			path = "";
			// Headline: mount, lead, side and landing kind joined by " - ", each translated with
			// getMsg and its German default; unknown codes give an empty part. Example: STRING,
			// TRAV, ARRIVE, PLATFORM with defaults gives "Wange - Traversen - Austritt -
			// Geschossdecke - " followed by the style label.
			if ("STRING" == mount) path = Cpl_Net.Main.getMsg("ATH_STAIR_122", "Wange");
			else if ("GIRDER" == mount) path = Cpl_Net.Main.getMsg("ATH_STAIR_205", "Holm/Unterzug");
			else if ("LADDER" == mount) path = Cpl_Net.Main.getMsg("ATH_STAIR_206", "Leiterholm");
			else path = "";
			if ("LIN" == lead) path = path + " - " + Cpl_Net.Main.getMsg("ATH_STAIR_237", "Kompakt");
			else if ("TRAV" == lead) path = path + " - " + Cpl_Net.Main.getMsg("ATH_STAIR_238", "Traversen");
			else if ("STEP" == lead) path = path + " - " + Cpl_Net.Main.getMsg("ATH_STAIR_239", "Stufenweise");
			else path = path ?? "";
			path += " - ";
			if ("DEPART" == side) path += Cpl_Net.Main.getMsg("ATH_STAIR_141", "Antritt");
			else if ("ARRIVE" == side) path += Cpl_Net.Main.getMsg("ATH_STAIR_142", "Austritt");
			else path = path ?? "";
			path += " - ";
			String lcons = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "LANDING", "CONS" }, ref lcons);
			// FLOOR is tested on lcons, the raw CONS, while the other kinds are tested on
			// landingCons, where FLOOR already became WALL; testing FLOOR first keeps it from
			// showing the WALL text.
			if ("FLOOR" == lcons) path += Cpl_Net.Main.getMsg("ATH_STAIR_201", "Fussboden");
			else if ("WALL" == landingCons) path += Cpl_Net.Main.getMsg("ATH_STAIR_251", "Wand");
			else if ("PLATFORM" == landingCons) path += Cpl_Net.Main.getMsg("ATH_STAIR_202", "Geschossdecke");
			else if ("LANDING" == landingCons) path += Cpl_Net.Main.getMsg("ATH_STAIR_143", "Zwischenpodest");
			else path = path ?? "";
			path += " - ";
			path += err;
			DataItem s2p = new DataItem();
			DataItem parmKeyDir = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, "PARM"));
			object[] parmKeys = new object[0];
			if (parmKeyDir != null)
				parmKeyDir.getKeyList(ref parmKeys);
			// Same TILE map as in ath_stair_style_action, built from the same style path.
			foreach (string p in parmKeys) {
				string tilep = "";
				Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", p, "TILE" }), ref tilep);
				s2p.set(tilep, p);
			}

			path_txt_lbl.Text = path;

			String[] parmStrs = {"parm1", "parm2", "parm3", "parm4", "parm5"}; 
			cplTextBox[] parmBoxes = { parm1_tb, parm2_tb, parm3_tb, parm4_tb, parm5_tb } ;
			Label[] parmLabels = { parm1_txt_lbl, parm2_txt_lbl, parm3_txt_lbl, parm4_txt_lbl, parm5_txt_lbl } ;
			CheckBox[] toggleChcks = {toggle1_chk, toggle2_chk, toggle3_chk, toggle4_chk, toggle5_chk};
			Label[] toggleLabels = { toggle1_txt_lbl, toggle2_txt_lbl, toggle3_txt_lbl, toggle4_txt_lbl, toggle5_txt_lbl} ;
			Panel[] pPanels = {parm1_panel, parm2_panel, parm3_panel, parm4_panel, parm5_panel};
			
			String[] toggle2Strs = { "toggle10", "toggle11", "toggle12" };
			CheckBox[] toggle2Chck = { toggle10_chk, toggle11_chk, toggle12_chk };
			Label[] toggle2Labels = { toggle10_txt_lbl, toggle11_txt_lbl, toggle12_txt_lbl }; 
			Panel[] p2Panels = {toggle10_panel, toggle11_panel, toggle12_panel};
			bool displayAtLeastOne = false;
			// A value row is shown only when some style parameter names its TILE; gb1 is shown
			// when at least one row is.
			for (int i = 0; i < parmStrs.Length; i++) {
				string key = parmStrs[i];
				string parm = "";
				s2p.get(key, ref parm);
				if (parm.Length > 0) {
					pPanels[i].Visible = true;
					displayAtLeastOne = true;
					string stringVal = "";
					int intVal = 0;
					double doubleVal = 0;
					// The stored value is probed as string, integer and double; when none succeeds
					// the style's VALUE is probed the same three ways. Which reads succeed decides
					// what is written back and how the row looks.
					bool getStringVal = parms.get(parm, ref stringVal);
					bool getIntVal = parms.get(parm, ref intVal);
					bool getDoubleVal = parms.get(parm, ref doubleVal); 
					if (!getStringVal && !getIntVal && !getDoubleVal) {
						getStringVal = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALUE" }), ref stringVal);
						getIntVal = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALUE" }), ref intVal);
						getDoubleVal = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALUE" }), ref doubleVal);
					}
					string[] parmDefaultPath = new string[0];
					// The number found through DEFAULT_PATH is shown only in a row whose value
					// read as string only; with an empty DEFAULT_PATH it stays 0.
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "DEFAULT_PATH" }), ref parmDefaultPath);
					double parmDefaultValue = 0;
					if (parmDefaultPath.Length > 0) Cpl_Net.Main.cfgGet(CplArray.Append<string>(new string[] { "*STAIR_STYLE_EDIT*" }, parmDefaultPath), ref parmDefaultValue);
					
					int valid = 0;
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALID" }), ref valid);
					String type = "";
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "TYPE" }), ref type);
					int dec = 0;
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "DEC" }), ref dec);

					// The resolved value is written back under PARM, string before integer before
					// double, so every shown parameter exists in *STAIR_STYLE_EDIT* after a run
					// and is part of what ath_stair_style_edit returns.
					if (getStringVal) {
						Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, stringVal);
					} else if (getIntVal) {
						Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, intVal);
					} else if (getDoubleVal) {
						Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, doubleVal);
					}
					string tmpLabel = "";
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "LABEL" }), ref tmpLabel);
					parmLabels[i].Text = tmpLabel;

					// A non-empty TOGGLE text in the style enables the row's check box and becomes
					// its caption; without one the box is disabled and the caption cleared.
					string toggle = "";
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "TOGGLE" }), ref toggle);
						
					if (toggle.Length > 0) {
						toggleChcks[i].Enabled = true;
						toggleLabels[i].Text = toggle;
					} else {
						toggleChcks[i].Enabled = false;
						toggleLabels[i].Text = "";
					}

					// Edit flags are built the same way as in ath_stair_style_action, so display
					// and parsing agree.
					cplEditProp prop = new cplEditProp();
					prop.baseUnits = lUnit.kMillimeter;
					if (type == "F") prop.type = cplTextBox.type.kFloat;
					else if (type == "I") prop.type = cplTextBox.type.kInt;
					else if (type == "A") prop.type = cplTextBox.type.kAngle;
					else if (type == "S") prop.type = cplTextBox.type.kString;
					prop.format = (lFormat)getFormat();
					prop.flag = valid | 64;
					prop.prec = dec;
					
					parmBoxes[i].setEditFlags(prop);
					// Numeric value: box enabled with that value and toggle unchecked, integer
					// preferred when both numeric reads succeed. String only: box disabled showing
					// the DEFAULT_PATH number, toggle checked. When nothing was read, box and
					// toggle keep their earlier state.
					if (getStringVal || getIntVal || getDoubleVal) {
						if (getIntVal || getDoubleVal) {
							parmBoxes[i].setVal((getIntVal) ? intVal : doubleVal);
							parmBoxes[i].Enabled = true;
							toggleChcks[i].Checked = false;
						} else {
							parmBoxes[i].setVal(parmDefaultValue);
							parmBoxes[i].Enabled = false;
							toggleChcks[i].Checked = true;
						}
					}
				} else {
					// Rows the style does not use are hidden but keep their last contents.
					pPanels[i].Visible = false;
				}
			}
			gb1.Visible = displayAtLeastOne;

			// Switches read integers only: stored value first, else the style's VALUE, else 0. The
			// value is always written back and the box ticked only for 1; a VALUE of 2 is stored
			// as 2 and shows unticked.
			displayAtLeastOne = false;
			for (int i = 0; i < toggle2Strs.Length; i++) {
				string key = toggle2Strs[i];
				string parm = "";
				s2p.get(key, ref parm);
				if (parm.Length > 0) {
					p2Panels[i].Visible = true;
					displayAtLeastOne = true;
					int intVal = 0;
					bool getIntVal = parms.get(parm, ref intVal);
					if (!getIntVal) {
						getIntVal = Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "VALUE" }), ref intVal);
					}
					
					Cpl_Net.Main.cfgSet(new object[] { "*STAIR_STYLE_EDIT*", "PARM", parm }, intVal);
					string tmpLabel = "";
					Cpl_Net.Main.cfgGet(CplArray.Append<object>(stylePath, new object[] { "PARM", parm, "LABEL" }), ref tmpLabel);
					toggle2Labels[i].Text = tmpLabel;
					toggle2Chck[i].Checked = (intVal == 1);
					toggle2Chck[i].Enabled = true;
				} else {
					p2Panels[i].Visible = false;
				}
			}
			gb2.Visible = displayAtLeastOne;

			error_panel.Visible = false;
			// Redrawn last, from the values just written back, and before the flag is lowered.
			this.cpl_dcl_image_style_cs();
			m_defaults_is_running = false;
		}

		/// <summary>
		/// Shows the form modally and returns the PARM directory of *STAIR_STYLE_EDIT* on OK, null
		/// for any other result; writes made while the form was open stay in the configuration in
		/// both cases.
		/// </summary>
		public static DataItem ath_stair_style_edit() {
			StairStyleEditDlg dlg = new StairStyleEditDlg();
			DataItem s2f = null;
			if (dlg.ShowDialog() == DialogResult.OK) {
				s2f = Cpl_Net.Main.cfgGet(new object[] { "*STAIR_STYLE_EDIT*", "PARM" });
			} 
			return s2f;
		}

    #endregion
    /// <summary>
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose( bool disposing ) {
			// Designer components are released only on explicit disposal; the base form is
			// disposed in every case.
			if( disposing )	{
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    /// <summary>
    /// Instance refresh of the preview: clear, draw through the static overload, then zoom to the
    /// new extents.
    /// </summary>
    public void cpl_dcl_image_style_cs() {
			img_dp.gdx().clear();
			cpl_dcl_image_style_cs(img_dp.gdx());
			img_dp.zoomExtents();
		}
		/// <summary>
		/// Draws the outlines from cpl_stair_style_cs_vll into gdx and returns without drawing when
		/// that yields null. Steps and beam top and bottom lines use COLOR_AXIS, the neighbouring
		/// landing COLOR_AUX, beam outlines COLOR_HL, and girder traverses are drawn as regions.
		/// </summary>
		public static void cpl_dcl_image_style_cs(Gdx gdx) {
			DataItem vl2k = cpl_stair_style_cs_vll();
			if (vl2k == null) return;
			VertexArray fl_vl = new VertexArray();
			Vertex2Array lin_vl = new Vertex2Array();
			// Each color is packed into a draw flag by GdxBasics.flag_make with 0 as first
			// argument.
			uint COLOR_HL = GdxBasics.flag_make(0, Gdx.color.COLOR_HL);
			uint COLOR_AXIS = GdxBasics.flag_make(0, Gdx.color.COLOR_AXIS);
			uint COLOR_AUX = GdxBasics.flag_make(0, Gdx.color.COLOR_AUX);

			// STEPS and PLATFORM hold several polylines; each one is drawn on its own.
			if (vl2k.get("STEPS", ref lin_vl))
				for (int i = 0; i < lin_vl.len(); i++)
					gdx.imageVl(null, COLOR_AXIS, lin_vl.getVertexArray(i));
			if (vl2k.get("PLATFORM", ref lin_vl))
				for (int i = 0; i < lin_vl.len(); i++)
					gdx.imageVl(null, COLOR_AUX, lin_vl.getVertexArray(i));

			// Single polylines are drawn only when present and non-empty; fl_vl is reused for
			// every key.
			if (vl2k.get(new string[] { "LANDING", "TOP" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
			if (vl2k.get(new string[] { "LANDING", "BOT" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);

			// Only the keys of the current mount hold data, because cpl_stair_style_cs_vll stores
			// its results under the mount name.
			if (vl2k.get(new string[] { "STRING", "VL" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_HL, fl_vl);
			if (vl2k.get(new string[] { "STRING", "TOP" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
			if (vl2k.get(new string[] { "STRING", "BOT" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
           
			if (vl2k.get(new string[] { "LADDER", "VL" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_HL, fl_vl);
			if (vl2k.get(new string[] { "LADDER", "TOP" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
			if (vl2k.get(new string[] { "LADDER", "BOT" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);

			if (vl2k.get(new string[] { "GIRDER", "VL" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_HL, fl_vl);
			if (vl2k.get(new string[] { "GIRDER", "TOP" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
			if (vl2k.get(new string[] { "GIRDER", "BOT" }, ref fl_vl) && fl_vl.len() > 0)
				gdx.imageVl(null, COLOR_AXIS, fl_vl);
			// Each traverse polyline is wrapped in its own Vertex2Array and drawn as a region with
			// flag COLOR_AUX | 1.
			if (vl2k.get(new string[] { "GIRDER", "TRAV" }, ref lin_vl))
				for (int i = 0; i < lin_vl.len(); i++)
					gdx.imageReg(null, COLOR_AUX | 1, new Vertex2Array(lin_vl.getVertexArray(i)));

		}
		/// <summary>
		/// Renders into a fresh Gdx and wraps its display list; returns null when nothing was
		/// drawn, for example when the edit structure is missing.
		/// </summary>
		public static GdxInterface cpl_dcl_image_style_cs_interface() {
			GdxInterface gi = null;
			Gdx gdx = new Gdx();
			cpl_dcl_image_style_cs(gdx);
			if (gdx.lenGet() > 0) {
				gi = new GdxInterface();
				gi.setDisplayList(gdx.getDisplayList());
			}
			return gi;
		}

		/// <summary>
		/// Computes the preview geometry: STEPS, PLATFORM and, for STRING, LADDER or GIRDER, the
		/// keys mount VL, TOP and BOT (GIRDER also TRAV) plus LANDING TOP, BOT and VL. Returns null
		/// when the structure, FLIGHT or LANDING is missing, and an empty DataItem when SIDE is
		/// neither DEPART nor ARRIVE.
		/// </summary>
		public static DataItem cpl_stair_style_cs_vll() {
			DtaFilePointer fp = DtaFilePointer.open(DtaType.kCfg, DtaFilePointer.kRead, "*STAIR_STYLE_EDIT*");
			if (fp == null) return null;
			int? count = null;
			String style = "", mount = "", lead = "", side = "";
			int i = 0;
			// count comes from the C entry and stays null when there is none; it chooses which
			// neighbouring landing of the stair object is drawn.
			if (fp.lobjGet("C", ref i))
				count = i;
			fp.get("STYLE", ref style);
			fp.get("MOUNT", ref mount);
			fp.get("LEAD", ref lead);
			fp.get("SIDE", ref side);
			DataItem parm2flt = fp.get("PARM");
			DataItem fli_s2data = fp.get("FLIGHT");
			DataItem lnd_s2data = fp.get("LANDING");
			// The pointer is closed right after reading; all later work uses the DataItems
			// returned by get.
			DtaFilePointer.close(ref fp);
			if (fli_s2data == null || lnd_s2data == null) return null;
			DataItem vl2k = new DataItem();
			bool depart = (side == "DEPART");
			if (!(side == "ARRIVE") && !depart) return vl2k;
			//## get the parameters from flight
			double a = 0.0, s = 0.0, u = 0.0, a_thick = 0.0, s_thick = 0.0;
			String step = "";
			bool s_inter = false;
			double ang = 0.0, a_fix = 0.0;
			bool is_a_fix = false;
			fli_s2data.get(new string[] { "PROP", "A" }, ref a);
			fli_s2data.get(new string[] { "PROP", "S" }, ref s);
			fli_s2data.get(new string[] { "PROP", "U" }, ref u);
			fli_s2data.get(new string[] { "PROP", "A_THICK" }, ref a_thick);
			fli_s2data.get(new string[] { "PROP", "S_THICK" }, ref s_thick);
			bool step_a = fli_s2data.get("STEP", ref step) && step == "A";
			fli_s2data.get(new string[] { "PROP", "S_INTER" }, ref s_inter);
			fli_s2data.get("ANG", ref ang);
			fli_s2data.get(new string[] { "PROP", "A_FIX" }, ref a_fix);
			fli_s2data.get(new string[] { "PROP", "IS_A_FIX" }, ref is_a_fix);
			//## get the params from the landing
			String cons = "";
			if (lnd_s2data.get("CONS", ref cons) && cons == "FLOOR") cons = "WALL";
			// thick starts at a_thick; for any CONS other than LANDING the landing's THICK and DX
			// replace it and the 0 default.
			double thick = a_thick;
			double dx = 0;
			if (cons != "LANDING") {
				lnd_s2data.get("THICK", ref thick);
				lnd_s2data.get("DX", ref dx);
			}
			double floor = 0, wall = 0;
			lnd_s2data.get("FLOOR", ref floor);
			lnd_s2data.get("WALL", ref wall);
			//## calculate first steps
			Point3d main_stair_origin = new Point3d();
			Vertex2Array fll = new Vertex2Array();
			// Departing, lshift equals step_a and rshift its negation; arriving, the other way
			// round.
			bool lshift = (depart) ? step_a : !step_a; // true/false shifts to left | false/true shifts to right
			bool rshift = (depart) ? !step_a : step_a;
			// The landing kind belongs to the edited side: departing the flight starts at cons and
			// ends at a LANDING, arriving it starts at a LANDING and ends at cons.
			String fllCons = (depart) ? cons : "LANDING";
			String lndCons = (depart) ? "LANDING" : cons;
			double lndThick = thick;
			// fshift: departing, shifted left, starting at a WALL and floor thinner than a_thick.
			// Example: floor 20 and a_thick 40 give true; floor 40 gives false.
			bool fshift = depart && lshift && fllCons == "WALL"  && floor < a_thick;
			// wshift: arriving, not shifted right, ending at a WALL, and wall minus the run offset
			// (a_fix - a with is_a_fix, else u) below s_thick. Example: wall 50, u 30, s_thick 40:
			// 20 < 40 gives true.
			bool wshift = !depart && !rshift && lndCons == "WALL"  && wall - ((is_a_fix) ? a_fix - a : u) < s_thick;
			// Fills fll with the step outlines from the flight's PROP directory and returns a
			// reference point, passing 1 and all shift flags.
			Point3d ref_pt3 = StairDlg.cpl_stair_calc_steps(ref fll, fli_s2data.get("PROP"), fllCons, lndThick, lndCons, s, lshift, rshift, 1, fshift, wshift);

			// Arriving, fll is moved by the reference point scaled by -1, putting that point on
			// the origin of the frame fl_pt and at_pt use.
			if (!depart) fll.move(ref_pt3.asVector().scale(-1));
			Point3d fl_pt, at_pt;
			// Departing with step_a and is_a_fix false: at_pt = (a + u + s_thick, -a_thick), fl_pt
			// = (a, s); without step_a at_pt = (u + s_thick, -a_thick), fl_pt = (0, s). Example u
			// 30, s_thick 40, a_thick 40, s 180, no step_a: at_pt (70, -40), fl_pt (0, 180). With
			// is_a_fix and s_inter the s_thick term is dropped.
			if (depart) {
				at_pt = (step_a) ? new Point3d(((is_a_fix) ? a_fix : a + u) + ((is_a_fix && s_inter) ? 0 : s_thick), -a_thick) :
					new Point3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), -a_thick);
				fl_pt = new Point3d((step_a) ? a : 0, s);
			} else {
				// Arriving: fl_pt lies at x = -a (or -a_fix) with step_a, else at the origin;
				// at_pt is fl_pt moved by run offset plus s_thick in x and by -(s + a_thick) in y.
				fl_pt = new Point3d((step_a) ? -((is_a_fix) ? a_fix : a) : 0, 0);
				at_pt = fl_pt.move(new Vector3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), -(s + a_thick)));
			}
			vl2k.set("STEPS", fll);

			// Used only when exactly two points come back: element 1 departing, element 0
			// arriving; otherwise main_stair_origin stays a default Point3d.
			ArrayList gVllExtmax = Cpl_Net.Main.gVllExtmax(fll);
			if (gVllExtmax != null && gVllExtmax.Count == 2) main_stair_origin = (Point3d)gVllExtmax[(depart) ? 1 : 0];

			Ename obj = new Ename();
			// The neighbouring landing is drawn only when editObj finds a STAIR object; it is C -
			// 1 departing and C + 1 arriving, read with the opposite side name.
			if (Cpl_Net.Main.editObj(ref obj, "STAIR")) {
				DtaFilePointer fp_stair = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj);
				if (fp_stair != null) {
					Vertex2Array lvl = cpl_stair_landing_cs_vll(fp_stair, (count.HasValue) ? (int?)((depart) ? count.Value - 1 : count.Value + 1) : count, (depart) ? "ARRIVE" : "DEPART");
					vl2k.set("PLATFORM", lvl);
					DtaFilePointer.close(ref fp_stair);
				}
			}

			//## get the dim /app of the beam elemnt
			if (mount == "STRING" || mount == "LADDER" || mount == "GIRDER") {
				// Beam outlines come from cpl_stair_calc_beam_join; when it yields nothing or no
				// directory, only STEPS and PLATFORM are returned.
				DataItem stair = cpl_stair_calc_beam_join();
				if (stair == null || !stair.isDir()) return vl2k;
				VertexArray fl_vl = new VertexArray();
				VertexArray lnd_vl = new VertexArray();
				VertexArray lnd_top = new VertexArray();
				VertexArray lnd_bot = new VertexArray();
				if (!(stair == null) && stair.isDir()) {
					// The flight outline is read under the mount name; keys missing in stair leave
					// the empty arrays in place.
					stair.get(new string[] { "FLIGHT", mount }, ref fl_vl);
					stair.get(new string[] { "LANDING", "TOP" }, ref lnd_top);
					stair.get(new string[] { "LANDING", "BOT" }, ref lnd_bot);
					stair.get(new string[] { "LANDING", "VL" }, ref lnd_vl);
				}
				VertexArray lnd_line = null;
				VertexArray vrset_bot = null;
				Vertex2Array lin_vl = null;

				//## calc the top line of the beam
				if (mount == "STRING") {
					double thickTop = 0.0, thickBot = 0.0;
					fli_s2data.get(new string[] { "BEAM", mount, "TOP" }, ref thickTop);
					fli_s2data.get(new string[] { "BEAM", mount, "BOT" }, ref thickBot);
					double height = 0;
					bool is_bot = false;
					DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
					if (def != null) {
						def.lobjGet("IS_BOT", ref is_bot);
						def.lobjGet("HEIGHT", ref height);
						DtaFilePointer.close(ref def);
					}
					double ang_90 = Math.PI / 2;
					Point3d origin = Cpl_Net.Main.polar(fl_pt, ang + ang_90, thickTop);
					Point3d zorigin = (is_bot) ? Cpl_Net.Main.polar(at_pt, ang - ang_90, thickBot) : Cpl_Net.Main.polar(fl_pt, ang - ang_90, height);
					Point3d p1_lfl = new Point3d();
					Point3d p1_rfl = new Point3d();
					Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), fl_vl.getVertex(0).p1, fl_vl.getVertex(0).p2, false, ref p1_lfl);
					Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p1_rfl);
					lnd_line = new VertexArray(new Vertex(p1_lfl, p1_rfl));
					Point3d p2_lfl = new Point3d();
					Point3d p2_rfl = new Point3d();
					Cpl_Net.Main.inters(zorigin, Cpl_Net.Main.polar(zorigin, ang, 1), fl_vl.getVertex(-1).p1, fl_vl.getVertex(-1).p2, false, ref p2_lfl);
					Cpl_Net.Main.inters(zorigin, Cpl_Net.Main.polar(zorigin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p2_rfl);
					vrset_bot = new VertexArray(new Vertex(p2_lfl, p2_rfl));

					// correct the flight vertex
					fl_vl.setStartPoint(p1_lfl);
					fl_vl.setEndPoint(p2_lfl);
				} else if (mount == "LADDER") {
					double ladder_height = 0.0, ladder_off = 0.0;
					fli_s2data.get(new string[] { "BEAM", mount, "OFF" }, ref ladder_off);
					DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
					if (def != null) {
						def.lobjGet("HEIGHT", ref ladder_height);
						DtaFilePointer.close(ref def);
					}
					//## calc the z_right vertexarray
					double ang_90 = Math.PI / 2;
					// LADDER: centred on the midpoint of fl_pt and at_pt, top edge moved by half
					// HEIGHT plus OFF at ang + 90 degrees, bottom edge HEIGHT below it. Example
					// HEIGHT 200, OFF 10: top 110 above the midpoint, bottom 90 below. fl_vl is
					// not trimmed here.
					Point3d pl2x = new Vertex(fl_pt, at_pt).mid();
					Point3d ladder_origin = Cpl_Net.Main.polar(pl2x, ang + ang_90, 0.5 * ladder_height + ladder_off);
					Point3d zorigin = Cpl_Net.Main.polar(ladder_origin, ang - ang_90, ladder_height);
					Point3d p1_lfl = new Point3d();
					Point3d p1_rfl = new Point3d();
					Cpl_Net.Main.inters(ladder_origin, Cpl_Net.Main.polar(ladder_origin, ang, 1), fl_vl.getVertex(0).p1, fl_vl.getVertex(0).p2, false, ref p1_lfl);
					Cpl_Net.Main.inters(ladder_origin, Cpl_Net.Main.polar(ladder_origin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p1_rfl);
					lnd_line = new VertexArray(new Vertex(p1_lfl, p1_rfl));
					Point3d p2_lfl = new Point3d();
					Point3d p2_rfl = new Point3d();
					Cpl_Net.Main.inters(zorigin, Cpl_Net.Main.polar(zorigin, ang, 1), fl_vl.getVertex(-1).p1, fl_vl.getVertex(-1).p2, false, ref p2_lfl);
					Cpl_Net.Main.inters(zorigin, Cpl_Net.Main.polar(zorigin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p2_rfl);
					vrset_bot = new VertexArray(new Vertex(p2_lfl, p2_rfl));
				} else {
					// GIRDER: HEIGHT and BOT come from the stair object's DEFAULT, BEAM, GIRDER;
					// the drawing depends on LEAD.
					double height = 0.0, bot = 0.0;
					DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
					if (def != null) {
						def.lobjGet("HEIGHT", ref height);
						def.lobjGet("BOT", ref bot);
						DtaFilePointer.close(ref def);
					}
					//## calc the lnd_line
					if (lead == "LIN") {
						double ang_90 = Math.PI / 2;
						Point3d origin = Cpl_Net.Main.polar(at_pt, ang - ang_90, bot);
						Point3d p2_lfl = new Point3d();
						Point3d p2_rfl = new Point3d();
						Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), fl_vl.getVertex(-1).p1, fl_vl.getVertex(-1).p2, false, ref p2_lfl);
						Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p2_rfl);
						vrset_bot = new VertexArray(new Vertex(p2_lfl, p2_rfl));
						Point3d pt = new Point3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), ((depart && !step_a) ? -s : 0) - a_thick);
						if (depart && !step_a) pt = pt.move(fl_pt.asVector());
						lnd_line = new VertexArray();
						// Each pass appends pt to pt + vct0, then pt + vct1. Example departing,
						// step_a, a 280, s 180, start (70, -40): (70,-40), (350,-40), (350,140),
						// (630,140), (630,320). Arriving, scale(-1) is applied to both vectors.
						for (int j = 0; j < 2; j++) {
							Vector3d vct0 = step_a ? new Vector3d(a, 0) : new Vector3d(0, s);
							Vector3d vct1 =  new Vector3d(a, s);
							if (!depart) {
								vct0.scale(-1);
								vct1.scale(-1);
							}
							Point3d pt0 = pt.move(vct0);
							Point3d pt1 = pt.move(vct1);
							lnd_line.append(new Vertex(pt, pt0));
							lnd_line.append(pt1);
							pt = new Point3d(pt1);
						}
						// A left shift at a WALL drops the first segment; arriving without step_a
						// at a WALL the start x is set to the x of fl_vl's first point.
						if (lshift && cons == "WALL") lnd_line.remove(0);
						if (!depart && !step_a && cons == "WALL")
							lnd_line.setStartPoint(new Point3d(fl_vl.getVertex(0).p1.x, lnd_line.getVertex(0).p2.y));
						// Top line and flight outline start at the point gVxIntNear returns for
						// their first segments with the origin as reference; departing, the flight
						// end also moves onto the bottom line.
						Point3d vxint0 = Cpl_Net.Main.gVxIntNear(lnd_line.getVertex(0), fl_vl.getVertex(0), Point3d.kOrigin);
						lnd_line.setStartPoint(vxint0);
						fl_vl.setStartPoint(vxint0);
						if (depart) {
							Point3d vxint1 = Cpl_Net.Main.gVxIntNear(vrset_bot.getVertex(0), fl_vl.getVertex(-1), Point3d.kOrigin);
							fl_vl.setEndPoint(vxint1);
						}
					} else if (lead == "TRAV") {
						double ang_90 = Math.PI / 2;
						Point3d origin = Cpl_Net.Main.polar(at_pt, ang - ang_90, bot);
						Point3d p2_lfl = new Point3d();
						Point3d p2_rfl = new Point3d();
						Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), fl_vl.getVertex(-1).p1, fl_vl.getVertex(-1).p2, false, ref p2_lfl);
						Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p2_rfl);
						vrset_bot = new VertexArray(new Vertex(p2_lfl, p2_rfl));
						Point3d p1_lfl = new Point3d();
						Point3d p1_rfl = new Point3d();
						Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), fl_vl.getVertex(0).p1, fl_vl.getVertex(0).p2, false, ref p1_lfl);
						Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), main_stair_origin, main_stair_origin.move(Vector3d.kYAxis), false, ref p1_rfl);
						lnd_line = new VertexArray(new Vertex(p1_lfl, p1_rfl));
						lin_vl = new Vertex2Array();
						Point3d pt = new Point3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), ((!depart && step_a) ? 0 : -s) - a_thick);
						// Arriving with is_a_fix and step_a the start moves left by a_fix - a.
						if (!depart && is_a_fix && step_a) pt.x -= (a_fix - a);
						if (depart && !step_a) pt = pt.move(fl_pt.asVector());

						// Arriving without step_a at a PLATFORM or LANDING, an extra triangle
						// joins pt to the top line's first point.
						if ((cons == "PLATFORM" || cons == "LANDING") && !depart && !step_a) {
							Point3d p34 = new Point3d(lnd_line.getVertex(0).p1);
							Point3d p33 = new Point3d(pt.x, p34.y);
							VertexArray vr = new VertexArray(new Vertex(pt, p34));
							vr.append(p33);
							vr.append(pt);
							lin_vl.append(vr);
						}

						// Two traverses; departing with step_a the first one is clipped at the y
						// axis and left out at a WALL.
						for (int j = 0; j < 2; j++) {
							Vector3d vct0 = new Vector3d((depart && !step_a) ? 0 : a, depart ? s : 0);
							Vector3d vct1 = new Vector3d((depart && step_a) ? 0 : a, s);
							if (!depart) {
								vct0.scale(-1);
								vct1.scale(-1);
							}
							Point3d pt0 = pt.move(vct0);
							Point3d pt1 = pt.move(vct1);

							if (depart && j == 0 && step_a) {
								pt1 = new Point3d(0, pt0.y);
								Cpl_Net.Main.inters(Point3d.kOrigin, Vector3d.kYAxis.asPoint(), pt, pt0, false, ref pt);
							}

							VertexArray vr = new VertexArray(new Vertex(pt, pt0));
							vr.append(pt1);
							vr.append(pt);
							if (!(j == 0 && depart && step_a && cons == "WALL")) lin_vl.append(vr);
							// Next start: departing with step_a the previous pt0, otherwise pt
							// moved by vct1.
							pt = new Point3d((depart && step_a) ? pt0 : pt.move(vct1));
						}
					} else if (lead == "STEP" && (depart || !step_a)) {
						Point3d pt = new Point3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), ((depart && !step_a) ? -s : 0) - a_thick);
						if (depart && !step_a) pt = pt.move(fl_pt.asVector());
						// The bottom zigzag starts at pt moved by (HEIGHT, -HEIGHT) and follows
						// the same vectors as the top one.
						Point3d pt1 = pt.move(new Vector3d(height, -height));
						lnd_line = new VertexArray();
						vrset_bot = new VertexArray();
						for (int j = 0; j < 2; j++) {
							Vector3d vct0 = step_a ? new Vector3d(a, 0) : new Vector3d(0, s);
							Vector3d vct1 = new Vector3d(a, s);
							if (!depart) {
								vct0.scale(-1);
								vct1.scale(-1);
							}
							Point3d pt0 = pt.move(vct0);
							Point3d pt2 = pt.move(vct1);
							lnd_line.append(new Vertex(pt, pt0));
							lnd_line.append(pt2);
							pt = new Point3d(pt2);
							Point3d pt02 = pt1.move(vct0);
							Point3d pt22 = pt1.move(vct1);
							vrset_bot.append(new Vertex(pt1, pt02));
							vrset_bot.append(pt22);
							pt1 = new Point3d(pt22);
						}
						// floorB and wallB respect IS_FLOOR and IS_WALL through get_val. A left
						// shift at a WALL with floorB below a_thick + HEIGHT, or the arriving case
						// with too little wall, drops the first segment of both zigzags.
						double floorB = get_val(parm2flt, lnd_s2data, "FLOOR");
						double wallB = get_val(parm2flt, lnd_s2data, "WALL");
						bool fshiftb = depart && lshift && cons == "WALL"  && floorB < a_thick + height;
						bool wshiftb = !depart && !rshift && cons == "WALL"  && wallB - ((is_a_fix) ? a_fix - a : u) < s_thick + height;
						if (fshiftb) {
							vrset_bot.remove(0);
							lnd_line.remove(0);
						} else if (wshiftb) {
							vrset_bot.remove(0);
							lnd_line.remove(0);
						}
						// Both zigzags and the flight outline are joined at the points gVxIntNear
						// returns, each flight segment's own start serving as reference.
						Point3d vxint0 = Cpl_Net.Main.gVxIntNear(lnd_line.getVertex(0), fl_vl.getVertex(0), fl_vl.getVertex(0).p1);
						Point3d vxint1 = Cpl_Net.Main.gVxIntNear(vrset_bot.getVertex(0), fl_vl.getVertex(-1), fl_vl.getVertex(-1).p1);
						lnd_line.setStartPoint(vxint0);
						fl_vl.setStartPoint(vxint0);
						vrset_bot.setStartPoint(vxint1);
						fl_vl.setEndPoint(vxint1);
					}
				}
				// Results go under the mount name, LANDING VL only when arriving; entries are null
				// where a branch built nothing.
				vl2k.set(new string[] { mount, "VL" }, fl_vl);
				vl2k.set(new string[] { mount, "TOP" }, lnd_line);
				vl2k.set(new string[] { mount, "BOT" }, vrset_bot);
				if (mount == "GIRDER") vl2k.set(new string[] { mount, "TRAV" }, lin_vl);
				vl2k.set(new string[] { "LANDING", "TOP" }, lnd_top);
				vl2k.set(new string[] { "LANDING", "BOT" }, lnd_bot);
				if (!depart) vl2k.set(new string[] { "LANDING", "VL" }, lnd_vl);
			}
			return vl2k;
		}

		/// <summary>
		/// Builds outlines of the landing next to the flight, with the stair edge at the origin.
		/// Uses C entry c of the stair object when it exists, else DEFAULT FLOOR for ARRIVE or
		/// DEFAULT PLATFORM for DEPART; a null pointer, or another side with no C entry, gives an
		/// empty array.
		/// </summary>
		public static Vertex2Array cpl_stair_landing_cs_vll(DtaFilePointer obj, int? c, String side) {
			Vertex2Array grip = new Vertex2Array();
			if (obj == null) return grip;
			double t = 0.0, s = 0.0, u = 0.0, a_thick = 0.0, s_thick = 0.0;
			bool s_inter = false;
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "A" }, ref t);
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "S" }, ref s);
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "U" }, ref u);
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "A_THICK" }, ref a_thick);
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_THICK" }, ref s_thick);
			obj.lobjGet(new string[] { "DEFAULT", "STEP", "S_INTER" }, ref s_inter);
			bool step = false;
			String cons = "";
			double thick = 0, dx = 0, floor = 0, wall = 0, ceil = 0;
			object[] cKeys = new object[0];
			obj.dir("C", ref cKeys);
			// For a known c the side-specific CONS wins over the general one; step is true when
			// the adjacent STEP is A, read from END for DEPART and from START otherwise.
			if (c.HasValue && CplArray.Contains<object>(cKeys, c.Value)) {
				if (!obj.lobjGet(new object[] { "C", c, side, "CONS" }, ref cons))
					obj.lobjGet(new object[] { "C", c, "CONS" }, ref cons);
				obj.lobjGet(new object[] { "C", c, "THICK" }, ref thick);
				obj.lobjGet(new object[] { "C", c, side, "DX" }, ref dx);
				obj.lobjGet(new object[] { "C", c, "FLOOR" }, ref floor);
				obj.lobjGet(new object[] { "C", c, "WALL" }, ref wall);
				obj.lobjGet(new object[] { "C", c, "CEIL" }, ref ceil);
				String st = "";
				step = obj.lobjGet(new object[] { "C", c, (side == "DEPART") ? "END" : "START", "STEP" }, ref st) && (st == "A");
			} else if (side == "ARRIVE") {
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "CONS" }, ref cons);
				// FLOOR is treated as WALL, as in the rest of the dialog.
				if (cons == "FLOOR") cons = "WALL";
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "THICK" }, ref thick);
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "DX" }, ref dx);
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "FLOOR" }, ref floor);
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "WALL" }, ref wall);
				obj.lobjGet(new object[] { "DEFAULT", "FLOOR", "CEIL" }, ref ceil);
				String st = "";
				step = obj.lobjGet(new object[] { "DEFAULT", "STEP", "START" }, ref st) && (st == "A");
			} else if (side == "DEPART") {
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CONS" }, ref cons);
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "THICK" }, ref thick);
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "DX" }, ref dx);
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "FLOOR" }, ref floor);
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "WALL" }, ref wall);
				obj.lobjGet(new object[] { "DEFAULT", "PLATFORM", "CEIL" }, ref ceil);
				String st = "";
				step = obj.lobjGet(new object[] { "DEFAULT", "STEP", "END" }, ref st) && (st == "A");
			}

			VertexArray vtemp = null;
			// DEPART PLATFORM: slab from x = -dx to t, y = -thick to 0; with any of floor, ceil or
			// wall non-zero a second outline follows. Example t 280, dx 50, thick 200: (280,-200),
			// (-50,-200), (-50,0), (280,0).
			if (side == "DEPART") {
				if (cons == "PLATFORM") {
					vtemp = new VertexArray(new Vertex(new Point3d(t, -thick), new Point3d(-dx, -thick)));
					vtemp.append(new Point3d(-dx, 0));
					vtemp.append(new Point3d(t, 0));
					grip.append(vtemp);
					if (floor != 0 || ceil != 0 || wall != 0) {
						vtemp = new VertexArray(new Vertex(new Point3d(t, ceil - thick), new Point3d(wall - dx, ceil - thick)));
						vtemp.append(new Point3d(wall - dx, -floor));
						vtemp.append(new Point3d(t, -floor));
						grip.append(vtemp);
					}
				} else if (cons == "LANDING") {
					// LANDING: a slab of depth a_thick from x = 0 to 2t.
					vtemp = new VertexArray(new Vertex(new Point3d(2 * t, -a_thick), new Point3d(0, -a_thick)));
					vtemp.append(Point3d.kOrigin);
					vtemp.append(new Point3d(2 * t, 0));
					grip.append(vtemp);
				} else {
					// Any other CONS: edge at x = -dx from y = -3s to 0, then the top to x = t; a
					// second edge is added when floor or wall is non-zero.
					vtemp = new VertexArray(new Vertex(new Point3d(-dx, -3 * s), new Point3d(-dx, 0)));
					vtemp.append(new Point3d(t, 0));
					grip.append(vtemp);
					if (floor != 0 || wall != 0) {
						vtemp = new VertexArray(new Vertex(new Point3d(wall - dx, -3 * s), new Point3d(wall - dx, -floor)));
						vtemp.append(new Point3d(t, -floor));
						grip.append(vtemp);
					}
				}
			} else if (side == "ARRIVE") {
				// ARRIVE mirrors DEPART in x: the platform runs from -t to dx, a WALL gives a
				// floor line from -t to t plus one at -floor when floor is non-zero.
				if (cons == "PLATFORM") {
					vtemp = new VertexArray(new Vertex(new Point3d(-t, -thick), new Point3d(dx, -thick)));
					vtemp.append(new Point3d(dx, 0));
					vtemp.append(new Point3d(-t, 0));
					grip.append(vtemp);
					if (floor != 0 || ceil != 0 || wall != 0) {
						vtemp = new VertexArray(new Vertex(new Point3d(-t, ceil - thick), new Point3d(dx - wall, ceil - thick)));
						vtemp.append(new Point3d(dx - wall, -floor));
						vtemp.append(new Point3d(-t, -floor));
						grip.append(vtemp);
					}
				} else if (cons == "WALL") {
					grip.append(new VertexArray(new Vertex(new Point3d(-t, 0), new Point3d(t, 0))));
					if (floor != 0) grip.append(new VertexArray(new Vertex(new Point3d(-t, -floor), new Point3d(t, -floor))));
				} else if (cons == "LANDING") {
					vtemp = new VertexArray(new Vertex(new Point3d(-2 * t, -a_thick), new Point3d(0, -a_thick)));
					vtemp.append(Point3d.kOrigin);
					vtemp.append(new Point3d(-2 * t, 0));
					// Arriving at a LANDING without step, the slab moves right by u, plus s_thick
					// when s_inter is set.
					if (!step) vtemp.move(new Vector3d((s_inter) ? u + s_thick : u, 0));
					grip.append(vtemp);
				}
			}
			return grip;
		}

		/// <summary>
		/// Computes the beam outline where flight and landing meet for the current style, mount,
		/// side and landing kind. Returns FLIGHT mount and LANDING VL, TOP and BOT, or null when
		/// the structure, FLIGHT, LANDING or the STAIR object is missing, or when no branch builds
		/// fl_vl.
		/// </summary>
		public static DataItem cpl_stair_calc_beam_join() {
			DtaFilePointer fp = DtaFilePointer.open(DtaType.kCfg, DtaFilePointer.kRead, "*STAIR_STYLE_EDIT*");
			if (fp == null) return null;
			String style = "", mount = "", side = "";
			fp.get("STYLE", ref style);
			fp.get("MOUNT", ref mount);
			fp.get("SIDE", ref side);
			DataItem parm2flt = fp.get("PARM");
			DataItem fli_s2data = fp.get("FLIGHT");
			DataItem lnd_s2data = fp.get("LANDING");

			DtaFilePointer.close(ref fp);
			if (fli_s2data == null || lnd_s2data == null) return null;

			// use_dim is true when the edit structure has a PARM directory; DBOT, DCEIL and DX are
			// only read then.
			bool use_dim = !(parm2flt == null) && parm2flt.isDir();
			// Distances below this count as equal; 0.00001 unless _RNDL is set.
			double tolerance = 0.00001;
			Cpl_Net.Main.cfgGet("_RNDL", ref tolerance);
			Ename obj = null;
			if (!Cpl_Net.Main.editObj(ref obj, "STAIR")) return null;

			// defaults
			double a = 0, s = 0, u = 0, a_thick = 0, s_thick = 0;
			string step = "";
			bool s_inter = false;
			double ang = 0, a_fix = 0; 
			bool is_a_fix = false;
			fli_s2data.get(new string[] { "PROP", "A" }, ref a);
			fli_s2data.get(new string[] { "PROP", "S" }, ref s);
			fli_s2data.get(new string[] { "PROP", "U" }, ref u);
			fli_s2data.get(new string[] { "PROP", "A_THICK" }, ref a_thick);
			fli_s2data.get(new string[] { "PROP", "S_THICK" }, ref s_thick);
			bool step_a = fli_s2data.get("STEP", ref step) && step == "A";
			fli_s2data.get(new string[] { "PROP", "S_INTER" }, ref s_inter);
			fli_s2data.get("ANG", ref ang);
			fli_s2data.get(new string[] { "PROP", "A_FIX" }, ref a_fix);
			fli_s2data.get(new string[] { "PROP", "IS_A_FIX" }, ref is_a_fix);

			// the landing params
			String cons = "";
			if (lnd_s2data.get("CONS", ref cons) && cons == "FLOOR") cons = "WALL";
			double thick = 0;
			double dx = 0;
			lnd_s2data.get("THICK", ref thick);
			// Without its own DX, the landing's DX comes from the opposite side's sub-entry.
			if (!lnd_s2data.get("DX", ref dx))
				lnd_s2data.get(new string[] { (side == "DEPART") ? "ARRIVE" : "DEPART", "DX" }, ref dx);

			// local variables
			VertexArray fl_vl = null;
			VertexArray lnd_vl = null;
			VertexArray lnd_top = null;
			VertexArray lnd_bot = null;

			// Same formulas as in cpl_stair_style_cs_vll, which cuts the outline returned here
			// with lines through its own fl_pt and at_pt, so the two must stay identical.
			Point3d at_pt = null;
			Point3d fl_pt = null;
			if (side == "DEPART") {
				at_pt = (step_a) ? new Point3d(((is_a_fix) ? a_fix : a + u) + ((is_a_fix && s_inter) ? 0 : s_thick), -a_thick) : new Point3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), -a_thick);
				fl_pt = new Point3d((step_a) ? a : 0, s);
			} else {
				fl_pt = new Point3d((step_a) ? -((is_a_fix) ? a_fix : a) : 0, 0);
				at_pt = fl_pt.move(new Vector3d(((is_a_fix) ? a_fix - a : u) + ((is_a_fix && s_inter) ? 0 : s_thick), -(s + a_thick)));
			}
			if (mount == "STRING") {
				double thickTop = 0.0, thickBot = 0.0;
				fli_s2data.get(new string[] { "BEAM", mount, "TOP" }, ref thickTop);
				fli_s2data.get(new string[] { "BEAM", mount, "BOT" }, ref thickBot);
				double height = 0;
				bool is_bot = false;
				DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
				if (def != null) {
					def.lobjGet("HEIGHT", ref height);
					def.lobjGet("IS_BOT", ref is_bot);
					DtaFilePointer.close(ref def);
				}
				// origin is fl_pt offset by thickTop; landing_ang_pt is at_pt offset by thickBot
				// with IS_BOT, else fl_pt offset by HEIGHT, both perpendicular to ang. Lines
				// through them at angle ang are the beam's upper and lower edges.
				Point3d origin = Cpl_Net.Main.polar(fl_pt, ang + Math.PI / 2, thickTop);
				Point3d landing_ang_pt = Cpl_Net.Main.polar((is_bot) ? at_pt : fl_pt, ang - Math.PI / 2, (is_bot) ? thickBot : height);
				//## Top klassisch
				if (style == "STYLE_01") {
					if (side == "DEPART") {						
						if (cons == "WALL") {
							// DEPART WALL: upper edge cut at x = -DTOP, lower edge at y = -floor,
							// joined by a corner. Example DTOP 50, floor 200: pt1 at x -50, pt2 at
							// y -200, corner (pt1.x, -200).
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							Point3d lpt1 = new Point3d(-d_top, 0);
							Point3d lpt2 = new Point3d(0, -f2h);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt2);
							Point3d pt3 = new Point3d(pt1.x, pt2.y);
							fl_vl = new VertexArray(new Vertex(pt1, pt3));
							fl_vl.append(pt2);
						} else if (cons == "LANDING") {
							// Landing edge heights default to the flight's beam TOP and BOT and
							// are replaced by the landing's own BEAM entries.
							double h = thickTop, bot = thickBot;
							lnd_s2data.get(new string[] { "BEAM", mount, "TOP" }, ref h);
							lnd_s2data.get(new string[] { "BEAM", mount, "BOT" }, ref bot);
							Point3d lpt1 = new Point3d(0, h);
							Point3d lpt2 = new Point3d(0, (is_bot) ? -(bot + a_thick) : h - height);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt2);
							// Equal x within tolerance gives one vertical cut; pt1 left of pt2
							// gives a vertical drop then the lower edge; otherwise the vertical
							// through pt1 meets the lower edge. Landing lines extend 2a to the
							// left.
							if (Math.Abs(pt1.x - pt2.x) < tolerance) {
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
								lnd_vl = new VertexArray(fl_vl);
							} else if (pt1.x < pt2.x) {
								Point3d pt3 = new Point3d(pt1.x, pt2.y);
								fl_vl = new VertexArray(new Vertex(pt1, pt3));
								lnd_vl = new VertexArray(fl_vl);
								fl_vl.append(pt2);
								lnd_top = new VertexArray(new Vertex(pt1, pt1.move(new Vector3d(-2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt3, pt3.move(new Vector3d(-2 * a, 0))));
							} else {
								Point3d pt3 = new Point3d();
								Cpl_Net.Main.inters(pt1, pt1.move(Vector3d.kYAxis), pt2, Cpl_Net.Main.polar(pt2, ang, 1), false, ref pt3);
								fl_vl = new VertexArray(new Vertex(pt1, pt3));
								lnd_vl = new VertexArray(fl_vl);
								lnd_vl.append(pt2);
								lnd_top = new VertexArray(new Vertex(pt1, pt1.move(new Vector3d(-2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(-2 * a, 0))));
							}
						} else if (cons == "PLATFORM") {
							// DTOP, FLOOR, WALL and CEIL come through get_val; DBOT and DCEIL only
							// with use_dim.
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double d_bot = 0, d_ceil = 0;
							if (use_dim) {
								parm2flt.get("DBOT", ref d_bot);
								parm2flt.get("DCEIL", ref d_ceil);
							}
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
							Point3d lpt1 = new Point3d(-d_top, 0);
							Point3d lpt2 = new Point3d(d_bot + dx - w2f, -f2h);
							Point3d lpt3 = new Point3d(d_bot + dx - w2f, -(thick - ceil + d_ceil));
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kYAxis), false, ref pt2);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt3, lpt3.move(Vector3d.kXAxis), false, ref pt3);
							Point3d pt4 = new Point3d(pt1.x, lpt2.y);
							fl_vl = new VertexArray(new Vertex(pt1, pt4));
							fl_vl.append(lpt2);
							string val = "";
							// The lower end is pt2 unless a DCEIL entry exists that does not read
							// as a string; then lpt3 and the ceiling cut pt3 are used when pt3
							// lies right of pt2.
							if (!use_dim || parm2flt.get("DCEIL") == null || parm2flt.get("DCEIL", ref val))
								fl_vl.append(pt2);
							else if (pt3.x > pt2.x) {
								fl_vl.append(lpt3);
								fl_vl.append(pt3);
							} else fl_vl.append(pt2);
						}
					} else  if (side == "ARRIVE") {
						if (cons == "WALL") {
							double l_top = get_val(parm2flt, "L_TOP", thickTop);
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double d_bot = 0;
							if (use_dim) parm2flt.get("DBOT", ref d_bot);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							Point3d lpt1 = new Point3d(d_top, l_top);
							Point3d lpt2 = new Point3d(w2f - dx - d_bot, -f2h);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kYAxis), false, ref pt2);
							// An outline is built only when lpt1 lies right of lpt2 beyond the
							// tolerance; otherwise fl_vl stays null and null is returned. Equal y
							// skips the corner point.
							if (Math.Abs(lpt1.x - lpt2.x) < tolerance) {
								// NOOP
							} else if (lpt1.x > lpt2.x) {
								if (Math.Abs(lpt1.y - lpt2.y) < tolerance) {
									fl_vl = new VertexArray(new Vertex(pt1, lpt2));
									fl_vl.append(pt2);
								} else {
									Point3d pt3 = new Point3d(lpt1.x, lpt2.y);
									fl_vl = new VertexArray(new Vertex(pt1, lpt1));
									fl_vl.append(pt3);
									fl_vl.append(lpt2);
									fl_vl.append(pt2);
								}
							}
						} else if (cons == "LANDING") {
							double h = thickTop, bot = thickBot;
							// TOP and BOT set on the landing itself win over its BEAM entries,
							// which win over the flight's.
							if (!lnd_s2data.get("TOP", ref h))
								lnd_s2data.get(new string[] { "BEAM", mount, "TOP" }, ref h);
							if (!lnd_s2data.get("BOT", ref bot))
								lnd_s2data.get(new string[] { "BEAM", mount, "BOT" }, ref bot);

							Point3d lpt1 = new Point3d(0, h);
							Point3d lpt2 = new Point3d(0, (is_bot) ? -(bot + a_thick) : h - height);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt2);
							if (Math.Abs(pt1.x - pt2.x) < tolerance) {
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
								lnd_vl = new VertexArray(fl_vl);
								// Arriving, the landing lines extend 2a to the right.
								lnd_top = new VertexArray(new Vertex(pt1, pt1.move(new Vector3d(2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(2 * a, 0))));
							} else if (pt1.x < pt2.x) {
								Point3d pt3 = new Point3d(pt2.x, pt1.y);
								fl_vl = new VertexArray(new Vertex(pt1, pt3));
								fl_vl.append(pt2);
								lnd_vl = new VertexArray(new Vertex(pt3, pt2));
								lnd_top = new VertexArray(new Vertex(pt3, pt3.move(new Vector3d(2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(2 * a, 0))));
							} else {
								Point3d pt3 = new Point3d();
								Cpl_Net.Main.inters(pt2, pt2.move(Vector3d.kYAxis), pt1, Cpl_Net.Main.polar(pt1, ang, 1), false, ref pt3);
								fl_vl = new VertexArray(new Vertex(pt3, pt2));
								lnd_vl = new VertexArray(new Vertex(pt1, pt3));
								lnd_vl.append(pt2);
								lnd_top = new VertexArray(new Vertex(pt1, pt1.move(new Vector3d(2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(2 * a, 0))));
							}
						} else if (cons == "PLATFORM") {
							double l_top = get_val(parm2flt, "L_TOP", thickTop);
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double l_bot = get_val(parm2flt, "L_BOT", thickBot);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
							Point3d lpt1 = new Point3d(d_top, l_top);
							// Lower x limit: with step_a L_BOT + WALL - dx, else the larger of u +
							// s_thick and L_BOT. Example without step_a, u 30, s_thick 40, L_BOT
							// 50: x = 70.
							Point3d lpt2 = new Point3d((step_a) ? l_bot + w2f - dx : Math.Max(u + s_thick, l_bot), -(thick - ceil));
							Point3d pt1 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Point3d lpt3 = new Point3d(w2f - dx, -f2h);
							Point3d lpt4 = new Point3d(w2f - dx, ceil - thick);
							Point3d lpt5 = new Point3d(lpt1.x, lpt3.y);
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(lpt2, lpt2.move(Vector3d.kYAxis), landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), false, ref pt2);
							Cpl_Net.Main.inters(lpt2, lpt2.move(Vector3d.kXAxis), landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), false, ref pt3);
							fl_vl = new VertexArray(new Vertex(pt1, lpt1));
							fl_vl.append(lpt5);
							fl_vl.append(lpt3);
							fl_vl.append(lpt4);
							string val = "";
							// Same string test as for DCEIL, here on L_BOT.
							if (!use_dim || parm2flt.get("L_BOT") == null || parm2flt.get("L_BOT", ref val))
								fl_vl.append(pt3);
							else {
								if (pt3.x > lpt2.x) {
									fl_vl.append(lpt2);
									fl_vl.append(pt2);
								} else fl_vl.append(pt3);
							}
						}
					}
				} else if (style == "STYLE_02") {
					// STYLE_02 treats WALL and PLATFORM alike, using WALL only for PLATFORM when
					// departing; LANDING builds nothing.
					if (side == "DEPART") {
						if (cons == "WALL" || cons == "PLATFORM") {
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double d_x = 0;
							if (use_dim) parm2flt.get("DX", ref d_x);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = (cons == "PLATFORM") ? get_val(parm2flt, lnd_s2data, "WALL") : 0;
							Point3d lpt1 = new Point3d(0, -(d_x + f2h));
							Point3d lpt2 = new Point3d(-(d_top + w2f), 0);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt2);
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt2, lpt2.move(Vector3d.kYAxis), false, ref pt3);
							string val = "";
							// Without a numeric DTOP entry both edges are cut at the floor line;
							// otherwise the upper edge stops at x = -(DTOP + WALL) and steps down.
							if (!use_dim || parm2flt.get("DTOP") == null || parm2flt.get("DTOP", ref val))
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
							else {
								Point3d pt4 = new Point3d(lpt2.x, pt1.y);
								fl_vl = new VertexArray(new Vertex(pt3, pt4));
								fl_vl.append(pt2);
							}
						}
					} else if (side == "ARRIVE") {
						if (cons == "WALL" || cons == "PLATFORM") {
							double l_top = get_val(parm2flt, "L_TOP", thickTop);
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double d_bot = 0;
							if (use_dim) parm2flt.get("DBOT", ref d_bot);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							Point3d lpt1 = new Point3d(d_top, l_top - f2h);
							Point3d lpt2 = new Point3d(d_top + w2f, 0);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt2);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kYAxis), false, ref pt3);
							string val = "";
							if (!use_dim || parm2flt.get("DTOP") == null || parm2flt.get("DTOP", ref val)) {
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
							} else {
								Point3d pt4 = new Point3d(lpt2.x, lpt1.y);
								fl_vl = new VertexArray(new Vertex(pt1, pt4));
								fl_vl.append(pt3);
							}
						}
					}
				} else if (style == "STYLE_03") {
					// STYLE_03 cuts at a vertical through DTOP and can step to a bottom level from
					// L_BOT.
					if (side == "DEPART") {
						if (cons == "WALL") {
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double l_bot = get_val(parm2flt, "L_BOT", thickBot);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							Point3d lpt1 = new Point3d(-d_top, 0);
							Point3d lpt2 = new Point3d(-d_top, -(f2h + l_bot));
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt2);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt3);
							string val = "";
							if (!use_dim || parm2flt.get("L_BOT") == null || parm2flt.get("L_BOT", ref val))
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
							else {
								if (pt3.x > lpt2.x) {
									fl_vl = new VertexArray(new Vertex(pt1, lpt2));
									fl_vl.append(pt3);
								} else fl_vl = new VertexArray(new Vertex(pt1, pt2));
							}
						} else if (cons == "PLATFORM") {
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double l_bot = get_val(parm2flt, "L_BOT", thickBot);
							double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
							Point3d lpt1 = new Point3d(-d_top, 0);
							Point3d lpt2 = new Point3d(-d_top, -(thick - ceil + l_bot));
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt2);
							Point3d pt4 = new Point3d(landing_ang_pt.x, lpt2.y);
							string val = "";
							if (!use_dim || parm2flt.get("DTOP") == null || parm2flt.get("DTOP", ref val))
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
							else if (pt4.x > lpt2.x && pt2.y < pt4.y) {
								fl_vl = new VertexArray(new Vertex(pt1, lpt2));
								fl_vl.append(pt4);
							} else fl_vl = new VertexArray(new Vertex(pt1, pt2));
						}
					} else if (side == "ARRIVE") {
						if (cons == "WALL" || cons == "PLATFORM") {
							double l_top = get_val(parm2flt, "L_TOP", thickTop);
							double d_top = get_val(parm2flt, "DTOP", thickTop);
							double d_bot = 0;
							if (use_dim) parm2flt.get("DBOT", ref d_bot);
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							Point3d lpt1 = new Point3d(d_top, l_top - f2h);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Point3d pt3 = new Point3d();
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(landing_ang_pt, Cpl_Net.Main.polar(landing_ang_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt2);
							Cpl_Net.Main.inters(origin, Cpl_Net.Main.polar(origin, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt3);
							string val = "";
							if (!use_dim || parm2flt.get("L_TOP") == null || parm2flt.get("L_TOP", ref val))
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
							else {
								fl_vl = new VertexArray(new Vertex(pt3, lpt1));
								fl_vl.append(pt2);
							}
						}
					}
				}
			} else if (mount == "GIRDER") {
				// Only STYLE_01 is handled for GIRDER; LEAD is read from the stair object, not
				// from the edit structure.
				if (style != "STYLE_01") return null;
				String lead_ = "";
				DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
				if (def != null) {
					def.lobjGet("LEAD", ref lead_);
					DtaFilePointer.close(ref def);
				}
				if (lead_ == "LIN" || lead_ == "TRAV") {
					double thickBot = 0.0;
					fli_s2data.get(new string[] { "BEAM", mount, "BOT" }, ref thickBot);
					// Upper edge through at_pt, lower edge through bot_pt, thickBot below at ang -
					// 90 degrees.
					Point3d bot_pt = Cpl_Net.Main.polar(at_pt, ang - Math.PI / 2, thickBot);
					if (side == "DEPART") {
						if (cons == "WALL") {
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							Point3d lpt = new Point3d(0, -f2h);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), lpt, lpt.move(Vector3d.kXAxis), false, ref pt1);
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt, lpt.move(Vector3d.kXAxis), false, ref pt2);
							fl_vl = new VertexArray(new Vertex(pt1, pt2));
						} else if (cons == "PLATFORM") {
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							// LIN cuts along the horizontal through lpt1, TRAV along the vertical;
							// the vertical cut is made as well and the smaller x of each pair is
							// kept.
							Vector3d vct = (lead_ == "LIN") ? Vector3d.kXAxis : Vector3d.kYAxis;
							Point3d lpt1 = new Point3d(dx - w2f, -f2h);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), lpt1, lpt1.move(vct), false, ref pt1);
							Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt2);
							Point3d pt3 = null;
							if (Math.Abs(pt1.x - pt2.x) < tolerance) pt3 = new Point3d(pt1);
							else if (pt1.x < pt2.x) pt3 = new Point3d(pt1);
							else pt3 = new Point3d(pt2);
							Point3d pt4 = new Point3d();
							Point3d pt5 = new Point3d();
							Point3d pt6 = null;
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt1, lpt1.move(vct), false, ref pt4);
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt5);
							if (Math.Abs(pt4.x - pt5.x) < tolerance) pt6 = new Point3d(pt4);
							else if (pt4.x < pt5.x) pt6 = new Point3d(pt4);
							else pt6 = new Point3d(pt5);
							// Vertical joint, no step_a and LIN: the outline starts one a left of
							// the platform corner.
							if (Math.Abs(pt3.x - pt6.x) < tolerance && !step_a && lead_ == "LIN")
							{
								fl_vl = new VertexArray(new Vertex(lpt1.move(new Vector3d(-a, 0)), lpt1));
								fl_vl.append(pt6);
							} else if (Math.Abs(pt3.x - pt6.x) < tolerance) fl_vl = new VertexArray(new Vertex(pt3, pt6));
							else if (Math.Abs(pt3.y - pt6.y) < tolerance) fl_vl = new VertexArray(new Vertex(pt3, pt6));
							else
							{
								fl_vl = new VertexArray(new Vertex(pt3, lpt1));
								fl_vl.append(pt6);
							}
						} else if (cons == "LANDING") {
							// Departing at a LANDING the girder drops thickBot below at_pt;
							// landing lines extend a to the left.
							Point3d lpt1 = at_pt.move(new Vector3d(0, -thickBot));
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d(at_pt.x, lpt1.y);
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							fl_vl = new VertexArray(new Vertex(at_pt, pt2));
							lnd_vl = new VertexArray(fl_vl);
							fl_vl.append(pt1);
							lnd_top = new VertexArray(new Vertex(at_pt, at_pt.move(new Vector3d(-a, 0))));
							lnd_bot = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(-a, 0))));
						}
					} else if (side == "ARRIVE") {
						if (cons == "WALL") {
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							Point3d lpt1 = new Point3d(w2f, 0);
							Point3d pt1 = new Point3d();
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt1);
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt1, lpt1.move(Vector3d.kYAxis), false, ref pt2);
							fl_vl = new VertexArray(new Vertex(pt1, pt2));
						} else if (cons == "PLATFORM") {
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
							Point3d pt = new Point3d(w2f - dx, -(thick - ceil));
							// Arriving at a PLATFORM the corner w2f - dx, -(thick - ceil) is
							// handed to cut_at_platform.
							fl_vl = cut_at_platform(at_pt, bot_pt, pt, ang, tolerance);
						} else if (cons == "LANDING") {
							Point3d lpt1 = fl_pt.move(new Vector3d(0, -(thickBot + a_thick)));
							Point3d pt1 = new Point3d();
							Cpl_Net.Main.inters(bot_pt, Cpl_Net.Main.polar(bot_pt, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt1);
							Point3d lpt2 = pt1.move(new Vector3d(0, thickBot));
							Point3d pt2 = new Point3d();
							Cpl_Net.Main.inters(at_pt, Cpl_Net.Main.polar(at_pt, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt2);
							fl_vl = new VertexArray(new Vertex(pt2, lpt2));
							fl_vl.append(pt1);
							lnd_vl = new VertexArray(new Vertex(lpt2, pt1));
							lnd_top = new VertexArray(new Vertex(lpt2, lpt2.move(new Vector3d(a, 0))));
							lnd_bot = new VertexArray(new Vertex(pt1, pt1.move(new Vector3d(a, 0))));
						}
					}
				} else if (lead_ == "STEP") {
					// Traverse height comes from the flight's BEAM GIRDER HEIGHT; STEP outlines
					// are axis-parallel pieces, not cuts at angle ang.
					double thickTrav = 0.0;
					fli_s2data.get(new string[] { "BEAM", mount, "HEIGHT" }, ref thickTrav);
					if (side == "DEPART") {
						if (cons == "WALL") {
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							// With step_a and floor at least thickTrav + a_thick, the cut is
							// vertical at x = dx; otherwise a horizontal piece of width thickTrav
							// at floor level from at_pt.
							if (step_a && f2h >= thickTrav + a_thick) {
								Point3d lpt1 = new Point3d(0, -a_thick);
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(dx, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							} else {
								Point3d pt1 = at_pt.move(new Vector3d(thickTrav, 0));
								Point3d lpt3 = new Point3d(0, -f2h);
								Point3d lpt4 = new Point3d(at_pt.x, lpt3.y);
								Point3d lpt5 = new Point3d(pt1.x, lpt3.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							}
						} else if (cons == "PLATFORM") {
							double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							if (step_a) {
								Point3d lpt1 = new Point3d(0, -a_thick);
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(dx - w2f, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							} else {
								Point3d pt1 = new Point3d(at_pt);
								Point3d pt2 = pt1.move(new Vector3d(thickTrav, 0));
								Point3d lpt3 = new Point3d(dx - w2f, -f2h);
								Point3d lpt4 = lpt3.move(new Vector3d(0, -thickTrav));
								Point3d lpt5 = new Point3d(pt1.x, lpt3.y);
								Point3d lpt6 = new Point3d(pt2.x, lpt4.y);
								Point3d lpt7 = new Point3d(pt2.x, lpt3.y);
								// The stepped outline is used when the traverse would reach past
								// the platform corner.
								if (lpt7.x > lpt3.x) {
									fl_vl = new VertexArray(new Vertex(lpt3.move(new Vector3d(-a, 0)), lpt3));
									fl_vl.append(new Point3d(lpt3.x, lpt6.y));
									fl_vl.append(lpt6);
								} else fl_vl = new VertexArray(new Vertex(lpt5, lpt7));
							}
						} else if (cons == "LANDING") {
							if (step_a) {
								Point3d lpt1 = new Point3d(0, -a_thick);
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(dx, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
								lnd_vl = new VertexArray(fl_vl);
								lnd_top = new VertexArray(new Vertex(lpt4, lpt4.move(new Vector3d(-2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(lpt5, lpt5.move(new Vector3d(-2 * a, 0))));
							} else {
								Point3d pt1 = new Point3d(at_pt);
								Point3d pt2 = pt1.move(new Vector3d(thickTrav, 0));
								Point3d pt3 = pt2.move(new Vector3d(0, -thickTrav));
								fl_vl = new VertexArray(new Vertex(pt1, pt2));
								lnd_vl = new VertexArray(new Vertex(pt2, pt3));
								lnd_top = new VertexArray(new Vertex(pt2, pt2.move(new Vector3d(-2 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(pt2, pt3));
								lnd_bot.append(pt3.move(new Vector3d(-2 * a, 0)));
							}
						}
					} else if (side == "ARRIVE") {
						if (cons == "WALL") {
							double w2f = get_val(parm2flt, lnd_s2data, "WALL");
							// Vertical cut at the wall with step_a or when wall minus run offset
							// is below thickTrav + s_thick. Example wall 100, u 30, thickTrav 60,
							// s_thick 40: 70 < 100 gives the vertical cut.
							if (step_a || w2f - ((is_a_fix) ? a_fix - a : u) < thickTrav + s_thick) {
								Point3d lpt1 = fl_pt.move(new Vector3d(0, -a_thick));
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(w2f, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							} else {
								Point3d pt1 = new Point3d(at_pt);
								Point3d pt2 = pt1.move(new Vector3d(thickTrav, 0));
								Point3d lpt3 = new Point3d(0, 0);
								Point3d lpt4 = new Point3d(pt1.x, lpt3.y);
								Point3d lpt5 = new Point3d(pt2.x, lpt3.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							}
						} else if (cons == "PLATFORM") {
							if (step_a) {
								double w2f = get_val(parm2flt, lnd_s2data, "WALL");
								Point3d lpt1 = fl_pt.move(new Vector3d(0, -a_thick));
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(w2f - dx, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
							} else {
								double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
								Point3d pt1 = new Point3d(at_pt);
								Point3d pt2 = pt1.move(new Vector3d(thickTrav, 0));
								Point3d lpt1 = new Point3d(0, -(thick - ceil));
								Point3d lpt2 = new Point3d(pt1.x, lpt1.y);
								Point3d lpt3 = new Point3d(pt2.x, lpt1.y);
								fl_vl = new VertexArray(new Vertex(lpt2, lpt3));
							}
						} else if (cons == "LANDING") {
							if (step_a) {
								Point3d lpt1 = fl_pt.move(new Vector3d(0, -a_thick));
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(-dx, 0);
								Point3d lpt4 = new Point3d(lpt3.x, lpt1.y);
								Point3d lpt5 = new Point3d(lpt3.x, lpt2.y);
								fl_vl = new VertexArray(new Vertex(lpt4, lpt5));
								lnd_vl = new VertexArray(fl_vl);
								// Arriving at a LANDING with STEP the landing lines extend 1.5a,
								// not 2a.
								lnd_top = new VertexArray(new Vertex(lpt4, lpt4.move(new Vector3d(1.5 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(lpt5, lpt5.move(new Vector3d(1.5 * a, 0))));
							} else {
								Point3d lpt1 = new Point3d(0, -a_thick);
								Point3d lpt2 = lpt1.move(new Vector3d(0, -thickTrav));
								Point3d lpt3 = new Point3d(at_pt.x, lpt2.y);
								Point3d lpt4 = lpt3.move(new Vector3d(thickTrav, 0));
								Point3d lpt5 = new Point3d(at_pt.x, lpt1.y);
								fl_vl = new VertexArray(new Vertex(lpt3, lpt4));
								lnd_vl = new VertexArray(new Vertex(lpt5, lpt3));
								lnd_top = new VertexArray(new Vertex(lpt5, lpt5.move(new Vector3d(1.5 * a, 0))));
								lnd_bot = new VertexArray(new Vertex(lpt3, lpt3.move(new Vector3d(1.5 * a, 0))));
							}
						}
					}
				}
			} else if (mount == "LADDER") {
				// Only STYLE_01 is handled for LADDER.
				if (style != "STYLE_01") return null;
				double ladder_height = 0.0, ladder_off = 0.0;
				DtaFilePointer def = DtaFilePointer.open(DtaType.kObj, DtaFilePointer.kRead, obj, new string[] { "DEFAULT", "BEAM", mount });
				if (def != null) {
					def.lobjGet("HEIGHT", ref ladder_height);
					DtaFilePointer.close(ref def);
				}
				fli_s2data.get(new string[] { "BEAM", "LADDER", "OFF" }, ref ladder_off);
				// Same centring as in cpl_stair_style_cs_vll: pt2 lies on the upper edge, pt3 on
				// the lower.
				Point3d pt1 = new Vertex(fl_pt, at_pt).mid();
				Point3d pt2 = Cpl_Net.Main.polar(pt1, ang + Math.PI / 2, ladder_off + 0.5 * ladder_height);
				Point3d pt3 = Cpl_Net.Main.polar(pt2, ang - Math.PI / 2, ladder_height);
				if (side == "DEPART") {
					if (cons == "WALL") {
						double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
						Point3d lpt = new Point3d(0, -f2h);
						Point3d pt4 = new Point3d();
						Point3d pt5 = new Point3d();
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kXAxis), pt2, Cpl_Net.Main.polar(pt2, ang, 1), false, ref pt4);
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kXAxis), pt3, Cpl_Net.Main.polar(pt3, ang, 1), false, ref pt5);
						fl_vl = new VertexArray(new Vertex(pt4, pt5));
					} else if (cons == "PLATFORM") {
						double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
						double w2f = get_val(parm2flt, lnd_s2data, "WALL");
						Point3d lpt = new Point3d(dx - w2f, -f2h);
						Point3d pt4 = new Point3d();
						Point3d pt5 = new Point3d();
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kXAxis), pt2, Cpl_Net.Main.polar(pt2, ang, 1), false, ref pt4);
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kYAxis), pt2, Cpl_Net.Main.polar(pt2, ang, 1), false, ref pt5);
						// Of the horizontal and vertical cut through the platform corner, the one
						// with smaller y is kept for each edge.
						Point3d pt6 = new Point3d(pt4.y < pt5.y ? pt4 : pt5);
						Point3d pt7 = new Point3d();
						Point3d pt8 = new Point3d();
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kXAxis), pt3, Cpl_Net.Main.polar(pt3, ang, 1), false, ref pt7);
						Cpl_Net.Main.inters(lpt, lpt.move(Vector3d.kYAxis), pt3, Cpl_Net.Main.polar(pt3, ang, 1), false, ref pt8);
						Point3d pt9 = new Point3d(pt7.y < pt8.y ? pt7 : pt8);
						if (Math.Abs(pt6.x - pt9.x) < tolerance) fl_vl = new VertexArray(new Vertex(pt6, pt9));
						else if (Math.Abs(pt6.y - pt9.y) < tolerance) fl_vl = new VertexArray(new Vertex(pt6, pt9));
						else
						{
							fl_vl = new VertexArray(new Vertex(pt6, lpt));
							fl_vl.append(pt9);
						}
					} else if (cons == "LANDING") {
						// The landing's ladder OFF defaults to the flight's; the landing beam is
						// centred half an a_thick below 0.
						double ladder_off_ = ladder_off;
						lnd_s2data.get(new string[] { "BEAM", "LADDER", "OFF" }, ref ladder_off_);
						Point3d lpt = new Point3d(0, (-0.5 * a_thick));
						Point3d lpt1 = lpt.move(new Vector3d(0, (ladder_off_ + 0.5 * ladder_height)));
						Point3d lpt2 = lpt1.move(new Vector3d(0, -ladder_height));
						Point3d pt4 = new Point3d();
						Point3d pt5 = new Point3d();
						Cpl_Net.Main.inters(lpt1, lpt1.move(Vector3d.kXAxis), pt2, Cpl_Net.Main.polar(pt2, ang, 1), false, ref pt4);
						Cpl_Net.Main.inters(lpt2, lpt2.move(Vector3d.kXAxis), pt3, Cpl_Net.Main.polar(pt3, ang, 1), false, ref pt5);
						fl_vl = new VertexArray(new Vertex(pt4, pt5));
						lnd_vl = new VertexArray(fl_vl);
						lnd_top = new VertexArray(new Vertex(pt4, lpt1.move(new Vector3d(-2 * a, 0))));
						lnd_bot = new VertexArray(new Vertex(pt5, lpt2.move(new Vector3d(-2 * a, 0))));
					}
				} else if (side == "ARRIVE") {
					if (cons == "WALL") {
						double f2h = get_val(parm2flt, lnd_s2data, "FLOOR");
						double w2f = get_val(parm2flt, lnd_s2data, "WALL");
						Point3d lpt = new Point3d(-(dx - w2f), -f2h);
						Point3d pt4 = new Point3d();
						Point3d pt5 = new Point3d();
						Cpl_Net.Main.inters(pt2, Cpl_Net.Main.polar(pt2, ang, 1), lpt, lpt.move(Vector3d.kYAxis), false, ref pt4);
						Cpl_Net.Main.inters(pt3, Cpl_Net.Main.polar(pt3, ang, 1), lpt, lpt.move(Vector3d.kYAxis), false, ref pt5);
						fl_vl = new VertexArray(new Vertex(pt4, pt5));
					} else if (cons == "PLATFORM") {
						double w2f = get_val(parm2flt, lnd_s2data, "WALL");
						double ceil = get_val(parm2flt, lnd_s2data, "CEIL");
						Point3d lpt = new Point3d(w2f - dx, -(thick - ceil));
						fl_vl = cut_at_platform(pt2, pt3, lpt, ang, tolerance);
					} else if (cons == "LANDING") {
						double ladder_off_ = ladder_off;
						lnd_s2data.get(new string[] { "BEAM", "LADDER", "OFF" }, ref ladder_off_);
						Point3d lpt = new Point3d(0, (-0.5 * a_thick));
						Point3d lpt1 = lpt.move(new Vector3d(0, (ladder_off_ + 0.5 * ladder_height)));
						Point3d lpt2 = lpt1.move(new Vector3d(0, -ladder_height));
						Point3d pt4 = new Point3d();
						Point3d pt5 = new Point3d();
						Cpl_Net.Main.inters(pt2, Cpl_Net.Main.polar(pt2, ang, 1), lpt1, lpt1.move(Vector3d.kXAxis), false, ref pt4);
						Cpl_Net.Main.inters(pt3, Cpl_Net.Main.polar(pt3, ang, 1), lpt2, lpt2.move(Vector3d.kXAxis), false, ref pt5);
						fl_vl = new VertexArray(new Vertex(pt4, pt5));
						lnd_vl = new VertexArray(fl_vl);
						lnd_top = new VertexArray(new Vertex(pt4, lpt1.move(new Vector3d(2 * a, 0))));
						lnd_bot = new VertexArray(new Vertex(pt5, lpt2.move(new Vector3d(2 * a, 0))));
					}
				}
			}
			// No outline means null; the landing entries are set even when they are null.
			if (fl_vl == null) return null;
			DataItem grip = new DataItem();
			grip.set(new string[] { "FLIGHT", mount }, fl_vl);
			grip.set(new string[] { "LANDING", "VL" }, lnd_vl);
			grip.set(new string[] { "LANDING", "TOP" }, lnd_top);
			grip.set(new string[] { "LANDING", "BOT" }, lnd_bot);
			return grip;
		}

		/// <summary>
		/// Cuts the edges through pf_top and pf_bot at angle ang at the corner pl2x. For each edge
		/// the vertical and horizontal cut through pl2x are sorted along ang and element 1 kept.
		/// Ends aligned in x or y within diff form one segment, otherwise the outline runs pt,
		/// pl2x, pt2.
		/// </summary>
		private static VertexArray cut_at_platform(Point3d pf_top, Point3d pf_bot, Point3d pl2x, double ang, double diff) {
			Point3d lpt10 = new Point3d();
			Point3d lpt12 = new Point3d();
			Cpl_Net.Main.inters(pf_top, Cpl_Net.Main.polar(pf_top, ang, 1), pl2x, pl2x.move(Vector3d.kYAxis), false, ref lpt10);
			Cpl_Net.Main.inters(pf_top, Cpl_Net.Main.polar(pf_top, ang, 1), pl2x, pl2x.move(Vector3d.kXAxis), false, ref lpt12);
			Point3dArray pflt2 = new Point3dArray();
			pflt2.append(lpt10);
			pflt2.append(lpt12);
			pflt2.sort(ang);
			Point3d pt = pflt2.getPt(1);
			Point3d lpt1 = new Point3d();
			Point3d lpt2 = new Point3d();
			Cpl_Net.Main.inters(pf_bot, Cpl_Net.Main.polar(pf_bot, ang, 1), pl2x, pl2x.move(Vector3d.kYAxis), false, ref lpt1);
			Cpl_Net.Main.inters(pf_bot, Cpl_Net.Main.polar(pf_bot, ang, 1), pl2x, pl2x.move(Vector3d.kXAxis), false, ref lpt2);
			Point3dArray plt1 = new Point3dArray();
			plt1.append(lpt1);
			plt1.append(lpt2);
			plt1.sort(ang);
			Point3d pt2 = plt1.getPt(1);
			VertexArray vla = null;
			if (Math.Abs(pt.x - pt2.x) < diff) vla = new VertexArray(new Vertex(pt, pt2));
			else if (Math.Abs(pt.y - pt2.y) < diff) vla = new VertexArray(new Vertex(pt, pt2));
			else {
				vla = new VertexArray(new Vertex(pt, pl2x));
				vla.append(pt2);
			}
			return vla;
		}

		/// <summary>
		/// Number under key, or f_top when the directory or key is missing or the entry is the
		/// string FROMSTRING; any other non-numeric entry gives 0. Example: DTOP 60 gives 60; DTOP
		/// FROMSTRING with f_top 40 gives 40.
		/// </summary>
		private static double get_val(DataItem parm, String key, double f_top) {
			double val = 0;
			string val_ = "";
			if (parm == null || !parm.isDir() || parm.get(key) == null) val = f_top;
			else if (!parm.get(key, ref val)) {
				if (parm.get(key, ref val_) && val_ == "FROMSTRING") val = f_top;
			}
			return val;
		}
		/// <summary>
		/// Reads key from landing unless the PARM directory holds IS_key equal to 0. Example:
		/// IS_FLOOR 0 gives 0 even with landing FLOOR 200; a missing IS_FLOOR or null parm gives
		/// 200; a null landing gives 0.
		/// </summary>
		public static double get_val(DataItem parm, DataItem landing, String key) {
			double val = 0;
			bool use = true;
			if (parm != null && parm.isDir()) {
				int is_val = 1;
				use = (!parm.get("IS_" + key, ref is_val) || is_val != 0);
			}
			if (use && landing != null) landing.get(key, ref val);
			return val;
		}
    #region Komponenten-Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StairStyleEditDlg));
            this.img_dp = new SolriNia.Controls.CplDisplayImage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.parm5_panel = new System.Windows.Forms.Panel();
            this.toggle5_txt_lbl = new System.Windows.Forms.Label();
            this.toggle5_chk = new System.Windows.Forms.CheckBox();
            this.parm5_tb = new SolriNia.Controls.cplTextBox();
            this.parm5_txt_lbl = new System.Windows.Forms.Label();
            this.parm4_panel = new System.Windows.Forms.Panel();
            this.toggle4_txt_lbl = new System.Windows.Forms.Label();
            this.toggle4_chk = new System.Windows.Forms.CheckBox();
            this.parm4_tb = new SolriNia.Controls.cplTextBox();
            this.parm4_txt_lbl = new System.Windows.Forms.Label();
            this.parm3_panel = new System.Windows.Forms.Panel();
            this.toggle3_txt_lbl = new System.Windows.Forms.Label();
            this.toggle3_chk = new System.Windows.Forms.CheckBox();
            this.parm3_tb = new SolriNia.Controls.cplTextBox();
            this.parm3_txt_lbl = new System.Windows.Forms.Label();
            this.parm2_panel = new System.Windows.Forms.Panel();
            this.toggle2_txt_lbl = new System.Windows.Forms.Label();
            this.toggle2_chk = new System.Windows.Forms.CheckBox();
            this.parm2_tb = new SolriNia.Controls.cplTextBox();
            this.parm2_txt_lbl = new System.Windows.Forms.Label();
            this.parm1_panel = new System.Windows.Forms.Panel();
            this.toggle1_txt_lbl = new System.Windows.Forms.Label();
            this.toggle1_chk = new System.Windows.Forms.CheckBox();
            this.parm1_tb = new SolriNia.Controls.cplTextBox();
            this.parm1_txt_lbl = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.toggle12_panel = new System.Windows.Forms.Panel();
            this.toggle12_chk = new System.Windows.Forms.CheckBox();
            this.toggle12_txt_lbl = new System.Windows.Forms.Label();
            this.toggle11_panel = new System.Windows.Forms.Panel();
            this.toggle11_chk = new System.Windows.Forms.CheckBox();
            this.toggle11_txt_lbl = new System.Windows.Forms.Label();
            this.toggle10_panel = new System.Windows.Forms.Panel();
            this.toggle10_chk = new System.Windows.Forms.CheckBox();
            this.toggle10_txt_lbl = new System.Windows.Forms.Label();
            this.error_panel = new System.Windows.Forms.Panel();
            this.error_msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.path_txt_lbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.parm5_panel.SuspendLayout();
            this.parm4_panel.SuspendLayout();
            this.parm3_panel.SuspendLayout();
            this.parm2_panel.SuspendLayout();
            this.parm1_panel.SuspendLayout();
            this.gb2.SuspendLayout();
            this.toggle12_panel.SuspendLayout();
            this.toggle11_panel.SuspendLayout();
            this.toggle10_panel.SuspendLayout();
            this.error_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(589, 381);
            this.panel4.TabIndex = 0;
            // 
            // img_dp
            // 
            this.img_dp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.img_dp.BackColor = System.Drawing.SystemColors.Control;
            this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_dp.Location = new System.Drawing.Point(12, 12);
            this.img_dp.MinimumSize = new System.Drawing.Size(386, 349);
            this.img_dp.Name = "img_dp";
            this.img_dp.Size = new System.Drawing.Size(386, 363);
            this.img_dp.TabIndex = 1;
            this.img_dp.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.gb1);
            this.flowLayoutPanel1.Controls.Add(this.gb2);
            this.flowLayoutPanel1.Controls.Add(this.error_panel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(405, 55);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(414, 320);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // gb1
            // 
            this.gb1.AutoSize = true;
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.parm5_panel);
            this.gb1.Controls.Add(this.parm4_panel);
            this.gb1.Controls.Add(this.parm3_panel);
            this.gb1.Controls.Add(this.parm2_panel);
            this.gb1.Controls.Add(this.parm1_panel);
            this.gb1.Location = new System.Drawing.Point(3, 3);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gb1.Size = new System.Drawing.Size(402, 165);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Parameter";
            // 
            // parm5_panel
            // 
            this.parm5_panel.Controls.Add(this.toggle5_txt_lbl);
            this.parm5_panel.Controls.Add(this.toggle5_chk);
            this.parm5_panel.Controls.Add(this.parm5_tb);
            this.parm5_panel.Controls.Add(this.parm5_txt_lbl);
            this.parm5_panel.Location = new System.Drawing.Point(6, 127);
            this.parm5_panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.parm5_panel.Name = "parm5_panel";
            this.parm5_panel.Size = new System.Drawing.Size(390, 25);
            this.parm5_panel.TabIndex = 28;
            // 
            // toggle5_txt_lbl
            // 
            this.toggle5_txt_lbl.AutoSize = true;
            this.toggle5_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle5_txt_lbl.Name = "toggle5_txt_lbl";
            this.toggle5_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle5_txt_lbl.TabIndex = 3;
            this.toggle5_txt_lbl.Text = "Toggle5";
            // 
            // toggle5_chk
            // 
            this.toggle5_chk.AutoSize = true;
            this.toggle5_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle5_chk.Name = "toggle5_chk";
            this.toggle5_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle5_chk.TabIndex = 2;
            this.toggle5_chk.UseVisualStyleBackColor = true;
            this.toggle5_chk.CheckedChanged += new System.EventHandler(this.toggle5_chk_CheckedChanged);
            // 
            // parm5_tb
            // 
            this.parm5_tb.Location = new System.Drawing.Point(174, 2);
            this.parm5_tb.Name = "parm5_tb";
            this.parm5_tb.Size = new System.Drawing.Size(75, 20);
            this.parm5_tb.TabIndex = 1;
            this.parm5_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm5_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm5_tb_Validating);
            // 
            // parm5_txt_lbl
            // 
            this.parm5_txt_lbl.AutoSize = true;
            this.parm5_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm5_txt_lbl.Name = "parm5_txt_lbl";
            this.parm5_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm5_txt_lbl.TabIndex = 0;
            this.parm5_txt_lbl.Text = "Parm5";
            // 
            // parm4_panel
            // 
            this.parm4_panel.Controls.Add(this.toggle4_txt_lbl);
            this.parm4_panel.Controls.Add(this.toggle4_chk);
            this.parm4_panel.Controls.Add(this.parm4_tb);
            this.parm4_panel.Controls.Add(this.parm4_txt_lbl);
            this.parm4_panel.Location = new System.Drawing.Point(6, 99);
            this.parm4_panel.Name = "parm4_panel";
            this.parm4_panel.Size = new System.Drawing.Size(390, 25);
            this.parm4_panel.TabIndex = 27;
            // 
            // toggle4_txt_lbl
            // 
            this.toggle4_txt_lbl.AutoSize = true;
            this.toggle4_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle4_txt_lbl.Name = "toggle4_txt_lbl";
            this.toggle4_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle4_txt_lbl.TabIndex = 3;
            this.toggle4_txt_lbl.Text = "Toggle4";
            // 
            // toggle4_chk
            // 
            this.toggle4_chk.AutoSize = true;
            this.toggle4_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle4_chk.Name = "toggle4_chk";
            this.toggle4_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle4_chk.TabIndex = 2;
            this.toggle4_chk.UseVisualStyleBackColor = true;
            this.toggle4_chk.CheckedChanged += new System.EventHandler(this.toggle4_chk_CheckedChanged);
            // 
            // parm4_tb
            // 
            this.parm4_tb.Location = new System.Drawing.Point(174, 2);
            this.parm4_tb.Name = "parm4_tb";
            this.parm4_tb.Size = new System.Drawing.Size(75, 20);
            this.parm4_tb.TabIndex = 1;
            this.parm4_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm4_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm4_tb_Validating);
            // 
            // parm4_txt_lbl
            // 
            this.parm4_txt_lbl.AutoSize = true;
            this.parm4_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm4_txt_lbl.Name = "parm4_txt_lbl";
            this.parm4_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm4_txt_lbl.TabIndex = 0;
            this.parm4_txt_lbl.Text = "Parm4";
            // 
            // parm3_panel
            // 
            this.parm3_panel.Controls.Add(this.toggle3_txt_lbl);
            this.parm3_panel.Controls.Add(this.toggle3_chk);
            this.parm3_panel.Controls.Add(this.parm3_tb);
            this.parm3_panel.Controls.Add(this.parm3_txt_lbl);
            this.parm3_panel.Location = new System.Drawing.Point(6, 71);
            this.parm3_panel.Name = "parm3_panel";
            this.parm3_panel.Size = new System.Drawing.Size(390, 25);
            this.parm3_panel.TabIndex = 26;
            // 
            // toggle3_txt_lbl
            // 
            this.toggle3_txt_lbl.AutoSize = true;
            this.toggle3_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle3_txt_lbl.Name = "toggle3_txt_lbl";
            this.toggle3_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle3_txt_lbl.TabIndex = 3;
            this.toggle3_txt_lbl.Text = "Toggle3";
            // 
            // toggle3_chk
            // 
            this.toggle3_chk.AutoSize = true;
            this.toggle3_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle3_chk.Name = "toggle3_chk";
            this.toggle3_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle3_chk.TabIndex = 2;
            this.toggle3_chk.UseVisualStyleBackColor = true;
            this.toggle3_chk.CheckedChanged += new System.EventHandler(this.toggle3_chk_CheckedChanged);
            // 
            // parm3_tb
            // 
            this.parm3_tb.Location = new System.Drawing.Point(174, 2);
            this.parm3_tb.Name = "parm3_tb";
            this.parm3_tb.Size = new System.Drawing.Size(75, 20);
            this.parm3_tb.TabIndex = 1;
            this.parm3_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm3_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm3_tb_Validating);
            // 
            // parm3_txt_lbl
            // 
            this.parm3_txt_lbl.AutoSize = true;
            this.parm3_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm3_txt_lbl.Name = "parm3_txt_lbl";
            this.parm3_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm3_txt_lbl.TabIndex = 0;
            this.parm3_txt_lbl.Text = "Parm3";
            // 
            // parm2_panel
            // 
            this.parm2_panel.Controls.Add(this.toggle2_txt_lbl);
            this.parm2_panel.Controls.Add(this.toggle2_chk);
            this.parm2_panel.Controls.Add(this.parm2_tb);
            this.parm2_panel.Controls.Add(this.parm2_txt_lbl);
            this.parm2_panel.Location = new System.Drawing.Point(6, 42);
            this.parm2_panel.Name = "parm2_panel";
            this.parm2_panel.Size = new System.Drawing.Size(390, 25);
            this.parm2_panel.TabIndex = 25;
            // 
            // toggle2_txt_lbl
            // 
            this.toggle2_txt_lbl.AutoSize = true;
            this.toggle2_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle2_txt_lbl.Name = "toggle2_txt_lbl";
            this.toggle2_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle2_txt_lbl.TabIndex = 3;
            this.toggle2_txt_lbl.Text = "Toggle2";
            // 
            // toggle2_chk
            // 
            this.toggle2_chk.AutoSize = true;
            this.toggle2_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle2_chk.Name = "toggle2_chk";
            this.toggle2_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle2_chk.TabIndex = 2;
            this.toggle2_chk.UseVisualStyleBackColor = true;
            this.toggle2_chk.CheckedChanged += new System.EventHandler(this.toggle2_chk_CheckedChanged);
            // 
            // parm2_tb
            // 
            this.parm2_tb.Location = new System.Drawing.Point(174, 2);
            this.parm2_tb.Name = "parm2_tb";
            this.parm2_tb.Size = new System.Drawing.Size(75, 20);
            this.parm2_tb.TabIndex = 1;
            this.parm2_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm2_tb_Validating);
            // 
            // parm2_txt_lbl
            // 
            this.parm2_txt_lbl.AutoSize = true;
            this.parm2_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm2_txt_lbl.Name = "parm2_txt_lbl";
            this.parm2_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm2_txt_lbl.TabIndex = 0;
            this.parm2_txt_lbl.Text = "Parm2";
            // 
            // parm1_panel
            // 
            this.parm1_panel.Controls.Add(this.toggle1_txt_lbl);
            this.parm1_panel.Controls.Add(this.toggle1_chk);
            this.parm1_panel.Controls.Add(this.parm1_tb);
            this.parm1_panel.Controls.Add(this.parm1_txt_lbl);
            this.parm1_panel.Location = new System.Drawing.Point(6, 14);
            this.parm1_panel.Name = "parm1_panel";
            this.parm1_panel.Size = new System.Drawing.Size(390, 25);
            this.parm1_panel.TabIndex = 24;
            // 
            // toggle1_txt_lbl
            // 
            this.toggle1_txt_lbl.AutoSize = true;
            this.toggle1_txt_lbl.Location = new System.Drawing.Point(289, 4);
            this.toggle1_txt_lbl.Name = "toggle1_txt_lbl";
            this.toggle1_txt_lbl.Size = new System.Drawing.Size(46, 13);
            this.toggle1_txt_lbl.TabIndex = 3;
            this.toggle1_txt_lbl.Text = "Toggle1";
            // 
            // toggle1_chk
            // 
            this.toggle1_chk.AutoSize = true;
            this.toggle1_chk.Location = new System.Drawing.Point(268, 4);
            this.toggle1_chk.Name = "toggle1_chk";
            this.toggle1_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle1_chk.TabIndex = 2;
            this.toggle1_chk.UseVisualStyleBackColor = true;
            this.toggle1_chk.CheckedChanged += new System.EventHandler(this.toggle1_chk_CheckedChanged);
            // 
            // parm1_tb
            // 
            this.parm1_tb.Location = new System.Drawing.Point(174, 2);
            this.parm1_tb.Name = "parm1_tb";
            this.parm1_tb.Size = new System.Drawing.Size(75, 20);
            this.parm1_tb.TabIndex = 1;
            this.parm1_tb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.parm1_tb.Validating += new System.ComponentModel.CancelEventHandler(this.parm1_tb_Validating);
            // 
            // parm1_txt_lbl
            // 
            this.parm1_txt_lbl.AutoSize = true;
            this.parm1_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.parm1_txt_lbl.Name = "parm1_txt_lbl";
            this.parm1_txt_lbl.Size = new System.Drawing.Size(37, 13);
            this.parm1_txt_lbl.TabIndex = 0;
            this.parm1_txt_lbl.Text = "Parm1";
            // 
            // gb2
            // 
            this.gb2.AutoSize = true;
            this.gb2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb2.Controls.Add(this.toggle12_panel);
            this.gb2.Controls.Add(this.toggle11_panel);
            this.gb2.Controls.Add(this.toggle10_panel);
            this.gb2.Location = new System.Drawing.Point(3, 174);
            this.gb2.Name = "gb2";
            this.gb2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.gb2.Size = new System.Drawing.Size(402, 110);
            this.gb2.TabIndex = 1;
            this.gb2.TabStop = false;
            this.gb2.Text = "Schalter";
            // 
            // toggle12_panel
            // 
            this.toggle12_panel.Controls.Add(this.toggle12_chk);
            this.toggle12_panel.Controls.Add(this.toggle12_txt_lbl);
            this.toggle12_panel.Location = new System.Drawing.Point(6, 72);
            this.toggle12_panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.toggle12_panel.Name = "toggle12_panel";
            this.toggle12_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle12_panel.TabIndex = 27;
            // 
            // toggle12_chk
            // 
            this.toggle12_chk.AutoSize = true;
            this.toggle12_chk.Location = new System.Drawing.Point(142, 5);
            this.toggle12_chk.Name = "toggle12_chk";
            this.toggle12_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle12_chk.TabIndex = 1;
            this.toggle12_chk.UseVisualStyleBackColor = true;
            this.toggle12_chk.CheckedChanged += new System.EventHandler(this.toggle12_chk_CheckedChanged);
            // 
            // toggle12_txt_lbl
            // 
            this.toggle12_txt_lbl.AutoSize = true;
            this.toggle12_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle12_txt_lbl.Name = "toggle12_txt_lbl";
            this.toggle12_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle12_txt_lbl.TabIndex = 0;
            this.toggle12_txt_lbl.Text = "toggle12";
            // 
            // toggle11_panel
            // 
            this.toggle11_panel.Controls.Add(this.toggle11_chk);
            this.toggle11_panel.Controls.Add(this.toggle11_txt_lbl);
            this.toggle11_panel.Location = new System.Drawing.Point(6, 44);
            this.toggle11_panel.Name = "toggle11_panel";
            this.toggle11_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle11_panel.TabIndex = 26;
            // 
            // toggle11_chk
            // 
            this.toggle11_chk.AutoSize = true;
            this.toggle11_chk.Location = new System.Drawing.Point(142, 3);
            this.toggle11_chk.Name = "toggle11_chk";
            this.toggle11_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle11_chk.TabIndex = 1;
            this.toggle11_chk.UseVisualStyleBackColor = true;
            this.toggle11_chk.CheckedChanged += new System.EventHandler(this.toggle11_chk_CheckedChanged);
            // 
            // toggle11_txt_lbl
            // 
            this.toggle11_txt_lbl.AutoSize = true;
            this.toggle11_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle11_txt_lbl.Name = "toggle11_txt_lbl";
            this.toggle11_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle11_txt_lbl.TabIndex = 0;
            this.toggle11_txt_lbl.Text = "toggle11";
            // 
            // toggle10_panel
            // 
            this.toggle10_panel.Controls.Add(this.toggle10_chk);
            this.toggle10_panel.Controls.Add(this.toggle10_txt_lbl);
            this.toggle10_panel.Location = new System.Drawing.Point(6, 16);
            this.toggle10_panel.Name = "toggle10_panel";
            this.toggle10_panel.Size = new System.Drawing.Size(390, 25);
            this.toggle10_panel.TabIndex = 25;
            // 
            // toggle10_chk
            // 
            this.toggle10_chk.AutoSize = true;
            this.toggle10_chk.Location = new System.Drawing.Point(142, 5);
            this.toggle10_chk.Name = "toggle10_chk";
            this.toggle10_chk.Size = new System.Drawing.Size(15, 14);
            this.toggle10_chk.TabIndex = 1;
            this.toggle10_chk.UseVisualStyleBackColor = true;
            this.toggle10_chk.CheckedChanged += new System.EventHandler(this.toggle10_chk_CheckedChanged);
            // 
            // toggle10_txt_lbl
            // 
            this.toggle10_txt_lbl.AutoSize = true;
            this.toggle10_txt_lbl.Location = new System.Drawing.Point(6, 5);
            this.toggle10_txt_lbl.Name = "toggle10_txt_lbl";
            this.toggle10_txt_lbl.Size = new System.Drawing.Size(48, 13);
            this.toggle10_txt_lbl.TabIndex = 0;
            this.toggle10_txt_lbl.Text = "toggle10";
            // 
            // error_panel
            // 
            this.error_panel.Controls.Add(this.error_msg_lbl);
            this.error_panel.Controls.Add(this.error_pb);
            this.error_panel.Location = new System.Drawing.Point(3, 290);
            this.error_panel.Name = "error_panel";
            this.error_panel.Size = new System.Drawing.Size(407, 22);
            this.error_panel.TabIndex = 2;
            // 
            // error_msg_lbl
            // 
            this.error_msg_lbl.AutoSize = true;
            this.error_msg_lbl.Location = new System.Drawing.Point(23, 5);
            this.error_msg_lbl.Name = "error_msg_lbl";
            this.error_msg_lbl.Size = new System.Drawing.Size(44, 13);
            this.error_msg_lbl.TabIndex = 0;
            this.error_msg_lbl.Text = "warning";
            // 
            // error_pb
            // 
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(3, 4);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 20;
            this.error_pb.TabStop = false;
            // 
            // path_txt_lbl
            // 
            this.path_txt_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.path_txt_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.path_txt_lbl.Location = new System.Drawing.Point(404, 12);
            this.path_txt_lbl.Name = "path_txt_lbl";
            this.path_txt_lbl.Size = new System.Drawing.Size(415, 40);
            this.path_txt_lbl.TabIndex = 1;
            this.path_txt_lbl.Text = "description";
            // 
            // StairStyleEditDlg
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 413);
            this.Controls.Add(this.img_dp);
            this.Controls.Add(this.path_txt_lbl);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(842, 438);
            this.Name = "AthStairStyleEditDlg";
            this.Text = "Parameter Stil";
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.path_txt_lbl, 0);
            this.Controls.SetChildIndex(this.img_dp, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.parm5_panel.ResumeLayout(false);
            this.parm5_panel.PerformLayout();
            this.parm4_panel.ResumeLayout(false);
            this.parm4_panel.PerformLayout();
            this.parm3_panel.ResumeLayout(false);
            this.parm3_panel.PerformLayout();
            this.parm2_panel.ResumeLayout(false);
            this.parm2_panel.PerformLayout();
            this.parm1_panel.ResumeLayout(false);
            this.parm1_panel.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.toggle12_panel.ResumeLayout(false);
            this.toggle12_panel.PerformLayout();
            this.toggle11_panel.ResumeLayout(false);
            this.toggle11_panel.PerformLayout();
            this.toggle10_panel.ResumeLayout(false);
            this.toggle10_panel.PerformLayout();
            this.error_panel.ResumeLayout(false);
            this.error_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);

		}
    #endregion
	}
}
