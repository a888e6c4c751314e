/*
 * Edits section symbol settings held in the configuration. DlgInit sets the input rules of the
 * number boxes, shows the label of the library object being edited, reopens the stored tab and
 * fills the controls through tabDefaults. Each control event passes one key string to
 * displayAction, textAction, symbolAction or adminAction. displayAction reads *CSSYM*, changes one
 * entry, writes the whole node back and refills the controls. The m_defaults_is_running flag stops
 * events fired while controls are being filled from writing values back.
 */
namespace SolriNia.Dialoge
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Cpl_Net;
	using SolriNia.Basics;
	using SolriNia.Controls;

	/// <summary>
	/// The section symbol dialog: the settings of the next section symbol, or of the one being
	/// edited, in the configuration's *CSSYM*. Its tabs are Text (name and counting), Symbol (frame,
	/// arrows, colour) and Administration (library object); beside them the display (scale, text
	/// height, layers). The chosen tab is kept in *LDR* MODE (TEXT, SYMBOL or ADMIN).
	/// </summary>
	public partial class DimCssymDlg : CplForm
	{
		private PictureBox annoImgPb, sdimclrtPb;
		private Label objLabelLbl, lbl7, startLbl, txtLbl, sdimclrtTxtLbl, label1, folderLbl, orderLbl, labelLbl, lbl100, htxtLbl;
		private CplLayerButton layerBtn;
		private Button scalesBtn, saveBtn, restoreBtn, presetBtn, presetRemBtn, resetBtn, objectBtn, isInvBtn;
		private cplTextBox dimtxtTb, dimscaleTb, startTb, incrTb, txtTb, dimaszTb, orderTb;
		private CplDisplayImage imgDp, dimblkDp, _8Img, _8_16Img, _8_32Img, _1Img, _1_16Img, _1_32Img, _2Img, _2_16Img, _2_32Img, _3Img, _3_16Img, _3_32Img, _4Img, _4_16Img, _4_32Img;
		private TabControl tabCrtl;
		private TabPage textTab, symbolTab, adminTab;
		private GroupBox groupBox1, gb1, gb2, gb3, gb11, gb13, gb14, propGb;
		private CheckBox isOrderChk, isIncrChk, isStartChk, isEndChk, isSdimClrtChk, isDimaszChk, isDimblkChk, isDimstyleChk, isDimscaleChk, isDimtxtChk;
		private RadioButton align0Radio, align1Radio;
		private CplComboBox blkLstCb;
		private ComboBox dimstyleCb;
		private CplNameLabel nameLbl;
		private CplProdSysLabel prodsysLbl;
		private CplLabelTextBox labelTb;
		private CplLabelEditButton labelEditBtn;
		private CplCountryComboBox countryCb;
		private CplErrorMsg annoError;

		public DimCssymDlg()
		{
			InitializeComponent();
			// Set only after InitializeComponent, so the base form can tell designer setup apart
			// from a finished dialog.
			m_isInitialized = true;
		}

		public override void DlgInit()
		{
			setFormText("ATH_DIM_286", "Schnittsymbol");
			m_helpTopic = "ath_dim_cssym";
			m_bez = "CSSYM";
			// dimCssymInit runs before any defaults are read; displayAction calls it again after
			// the global ANNOSCALE changes.
			dimCssymInit();

			cplEditProp prop = new cplEditProp();
			prop.format = (lFormat)getFormat();
			prop.type = cplTextBox.type.kFloat;
			// Float boxes reject empty, zero and negative input.
			prop.flag = cplTextBox.NO_EMPTY | cplTextBox.NO_ZERO | cplTextBox.NO_NEG | cplTextBox.AUTO_PREC;
			dimscaleTb.setEditFlags(prop);
			dimtxtTb.setEditFlags(prop);
			dimaszTb.setEditFlags(prop);
			// The same prop object is reused and prop.flag is not changed, so the increment box
			// also rejects empty, zero and negative input, but as a whole number with no decimals.
			prop.type = cplTextBox.type.kInt;
			prop.prec = 0;
			incrTb.setEditFlags(prop);

			string libType = "";
			Main.ldrSubtypes().get(new object[] { "CSSYM", "LIB_TYPE" }, ref libType);
			Ename obj = new Ename();
			// The label is shown only when editObj reports an object of the library type;
			// otherwise it stays blank.
			objLabelLbl.Text = Main.editObj(ref obj, libType) ? Main.lobjLabel(obj, "-1") : "";

			string mode = "";
			Main.cfgGet(new object[] { "*LDR*", "MODE" }, ref mode);
			// Any other stored MODE, including an unset one, opens the Text tab.
			tabCrtl.SelectedTab = mode == "SYMBOL" ? symbolTab : mode == "ADMIN" ? adminTab : textTab;
			tabDefaults();
		}

		/// <summary>Fills the display settings and the chosen tab.</summary>
		void tabDefaults()
		{
			defaults0();
			if (tabCrtl.SelectedTab == symbolTab) symbolDefaults();
			else if (tabCrtl.SelectedTab == adminTab) adminDefaults();
			else textDefaults();
		}

		/// <summary>
		/// The display settings of *CSSYM*: annotative (scaled per annotation scale, SCALES) or a
		/// fixed DIMSCALE, the text height of the symbol (DIMTXT, else the dimension style's) and
		/// the effective height that follows: the text height times the current annotation scale or
		/// the fixed one.
		/// </summary>
		void defaults0()
		{
			// Setting Checked and Text below fires the change handlers; this flag makes
			// displayAction return at once.
			m_defaults_is_running = true;
			DataItem cfg = Main.cfgGet("*CSSYM*") ?? new DataItem();
			int anno = 0;
			cfg.get("ANNOSCALE", ref anno);
			string dimstyle = "";
			cfg.get("DIMSTYLE", ref dimstyle);
			double scale = 1;
			// Without its own DIMSCALE, the scale comes from the dimension style named by
			// DIMSTYLE.
			if (!cfg.get("DIMSCALE", ref scale)) scale = Convert.ToDouble(Main.acadDimstyleGet(dimstyle, "DIMSCALE", true));
			double txt = 0;
			bool isTxt = cfg.get("DIMTXT", ref txt);
			// isTxt records whether *CSSYM* has its own text height, and it drives the check box
			// and the enabled state of the text box.
			if (!isTxt) txt = Convert.ToDouble(Main.acadDimstyleGet(dimstyle, "DIMTXT", true));

			isDimscaleChk.Checked = anno == 1;
			annoImgPb.Visible = anno == 1;
			scalesBtn.Enabled = anno == 1;
			dimscaleTb.Enabled = anno != 1;
			// In annotative mode the scale box is left blank, because the height follows the
			// current annotation scale instead.
			if (anno == 1) dimscaleTb.Text = ""; else dimscaleTb.setVal(scale);
			isDimtxtChk.Checked = isTxt;
			dimtxtTb.Enabled = isTxt;
			dimtxtTb.setVal(txt);
			string heff = "";
			// The effective height is text height times scale. Fixed: 2.5 × 50 = 125. Annotative
			// with cannoscalevalue 0.02: 2.5 × (1 / 0.02) = 125.
			double heff0 = txt * (anno == 1 ? 1 / Convert.ToDouble(Main.acadGetVar("cannoscalevalue")) : scale);
			Methods.LabelFormatVal(ref heff, heff0, "kFloat", 1, (lFormat)getFormat(), true);
			htxtLbl.Text = heff;
			m_defaults_is_running = false;
		}

		/// <summary>
		/// An action of the display settings: "anno" switches between annotative and fixed scale
		/// (the global ANNOSCALE that dimCssymInit follows), "scale" and "txt" take the typed values,
		/// "isTxt" drops the own text height, "scales" edits the annotation scales, "layer" the layers.
		/// </summary>
		void displayAction(string key)
		{
			if (m_defaults_is_running) return;
			if (key == "anno")
			{
				// ANNOSCALE is written as a top-level key, not inside *CSSYM*, and the controls
				// are rebuilt after dimCssymInit has run again.
				Main.cfgSet("ANNOSCALE", isDimscaleChk.Checked ? 1 : 0);
				dimCssymInit();
				tabDefaults();
				return;
			}
			DataItem cfg = Main.cfgGet("*CSSYM*") ?? new DataItem();
			double[] scales = new double[0];
			cfg.get("SCALES", ref scales);
			if (key == "scale")
			{
				double scale = 0;
				// If the value cannot be read or is not positive, nothing changes, and the refresh
				// at the end puts the stored scale back into the box.
				if (dimscaleTb.getVal(ref scale) && scale > 0) cfg.set("DIMSCALE", scale);
			}
			else if (key == "scales")
			{
				double[] da = LdrScalesDlg.menu(scales, 2, m_helpTopic);
				// A null or empty result from the scales dialog keeps the old list.
				if (da != null && da.Length > 0) cfg.set("SCALES", da);
			}
			else if (key == "isTxt")
			{
				// Ticking the box only enables it; nothing is stored until a valid height is
				// validated in dimtxtTb.
				if (isDimtxtChk.Checked) { dimtxtTb.Enabled = true; return; }
				// Removing DIMTXT makes defaults0 fall back to the dimension style's text height.
				cfg.set("DIMTXT", null);
			}
			else if (key == "txt")
			{
				double txt = 0;
				if (dimtxtTb.getVal(ref txt) && txt > 0) cfg.set("DIMTXT", txt);
			}
			else if (key == "layer" && !layerBtn.openDlg("CSSYM", ref cfg)) return;
			Main.cfgSet("*CSSYM*", cfg);
			tabDefaults();
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_defaults_is_running) return;
			// The tab is stored so that the next DlgInit reopens it; the guard keeps the store
			// from running while the controls are being filled.
			Main.cfgSet(new object[] { "*LDR*", "MODE" }, tabCrtl.SelectedTab == symbolTab ? "SYMBOL" : tabCrtl.SelectedTab == adminTab ? "ADMIN" : "TEXT");
			tabDefaults();
		}

		/// <summary>
		/// The Validating handlers never set e.Cancel, so focus can leave a box with bad input; the
		/// action method then restores the stored value.
		/// </summary>
		private void isDimscaleChk_CheckedChanged(object sender, EventArgs e) { displayAction("anno"); }
		private void dimscaleTb_Validating(object sender, CancelEventArgs e) { displayAction("scale"); }
		private void scalesBtn_Click(object sender, EventArgs e) { displayAction("scales"); }
		private void isDimtxtChk_CheckedChanged(object sender, EventArgs e) { displayAction("isTxt"); }
		private void dimtxtTb_Validating(object sender, CancelEventArgs e) { displayAction("txt"); }
		private void layerBtn_Click(object sender, EventArgs e) { displayAction("layer"); }

		/// <summary>
		/// Text tab controls each pass one key to textAction.
		/// </summary>
		private void isIncrChk_CheckedChanged(object sender, EventArgs e) { textAction("isIncr"); }
		private void startTb_Validating(object sender, CancelEventArgs e) { textAction("start"); }
		private void incrTb_Validating(object sender, CancelEventArgs e) { textAction("incr"); }
		private void txtTb_Validating(object sender, CancelEventArgs e) { textAction("txt"); }
		private void isOrderChk_CheckedChanged(object sender, EventArgs e) { textAction("isOrder"); }

		private void _1Img_Click(object sender, EventArgs e) { symbolAction("1"); }
		private void _1Minus16Img_Click(object sender, EventArgs e) { symbolAction("1-16"); }
		private void _1Minus32Img_Click(object sender, EventArgs e) { symbolAction("1-32"); }
		private void _2Img_Click(object sender, EventArgs e) { symbolAction("2"); }
		private void _2Minus16Img_Click(object sender, EventArgs e) { symbolAction("2-16"); }
		private void _2Minus32Img_Click(object sender, EventArgs e) { symbolAction("2-32"); }
		private void _3Img_Click(object sender, EventArgs e) { symbolAction("3"); }
		private void _3Minus16Img_Click(object sender, EventArgs e) { symbolAction("3-16"); }
		private void _3Minus32Img_Click(object sender, EventArgs e) { symbolAction("3-32"); }
		private void _4Img_Click(object sender, EventArgs e) { symbolAction("4"); }
		private void _4Minus16Img_Click(object sender, EventArgs e) { symbolAction("4-16"); }
		private void _4Minus32Img_Click(object sender, EventArgs e) { symbolAction("4-32"); }
		private void _8Img_Click(object sender, EventArgs e) { symbolAction("8"); }
		private void _8Minus16Img_Click(object sender, EventArgs e) { symbolAction("8-16"); }
		private void _8Minus32Img_Click(object sender, EventArgs e) { symbolAction("8-32"); }
		/// <summary>
		/// Both alignment radios go through symbolAction, each with its own key, like the image
		/// clicks above.
		/// </summary>
		private void align0Radio_Click(object sender, EventArgs e) { symbolAction("align0"); }
		private void align1Radio_Click(object sender, EventArgs e) { symbolAction("align1"); }
		private void isInvBtn_Click(object sender, EventArgs e) { symbolAction("isInv"); }
		private void isStartChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isStart"); }
		private void isEndChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isEnd"); }
		private void isSdimClrtChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isSdimclrt"); }
		private void sdimclrtPb_Click(object sender, EventArgs e) { symbolAction("sdimclrt"); }
		private void isDimaszChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isDimasz"); }
		private void dimaszTb_Validating(object sender, CancelEventArgs e) { symbolAction("dimasz"); }
		private void isDimblkChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isDimblk"); }
		private void blkLstCb_SelectedIndexChanged(object sender, EventArgs e) { symbolAction("blkLst"); }
		private void isDimstyleChk_CheckedChanged(object sender, EventArgs e) { symbolAction("isDimstyle"); }
		private void dimstyleCb_SelectedIndexChanged(object sender, EventArgs e) { symbolAction("dimstyle"); }

		/// <summary>
		/// Admin tab controls, including the country list and the label and order boxes, each pass
		/// one key to adminAction.
		/// </summary>
		private void restoreBtn_Click(object sender, EventArgs e) { adminAction("restore"); }
		private void saveBtn_Click(object sender, EventArgs e) { adminAction("save"); }
		private void objectBtn_Click(object sender, EventArgs e) { adminAction("object"); }
		private void presetBtn_Click(object sender, EventArgs e) { adminAction("preset"); }
		private void presetRemBtn_Click(object sender, EventArgs e) { adminAction("presetRem"); }
		private void resetBtn_Click(object sender, EventArgs e) { adminAction("reset"); }
		private void countryCb_SelectedIndexChanged(object sender, EventArgs e) { adminAction("country"); }
		private void labelEditBtn_Click(object sender, EventArgs e) { adminAction("labelEdit"); }
		private void labelTb_Validating(object sender, CancelEventArgs e) { adminAction("label"); }
		private void orderTb_Validating(object sender, CancelEventArgs e) { adminAction("order"); }
	}
}
