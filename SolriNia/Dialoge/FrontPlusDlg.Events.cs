/*
 * Routes every control event of the front's second dialog to one of six page actions, passing a
 * fixed string key that names what fired. DlgInit sets the caption, help topic and input rules of
 * the two offset boxes, shows the edited front's label, then calls the tab handler itself so the
 * open page is filled. The tab handler stores the selected index in m_lastSel and runs the
 * defaults method of that page only. Offset boxes report only on validation and only when edited,
 * while lists, check boxes, buttons and menu items report on every change or click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// The front's members in detail (the second dialog of a front, opened from FrontDlg): on each
	/// page the bar groups and glazings of its mullion, transom and receptor types, the joints of
	/// the bars, the bar groups of the grid and the infills. Each control's event runs the page's
	/// action under a key; frontBtn leaves for FrontDlg (m_ret 2).
	/// </summary>
	public partial class FrontPlusDlg
	{
		public FrontPlusDlg()
		{
			InitializeComponent();
			// Set after InitializeComponent, so any change event raised while the controls are
			// built and given starting values still sees the dialog as not initialized.
			m_isInitialized = true;
		}

		/// <summary>Sets the caption, the front's label and the offsets' input (lengths), then fills the page that is open.</summary>
		public override void DlgInit()
		{
			setFormText("ATH_FRONT_CS_034", "Fassadenelement");
			m_helpTopic = "ath_front";
			m_bez = "FRONT";
			// One set of edit properties is given to both offset boxes, so dist0Tb and dist1Tb
			// take decimal floats the same way: never empty, precision 1 with automatic precision,
			// in the format from getFormat.
			cplEditProp prop = new cplEditProp();
			prop.baseUnits = lUnit.DIM_DEZIMAL;
			prop.type = cplTextBox.type.kFloat;
			prop.flag = cplTextBox.NO_EMPTY | cplTextBox.AUTO_PREC;
			prop.prec = 1;
			prop.format = (lFormat)getFormat();
			dist0Tb.setEditFlags(prop);
			dist1Tb.setEditFlags(prop);
			Ename front = new Ename();
			// The label is read only if editObj succeeds for a front; otherwise the label is left
			// as an empty string.
			objLabelLbl.Text = Main.editObj(ref front, "FRONT") ? Main.lobjLabel(front, "-1") : "";
			// Called directly because opening the dialog is not a change of tab, so the handler
			// would not run for the page already shown.
			TabCtrl_SelectedIndexChanged(TabCtrl, EventArgs.Empty);
		}

		/// <summary>Fills the page that was opened (the join page first gets its join types, joinDefaults0) and zooms the preview to fit.</summary>
		void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_lastSel = TabCtrl.SelectedIndex;
			// Exactly one branch runs. A page not listed here gets no defaults, but the preview is
			// still zoomed.
			if (TabCtrl.SelectedTab == mullionTab) mullionDefaults();
			else if (TabCtrl.SelectedTab == transomTab) transomDefaults();
			else if (TabCtrl.SelectedTab == receptorTab) receptorDefaults();
			else if (TabCtrl.SelectedTab == joinTab) { joinDefaults0(); joinDefaults(); }
			else if (TabCtrl.SelectedTab == rasterTab) rasterDefaults();
			else if (TabCtrl.SelectedTab == panelTab) panelDefaults();
			// Runs after whichever page was filled, so the preview fits the content that page just
			// set.
			imgDp.zoomExtents();
		}

		/// <summary>
		/// m_ret is set before Close, so it already holds 2 while the dialog closes.
		/// </summary>
		void frontBtn_Click(object sender, EventArgs e) { m_ret = 2; Close(); }

		/// <summary>
		/// Each handler only forwards a literal key. The key does not follow the control's name, so
		/// renaming a control leaves the key unchanged.
		/// </summary>
		void mullionTypeLb_SelectedIndexChanged(object sender, EventArgs e) { mullionAction("mullionType"); }
		void isBarMullionTabChk_CheckedChanged(object sender, EventArgs e) { mullionAction("isBar"); }
		void barEditMullionTabBtn_Click(object sender, EventArgs e) { mullionAction("barEdit"); }
		void isGlazingMullionTabChk_CheckedChanged(object sender, EventArgs e) { mullionAction("isGlazing"); }
		void glazingEditMullionTabBtn_Click(object sender, EventArgs e) { mullionAction("glazingEdit"); }

		void transomTypeLb_SelectedIndexChanged(object sender, EventArgs e) { transomAction("transomType"); }
		void isBarTransomTabChk_CheckedChanged(object sender, EventArgs e) { transomAction("isBar"); }
		void barEditTransomTabBtn_Click(object sender, EventArgs e) { transomAction("barEdit"); }
		void isGlazingTransomTabChk_CheckedChanged(object sender, EventArgs e) { transomAction("isGlazing"); }
		void glazingEditTransomTabBtn_Click(object sender, EventArgs e) { transomAction("glazingEdit"); }

		void receptorTypeLb_SelectedIndexChanged(object sender, EventArgs e) { receptorAction("receptorType"); }
		void isBarReceptorTabChk_CheckedChanged(object sender, EventArgs e) { receptorAction("isBar"); }
		void barEditReceptorTabBtn_Click(object sender, EventArgs e) { receptorAction("barEdit"); }

		void barTypeCb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("barType"); }
		void joinTypeCb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("joinType"); }
		void contLstCb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("contLst"); }
		void isContBgrChk_CheckedChanged(object sender, EventArgs e) { joinAction("is_cont_bgr"); }
		void adjLstCb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("adjLst"); }
		void isAdjBgrChk_CheckedChanged(object sender, EventArgs e) { joinAction("isAdjBgr"); }
		void cutLstLb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("cutLst"); }
		void wChk_CheckedChanged(object sender, EventArgs e) { joinAction("w"); }
		/// <summary>
		/// Checking Modified keeps tabbing through an unchanged box from running the action. Cancel
		/// is never set, so focus always leaves the box.
		/// </summary>
		void dist0Tb_Validating(object sender, CancelEventArgs e) { if (dist0Tb.Modified) joinAction("dist0"); }
		void dist1Tb_Validating(object sender, CancelEventArgs e) { if (dist1Tb.Modified) joinAction("dist1"); }
		void mode0Cb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("mode0"); }
		void mode1Cb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("mode1"); }
		void notch0Cb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("notch0"); }
		void notch1Cb_SelectedIndexChanged(object sender, EventArgs e) { joinAction("notch1"); }
		void joinEditBtn_Click(object sender, EventArgs e) { joinAction("joinEdit"); }
		// The cut buttons: the cut class each stands for.
		void _0Radio_Click(object sender, EventArgs e) { joinAction("0"); }
		/// <summary>
		/// These keys are single characters passed exactly as written; a button's name does not
		/// change what it sends.
		/// </summary>
		void _1Radio_Click(object sender, EventArgs e) { joinAction("1"); }
		void zRadio_Click(object sender, EventArgs e) { joinAction("Z"); }
		void sRadio_Click(object sender, EventArgs e) { joinAction("S"); }
		void gRadio_Click(object sender, EventArgs e) { joinAction("G"); }
		void s2Radio_Click(object sender, EventArgs e) { joinAction("/"); }
		void g2Radio_Click(object sender, EventArgs e) { joinAction("<"); }
		void xRadio_Click(object sender, EventArgs e) { joinAction("X"); }
		void nRadio_Click(object sender, EventArgs e) { joinAction("N"); }

		void barLstLb_SelectedIndexChanged(object sender, EventArgs e) { rasterAction("barLst"); }
		void rstLb_SelectedIndexChanged(object sender, EventArgs e) { rasterAction("rst"); }
		/// <summary>
		/// The three menu items add, edit and remove through the raster page's action, each with
		/// its own key.
		/// </summary>
		void addContextMnu_Click(object sender, EventArgs e) { rasterAction("add"); }
		void editContextMnu_Click(object sender, EventArgs e) { rasterAction("edit"); }
		void remContextMnu_Click(object sender, EventArgs e) { rasterAction("rem"); }
		/// <summary>The menu's items are enabled by rasterDefaults.</summary>
		void contextMnu_Opening(object sender, CancelEventArgs e) { }

		/// <summary>
		/// The panel page's list, check box and both buttons all go through panelAction, so that
		/// method decides what each key does.
		/// </summary>
		void infillsLb_SelectedIndexChanged(object sender, EventArgs e) { panelAction("infills"); }
		void isPanelChk_CheckedChanged(object sender, EventArgs e) { panelAction("isPanel"); }
		void panEditBtn_Click(object sender, EventArgs e) { panelAction("panEdit"); }
		void auditBtn_Click(object sender, EventArgs e) { panelAction("audit"); }
	}
}
