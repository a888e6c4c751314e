/*
 * Runs a two-tab dialog for a banister bar division: the first tab edits distance reference,
 * maximum distance, alignment, direction, cut and bar profile, and the second edits name, label,
 * article, presets and save/restore of a stored database object. All settings live in the
 * attribute manager _banisterData; each handler writes one attribute, then calls defaults0,
 * propDefaults or adminDefaults, which push the state back into the controls and redraw. Drawing
 * goes through a temporary kAth_BANISTER file pointer filled by att_to_obj, which image and
 * Main.banisterCalc read. While a defaults method runs, m_defaults_is_running is true and every
 * handler returns at once, so setting controls from code neither writes state back nor recurses.
 * DlgInit fills the resource maps, configures dmaxTb and loads the tab named by the MODE
 * attribute.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Cpl_Net;
using LanlaVo;
using SolriNia;
using SolriNia.Properties;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class BanisterDlg : CplForm
	{
		/// <summary>
		/// Shared state of the whole dialog under the name BANISTER: keys such as MODE, BAR, REL,
		/// DMAX, ANGLE, ALIGN, CUT, IDX, CENTER, COUNTRY, DIST and NBR are read and written here by
		/// every handler, and att_to_obj / att_from_obj move it to and from file pointers.
		/// </summary>
		public AttributeMgr _banisterData = new AttributeMgr( "BANISTER");
		/// <summary>
		/// Filled only by imgDp_MouseDown on a left press and read by imgDp_Click to find the
		/// picked segment in image coordinates.
		/// </summary>
		private System.Drawing.Point	_clickedPoint = new System.Drawing.Point();             // last clicked point

		/************************************************************************/
		/*																		*/
		/************************************************************************/
		public BanisterDlg ()
		{
			// Creates all controls and wires their events; the handlers wired here rely on
			// m_defaults_is_running to ignore changes made from code.
			InitializeComponent();

			// Set only after InitializeComponent, so the flag covers the fully built control tree.
			m_isInitialized = true;
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		public override void DlgInit()
		{
			// set dialog title
			setFormText( "ATH_OBJ_158", "Staketenteilung");

			// help topic
			m_helpTopic = "ath_banister";
			// Identifies this dialog's object type with the same BANISTER name used for
			// _banisterData, editObj and the preset calls.
			m_bez = "BANISTER";

			// tooltips
			setRscMAP();
			// Tooltip texts for the four projection buttons and the label button are registered
			// after the control texts.
			setTooltipMAP();
			// Help texts cover only the OK, Cancel and Help buttons.
			setHelpMAP();

			// setup of dimension text boxes
			cplEditProp ep = new cplEditProp();
			// The number format comes from the form's getFormat, the same format used later to
			// print the calculated distance.
			ep.format = (lFormat)getFormat();
			ep.baseUnits = lUnit.kAlign;
			// The maximum distance box accepts floating point input; prec and flag below are
			// passed through to cplTextBox unchanged.
			ep.type = cplTextBox.type.kFloat;
			ep.prec = 1;
			ep.flag = 1 | 2 | 4 | 64;
			// Must run before propDefaults, which writes DMAX into this box with setVal.
			dmaxTb.setEditFlags( ep);

			// Starts empty so a missing MODE attribute falls into the first branch and opens the
			// property tab.
			string mode = "";
			// MODE is written by tabControl1_SelectedIndexChanged, so the dialog reopens on the
			// tab last shown.
			_banisterData.att_get( "MODE", ref mode);
			// Any MODE value other than PROP, ADMIN or empty matches neither branch and leaves
			// both tabs unloaded.
			if ( mode == "PROP" || mode == "")
			{
				// Changing the selected tab can raise SelectedIndexChanged, whose handler also
				// loads the tab unless m_defaults_is_running is already set.
				tabControl1.SelectedTab = propTab;
				// defaults0 runs first so the three display check boxes and the preview reflect
				// CENTER and the AXIS bits before the tab specific fields are filled.
				defaults0();
				propDefaults();
			}
			else if ( mode == "ADMIN")
			{
				// Same order as the property branch, with adminDefaults filling the admin tab
				// instead of propDefaults.
				tabControl1.SelectedTab = adminTab;
				defaults0();
				adminDefaults();
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		void setRscMAP()
		{
			// graphic group
			RSC_MAP.Add( new CtrlResourceItem( gb1.Name,			"ATH_OBJ_161",			"Darstellung"));
			// Each entry pairs a control's Name with a message key and a German default text; the
			// text given here can differ from the designer text, as for centerChk.
			RSC_MAP.Add( new CtrlResourceItem( centerChk.Name,		"ATH_OBJ_189",			"Achsen"));
			RSC_MAP.Add( new CtrlResourceItem( hiddenChk.Name,		"ATH_OBJ_179",			"Verdeckte Linien"));
			RSC_MAP.Add( new CtrlResourceItem( auxChk.Name,			"ATH_OBJ_180",			"Lichtkanten"));

			// Tab Page 1
			RSC_MAP.Add( new CtrlResourceItem( btn_OK.Name,			"DLG_001",				"Ok"));
			// OK and Cancel are not declared in the designer part, so they come from the CplForm
			// base.
			RSC_MAP.Add( new CtrlResourceItem( btn_Cancel.Name,		"DLG_002",				"Abbrechen"));

			// propTab and gb8 share the message key ATH_DCL_BGR_102.
			RSC_MAP.Add( new CtrlResourceItem( propTab.Name,		"ATH_DCL_BGR_102",		"Eigenschaften"));
			RSC_MAP.Add( new CtrlResourceItem( gb2.Name,			"ATH_CS_OBJ_004",		"Teilung"));
			RSC_MAP.Add( new CtrlResourceItem( gb3.Name,			"ATH_OBJ_163",			"Abstand"));
			RSC_MAP.Add( new CtrlResourceItem( dloRadio.Name,		"ATH_OBJ_164",			"Lichtmass"));
			RSC_MAP.Add( new CtrlResourceItem( axisRadio.Name,		"ATH_OBJ_165",			"Achsmass"));
			RSC_MAP.Add( new CtrlResourceItem( lbl1.Name,			"ATH_OBJ_166",			"Maximal"));

			// lbl3 stands next to nbrLbl, which propDefaults fills with the calculated bar count.
			RSC_MAP.Add( new CtrlResourceItem( lbl3.Name,			"ATH_OBJ_168",			"Stäbe"));
			RSC_MAP.Add( new CtrlResourceItem( gb4.Name,			"ATH_OBJ_169",			"Ausrichtung"));
			// This text is replaced at runtime by propDefaults, which shows OKS when an ORIG
			// entity is set and BKS otherwise.
			RSC_MAP.Add( new CtrlResourceItem( ucsRadio.Name,		"ATH_OBJ_170",			"BKS"));
			RSC_MAP.Add( new CtrlResourceItem( baselineRadio.Name,	"ATH_OBJ_171",			"Basislinie"));

			RSC_MAP.Add( new CtrlResourceItem( gb5.Name,			"ATH_OBJ_172",			"Richtung"));
			RSC_MAP.Add( new CtrlResourceItem( vertRadio.Name,		"ATH_OBJ_173",			"Vertikal"));
			RSC_MAP.Add( new CtrlResourceItem( horRadio.Name,		"ATH_OBJ_174",			"Horizontal"));

			RSC_MAP.Add( new CtrlResourceItem( gb6.Name,			"ATH_OBJ_175",			"Zuschnitt"));
			RSC_MAP.Add( new CtrlResourceItem( orthoRadio.Name,		"ATH_OBJ_176",			"Orthogonal"));
			RSC_MAP.Add( new CtrlResourceItem( outlRadio.Name,		"ATH_OBJ_177",			"Kontur"));

			RSC_MAP.Add( new CtrlResourceItem( gb7.Name,			"ATH_OBJ_178",			"Profil"));

			// TAB PAGE 2
			RSC_MAP.Add( new CtrlResourceItem( adminTab.Name,		"ATH_DCL_BGR_219",		"Verwaltung"));
			// Admin tab entries follow; they use the shared ATH_DCL_BGR keys and the two preset
			// buttons use ATH_ELEM keys.
			RSC_MAP.Add( new CtrlResourceItem( gb8.Name,			"ATH_DCL_BGR_102",		"Eigenschaften"));
			RSC_MAP.Add( new CtrlResourceItem( lbl4.Name,			"ATH_DCL_BGR_002",		"Name"));
			RSC_MAP.Add( new CtrlResourceItem( lbl5.Name,			"ATH_DCL_BGR_103",		"Ordner"));
			RSC_MAP.Add( new CtrlResourceItem( lbl6.Name,			"ATH_DCL_BGR_007",		"Bezeichnung"));
			RSC_MAP.Add( new CtrlResourceItem( lbl7.Name,			"ATH_DCL_BGR_008",		"Artikel"));
			RSC_MAP.Add( new CtrlResourceItem( restoreBtn.Name,		"ATH_DCL_BGR_003",		"Holen ..."));
			RSC_MAP.Add( new CtrlResourceItem( saveBtn.Name,		"ATH_DCL_BGR_004",		"Speichern..."));
			RSC_MAP.Add( new CtrlResourceItem( objectBtn.Name,		"ATH_DCL_BLCH_130",		"Objekt <"));
			RSC_MAP.Add( new CtrlResourceItem( presetBtn.Name,		"ATH_ELEM_025",			"Als Vorgabe"));
			RSC_MAP.Add( new CtrlResourceItem( presetRemBtn.Name,	"ATH_ELEM_048",			"Vorgabe entfernen"));
			RSC_MAP.Add( new CtrlResourceItem( resetBtn.Name,		"ATH_DCL_BGR_101",		"Reset"));

			// Hands the collected map and the form's Controls to upd under the tag RSC; entries
			// added after this call are not included in it.
			upd("RSC", Controls);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		void setTooltipMAP()
		{
			// Tooltips for the four projection buttons, whose CheckedChanged handlers write VIEW
			// values 1, 33, 2 and 34.
			TT_MAP.Add( new CtrlResourceItem( project0.Name,		"ATH_MFC_VIEW_001",		"2D Draufsicht"));
			TT_MAP.Add( new CtrlResourceItem( projectU.Name,		"ATH_MFC_VIEW_002",		"2D Untersicht"));
			TT_MAP.Add( new CtrlResourceItem( projectS.Name,		"ATH_MFC_VIEW_005",		"2D Vorderansicht"));
			TT_MAP.Add( new CtrlResourceItem( projectN.Name,		"ATH_MFC_VIEW_006",		"2D Rückansicht"));
			TT_MAP.Add( new CtrlResourceItem( txtgenBtn.Name,		"ATH_MFC_MAT_011",		"Beschriftung"));

			// Same upd call as for resources, under the tag TT.
			upd("TT", Controls);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		void setHelpMAP()
		{
			// Help entries are added to HLP_MAP for the three base buttons.
			HLP_MAP.Add( new CtrlResourceItem( btn_OK.Name,		"ATH_ES_H_0017", 
					"Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add( new CtrlResourceItem( btn_Cancel.Name,	"ATH_ES_H_0019", 
					"Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add( new CtrlResourceItem( btn_Help.Name,	"ATH_ES_H_0020", 
					"Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void imgDp_MouseDown(object sender, MouseEventArgs e)
		{
			// Other mouse buttons leave the previous point in place, so a later Click uses the
			// point of the last left press.
			if ( e.Button == MouseButtons.Left)
				_clickedPoint = new System.Drawing.Point( e.X, e.Y);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void imgDp_Click(object sender, EventArgs e)
		{
			// Guard against events raised while a defaults method is filling controls.
			if ( m_defaults_is_running == true) return;
			VertexArray vl0 = new VertexArray();
			// VL0 is the segment list the banister is divided along; IDX selects one of its
			// entries.
			_banisterData.att_get( "VL0", ref vl0);
			DataItem imgDpD = _banisterData.att_get( "IMG");
			Point3dArray ext = new Point3dArray();
			imgDpD.get( "EXT", ref ext);
			Point3d pMin = ext.getPt( 0);
			Point3d pMax = ext.getPt( 1);
			// Converts the pixel point from MouseDown into drawing coordinates of the preview.
			Point3d p = imgDp.GetPoint( _clickedPoint);
			// Main.gVxSearchNear returns a VL0 segment for the picked point; its index is then
			// looked up by value below.
			Vertex vx = Main.gVxSearchNear( vl0, p);

			// Stays 0 when no entry matches, so the first segment is selected in that case.
			int idx = 0;
			for ( int i=0;i<vl0.len(); i++)
			{
				// Compares both end points and the bulge exactly, field by field; the first equal
				// segment wins if VL0 holds duplicates.
				if ( vx.p1.x == vl0.getVertex( i).p1.x && vx.p1.y == vl0.getVertex( i).p1.y && 
					 vx.p1.z == vl0.getVertex( i).p1.z && vx.p2.x == vl0.getVertex( i).p2.x && 
					 vx.p2.y == vl0.getVertex( i).p2.y && vx.p2.z == vl0.getVertex( i).p2.z && 
					 vx.bulg == vl0.getVertex( i).bulg)
				{
					idx = i;
					break;
				}
			}
			// IDX drives the highlighted segment in image() when the alignment is BASELINE.
			_banisterData.att_set( "IDX", idx);
			// defaults0 redraws the preview with the new index and resets the display check boxes
			// from the stored state.
			defaults0();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void centerChk_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because defaults0 sets centerChk.Checked itself.
			if ( m_defaults_is_running == true) return;
			// Stored as 1 or 0; defaults0 checks the box only for exactly 1.
			_banisterData.att_set( "CENTER", centerChk.Checked ? 1 : 0);
			defaults0();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void hiddenChk_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because defaults0 sets hiddenChk.Checked from the AXIS bits.
			if ( m_defaults_is_running == true) return;
			// mask properties
			DataItem barD = _banisterData.att_get( "BAR");
			// A missing BAR item leaves axis at 0, so all display bits count as clear.
			int axis = 0; if ( barD != null) barD.get( "AXIS", ref axis);
			// Bit 4 of AXIS is the inverse of the check box: unchecked sets it, checked clears it.
			// With AXIS 5 and the box checked, 5 & 4 is 4, so the result is 1; unchecked gives 4 |
			// 1 = 5.
			int nuAxis = 0;
			if ( hiddenChk.Checked == false)
				nuAxis = 4 | axis;		// set bit
			else
				nuAxis = 4 == (4 & axis) ? axis - 4 : axis;		// clear bit
			// Creates the BAR item when none exists so the bit can still be stored.
			if ( barD == null) barD = new DataItem();
			barD.set( "AXIS", nuAxis);
			_banisterData.att_set( "BAR", barD);
			// propDefaults recalculates and redraws; it does not reset this check box, so the
			// user's choice stays visible.
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void auxChk_CheckedChanged(object sender, EventArgs e)
		{
			// Same pattern as hiddenChk_CheckedChanged, using bit 16 of AXIS.
			if ( m_defaults_is_running == true) return;
			// mask properties
			DataItem barD = _banisterData.att_get( "BAR");
			int axis = 0; if ( barD != null) barD.get( "AXIS", ref axis);
			// Unchecked sets bit 16, checked clears it; with AXIS 20 and the box checked, 20 & 16
			// is 16, giving 4.
			int nuAxis = 0;
			if ( auxChk.Checked == false)
				nuAxis = 16 | axis;		// set bit
			else
				nuAxis = 16 == (16 & axis) ? axis - 16 : axis;		// clear bit
			// Creates BAR when it is missing so the new AXIS value has a place.
			if ( barD == null) barD = new DataItem();
			barD.set( "AXIS", nuAxis);
			_banisterData.att_set( "BAR", barD);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Guarded so a tab change made by DlgInit during a defaults run does not load the tab
			// twice.
			if ( m_defaults_is_running == true) return;
			// Records the tab in MODE, which DlgInit reads to pick the tab next time.
			if ( tabControl1.SelectedTab == propTab)
			{
				_banisterData.att_set( "MODE", "PROP");
				// defaults0 and the tab specific defaults run in the same order as in DlgInit.
				defaults0();
				propDefaults();
			}
			else if ( tabControl1.SelectedTab == adminTab)
			{
				// Switching to the admin tab stores ADMIN and refreshes the database object
				// fields.
				_banisterData.att_set( "MODE", "ADMIN");
				defaults0();
				adminDefaults();
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void defaults0()
		{
			// defaults
			m_defaults_is_running = true;
			// Read before any control is set, while the flag already blocks the CheckedChanged
			// handlers.
			DataItem barD = _banisterData.att_get( "BAR");
			int axis = 0; if ( barD != null) barD.get( "AXIS", ref axis);
			// CENTER stays 0 when absent, leaving the axes box unchecked.
			int centerIn = 0; _banisterData.att_get( "CENTER", ref centerIn);
			centerChk.Checked = centerIn == 1;
			// A set bit 4 means hidden lines are off; a clear bit checks the box, the inverse of
			// hiddenChk_CheckedChanged.
			hiddenChk.Checked = 4 == (4 & axis) ? false : true;
			// Same inverse mapping for bit 16 and the light edges box.
			auxChk.Checked = 16 == (16 & axis) ? false : true;

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Copies the dialog state into the temporary banister pointer so image() and
			// banisterCalc see the current attributes.
			_banisterData.att_to_obj( ref objD);
			// image() returns at once if the pointer yields no data.
			image( objD.get( null), new DataItem());
			// The temporary pointer is closed right after drawing; each redraw opens a new one.
			DtaFilePointer.close( ref objD);

			// Released last, so the handlers react again only after the controls and preview match
			// the state.
			m_defaults_is_running = false;
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void image( DataItem obj, DataItem parm)
		{
			// Without object data the previous drawing stays on screen because clear is not
			// reached.
			if ( obj == null) return;

			// Clears the main preview before anything is drawn; the extents read at the end cover
			// only what follows.
			imgDp.gdx().clear();

			// Division result: VL0 holds the segments, VLR the outline, and AXIS one sub item per
			// bar with its centre, sides and cut ends.
			DataItem calcD = Main.banisterCalc( obj, new DataItem());
			VertexArray vlA = new VertexArray(), vlR = new VertexArray();
			calcD.get( "VL0", ref vlA);
			calcD.get( "VLR", ref vlR);

			// select
			int idx = 0; obj.get( new object[] { "GEOM", "IDX"}, ref idx);

			// center-lines
			string align = ""; obj.get( new object[] { "DATA", "ALIGN"}, ref align);
			// Only the BASELINE alignment highlights the selected segment; UCS or an empty value
			// draws none.
			bool linesFlag = "BASELINE" == align;

			// axis-lines
			bool axsFlag = false; obj.get( new object[] { "DATA", "CENTER"}, ref axsFlag);

			// Stakete
			DataItem sldFP = obj.get( new object[] { "DATA", "BAR"});
			// An absent BAR item yields an empty PART_CON type, which is still passed to
			// Main.layerColor.
			if ( sldFP == null) sldFP = new DataItem();
			string typ = "";
			sldFP.get( "PART_CON", ref typ);
			// crea color
			Color col = new Color();
			// The colour chosen here is used for every bar side and cut end below.
			Main.layerColor( ref col, typ);

			// Rohrprofil
			uint flags = 1280;
			// The outline and the division segments are drawn with fixed flag values and a default
			// Color.
			imgDp.gdx().imageVl( null, flags, vlR, new Color());

			// Achsen
			flags = 1024;
			imgDp.gdx().imageVl( null, flags, vlA, new Color());

			// Draws only the segment at IDX from the object's GEOM data in highlight colour;
			// propDefaults keeps IDX within the VL0 length.
			if ( linesFlag == true)
			{
				flags = GdxBasics.flag_make( 0, Gdx.color.COLOR_HL);
				imgDp.gdx().imageVl( null, flags, new VertexArray( vlA.getVertex( idx)));
			}

			object[] keys = {};
			// One key per bar under AXIS; each is expected to be an int by the foreach below.
			calcD.getKeyList( ref keys, "AXIS");
			foreach( int iS in keys)
			{
				Vertex vxD = new Vertex();

				// center
				calcD.get( new object[]{ "AXIS", iS, "VX"}, ref vxD);
				// The centre line is drawn only when the object's DATA/CENTER is true, the value
				// set by centerChk.
				if ( axsFlag == true)
				{
					flags = GdxBasics.flag_make( 0, Gdx.color.COLOR_AXIS);
					imgDp.gdx().imageVl( null, flags, new VertexArray( vxD));
				}

				// right
				if ( calcD.get( new object[] {"AXIS", iS, "RIGHT"}, ref vxD) == true)
				{
					flags = 0;
					imgDp.gdx().imageVl( null, flags, new VertexArray( vxD), col);
				}

				// left
				if ( calcD.get( new object[] {"AXIS", iS, "LEFT"}, ref vxD) == true)
				{
					flags = 0;
					imgDp.gdx().imageVl( null, flags, new VertexArray( vxD), col);
				}

				// start slice
				VertexArray vlD = new VertexArray();
				// Cut ends come as vertex lists under SLICE/START and SLICE/END, drawn in the same
				// layer colour.
				if ( calcD.get( new object[] {"AXIS", iS, "SLICE", "START"}, ref vlD) == true)
				{
					flags = 0;
					imgDp.gdx().imageVl( null, flags, vlD, col);
				}

				// end slice
				if ( calcD.get( new object[] {"AXIS", iS, "SLICE", "END"}, ref vlD) == true)
				{
					flags = 0;
					imgDp.gdx().imageVl( null, flags, vlD, col);
				}
			}

			// save extmin/extmax ...............
			Point3d pMin = null, pMax = null;
			// Reads the extents of everything drawn above, before zoomExtents.
			imgDp.gdx().extmaxGet( ref pMin, ref pMax);
			Point3dArray ext = new Point3dArray();
			ext.append( pMin);
			ext.append( pMax);
			Main.cfgSet( new String[] { "*BANISTER*", "IMG", "EXT"}, ext);

			// zoom extents
			imgDp.zoomExtents();
		}
		/************************************************************************/
		/* radio-button distance relates to dimension-line (DLO) or axis line	*/
		/************************************************************************/
		private void dloRadio_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults sets dloRadio.Checked itself.
			if ( m_defaults_is_running == true) return;
			// REL selects the distance reference; the handler does not test Checked, so it runs on
			// each change of this button, checked or unchecked.
			_banisterData.att_set( "REL", "DLO");
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void axisRadio_CheckedChanged(object sender, EventArgs e)
		{
			// Counterpart writing AXIS as the reference; propDefaults then recalculates DIST and
			// NBR.
			if ( m_defaults_is_running == true) return;
			_banisterData.att_set( "REL", "AXIS");
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void dmaxTb_Validating(object sender, CancelEventArgs e)
		{
			// Guarded because propDefaults writes the box with setVal.
			if ( m_defaults_is_running == true) return;
			double dmaxS = 0;
			_banisterData.att_get( "DMAX", ref dmaxS);
			// Starts with the stored DMAX so that value remains when getVal does not replace it.
			double dmax = dmaxS;
			dmaxTb.getVal( ref dmax);
			// update screen dist since validating change could not be handled (cplTextBox)
			dmaxTb.setVal( dmax);
			// Stored before propDefaults, which recalculates the division and writes DMAX back
			// into the box.
			_banisterData.att_set( "DMAX", dmax);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void ucsRadio_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults sets ucsRadio.Checked.
			if ( m_defaults_is_running == true) return;
			// Alignment changes only the preview, so this handler redraws directly instead of
			// calling propDefaults.
			_banisterData.att_set( "ALIGN", "UCS");

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Same temporary pointer pattern as defaults0: copy state, draw, close.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void baselineRadio_CheckedChanged(object sender, EventArgs e)
		{
			// BASELINE makes image() highlight the selected segment.
			if ( m_defaults_is_running == true) return;
			_banisterData.att_set( "ALIGN", "BASELINE");

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Redraws so the highlight appears or disappears at once.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void vertRadio_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults sets vertRadio.Checked.
			if ( m_defaults_is_running == true) return;
			// Vertical is stored as pi/2; propDefaults checks this button only for exactly that
			// value.
			double angle = Math.PI / 2;
			_banisterData.att_set( "ANGLE", angle);

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Redraws the preview without recalculating the tab's distance fields.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void horRadio_CheckedChanged(object sender, EventArgs e)
		{
			if ( m_defaults_is_running == true) return;
			// Horizontal is stored as 0; any other ANGLE leaves both direction buttons unchecked
			// in propDefaults.
			double angle = 0;
			_banisterData.att_set( "ANGLE", angle);

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Redraws the preview with the new direction.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void orthoRadio_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults sets orthoRadio.Checked.
			if ( m_defaults_is_running == true) return;
			// CUT chooses between ORTHO and OUTL; other values leave both buttons unchecked.
			_banisterData.att_set( "CUT", "ORTHO");

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Redraws so the cut ends from banisterCalc reflect the new choice.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void outlRadio_CheckedChanged(object sender, EventArgs e)
		{
			if ( m_defaults_is_running == true) return;
			// Stores the outline cut; the preview is redrawn the same way as for ORTHO.
			_banisterData.att_set( "CUT", "OUTL");

			// Zeichnung
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Same temporary pointer pattern as the other preview only handlers.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void sourceCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults refills and selects sourceCb.
			if ( m_defaults_is_running == true) return;
			// Same two key list propDefaults puts into the combo box; SelectedIndex is mapped onto
			// its key list.
			DataItem sourceDlg = new DataItem();
				sourceDlg.set( "DIN", Main.getMsg( "ATH_BGR_005", "Normteil"));
				sourceDlg.set( "HLBZ", Main.getMsg( "ATH_BGR_006", "Halbzeug"));

			DataItem barD = _banisterData.att_get( "BAR");
			if ( barD == null) barD = new DataItem();
			string type = ""; barD.get( "TYPE", ref type);
			// VIEW and AXIS of the current bar are carried into the newly generated bar below.
			int view = 0; barD.get( "VIEW", ref view);

			object[] keys = {};
			sourceDlg.getKeyList( ref keys);
			string typeSelect ="";
			// An index beyond the key list leaves typeSelect empty.
			if ( keys.Length > 0 && keys.Length > sourceCb.SelectedIndex)
				typeSelect = (string)keys[ sourceCb.SelectedIndex];

			// init for DIN
			if ( typeSelect != type)
			{
				// get DIN from INIT and setup data
				string normS = Main.objKey( barD, 4);
				int axis = 0; barD.get( "AXIS", ref axis);
				DataItem initD = _banisterData.att_get( "INIT");	// { AKNZ, NORM_01}
				initD.set( type, normS);
				_banisterData.att_set( "INIT", initD);

				// Looks up the cached key for the newly chosen type and builds a bar from it.
				initD.get( typeSelect, ref normS);
				DataItem normD = Main.objKeyToGen( normS);
				// Keeps the display bits and projection across the change of source.
				normD.set( "AXIS", axis);
				normD.set( "VIEW", view);
				Main.objGen( ref normD);
				_banisterData.att_set( "BAR", normD);
				// Only runs when the type really changed, so reselecting the current type does
				// nothing.
				propDefaults();
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void editBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other handlers.
			if ( m_defaults_is_running == true) return;
			// change source
			DataItem barD = _banisterData.att_get( "BAR") ?? new DataItem();
			// The original VIEW is kept aside and VIEW is set to 0 for the editor call, then
			// restored on the returned bar.
			int view = 0; barD.get( "VIEW", ref view);		// disable view editing
			barD.set( "VIEW", 0);
			DataItem nuBarD = LspFcn.athObjEdit( barD, 1);
			// A null result leaves BAR untouched.
			if ( nuBarD != null)
			{
				nuBarD.set( "VIEW", view);
				_banisterData.att_set( "BAR", nuBarD);
				propDefaults();
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void project0_CheckedChanged(object sender, EventArgs e)
		{
			// Guarded because propDefaults sets the four projection buttons.
			if ( m_defaults_is_running == true) return;
			// Each projection button writes its own VIEW value (1, 33, 2 or 34) into BAR and
			// recalculates.
			DataItem barD = _banisterData.att_get( "BAR") ?? new DataItem();
			barD.set( "VIEW", 1);
			_banisterData.att_set( "BAR", barD);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void projectU_CheckedChanged(object sender, EventArgs e)
		{
			// Writes VIEW 33; imageProf maps it to 32 for the rotated copy.
			if ( m_defaults_is_running == true) return;
			DataItem barD = _banisterData.att_get( "BAR") ?? new DataItem();
			barD.set( "VIEW", 33);
			_banisterData.att_set( "BAR", barD);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void projectS_CheckedChanged(object sender, EventArgs e)
		{
			// Writes VIEW 2; imageProf maps it to 0 and shifts the copy by 1.3 times the extent.
			if ( m_defaults_is_running == true) return;
			DataItem barD = _banisterData.att_get( "BAR") ?? new DataItem();
			barD.set( "VIEW", 2);
			_banisterData.att_set( "BAR", barD);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void projectN_CheckedChanged(object sender, EventArgs e)
		{
			// Writes VIEW 34; imageProf maps it to 32 with no rotation.
			if ( m_defaults_is_running == true) return;
			DataItem barD = _banisterData.att_get( "BAR") ?? new DataItem();
			barD.set( "VIEW", 34);
			_banisterData.att_set( "BAR", barD);
			propDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void imageProf( DataItem obj, DataItem parm)
		{
			// Draws the bar profile twice into profImgDp: once as stored, once remapped,
			// transformed and shifted beside it.
			if ( obj == null) return;

			// clear
			profImgDp.gdx().clear();

			// A missing BAR gives an empty item, drawn with view 0.
			DataItem barD = obj.get( new object[] { "DATA", "BAR" });
			if ( barD == null) barD = new DataItem();
			int view = 0; barD.get( "VIEW", ref view);

			// Stakete (image)
			profImgDp.gdx().AddDisplayList( Main.gdx_image_obj( barD, new DataItem()));
			// restore and show extmin/extmax ...............
			Point3d pMin = null, pMax = null;
			// Extents of the first copy size the shift of the second; without extents pDist stays
			// 0 and both copies overlap.
			profImgDp.gdx().extmaxGet( ref pMin, ref pMax);
			double pDist = 0;
			if ( pMin != null && pMax != null)
				pDist = Main.gPDistW( pMin, pMax, 0);

			// update view and matrix
			int nuView = 0;
			// Maps 2 and 1 to 0 and 34 and 33 to 32; any other view gives 0.
			switch ( view)
			{
				case 2:
					nuView = 0;
					break;

				case 34:
					nuView = 32;
					break;

				case 1:
					nuView = 0;
					break;

				case 33:
					nuView = 32;
					break;
			}
			double angle = 0;
			// Only views 1 and 33 rotate the copy by pi/2.
			switch ( view)
			{
				case 1:
				case 33:
					angle = Math.PI / 2;
					break;
			}
			// View 1 mirrors the copy with scale -1 in x and y; all other views keep scale 1.
			double scale = ( view == 1) ? -1 : 1;
			DataItem nuBarD = new DataItem( barD);
			nuBarD.set( "VIEW", nuView);
			Matrix3d mtx = new Matrix3d();
			Vector3d vx = new Vector3d();
			// Views 2 and 1 shift by 1.3 times pDist, others by 0.3. For view 1 with pDist 50:
			// nuView 0, angle pi/2, scale -1, shift 65.
			if ( view == 2 || view == 1)
				vx = new Vector3d( 1.3 * pDist, 0, 0);
			else
				vx = new Vector3d( 0.3 * pDist, 0, 0);
			// setToSRM builds the matrix from the scale point, angle and shift vector; it is
			// passed to gdx_image_obj as MTX.
			mtx.setToSRM( new Point3d( scale, scale, 1), angle, vx);

			DataItem attD = new DataItem();
			attD.set( "MTX", mtx);
			profImgDp.gdx().AddDisplayList( Main.gdx_image_obj( nuBarD, attD));

			// Stakete (image) - fitting size/position
			profImgDp.zoomExtents();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void propDefaults()
		{
			// Set first so the controls filled below do not trigger their handlers.
			m_defaults_is_running = true;
			// Key list for sourceCb; keys DIN and HLBZ carry the localized texts.
			DataItem sourceDlg = new DataItem();
				sourceDlg.set( "DIN", Main.getMsg( "ATH_BGR_005", "Normteil"));
				sourceDlg.set( "HLBZ", Main.getMsg( "ATH_BGR_006", "Halbzeug"));

			DataItem barD = _banisterData.att_get( "BAR");
			if ( barD == null) barD = new DataItem();
			string type = ""; barD.get( "TYPE", ref type);
			// Seeded with 2, while the handlers start from 0.
			int view = 2; barD.get( "VIEW", ref view);
			string rel = ""; _banisterData.att_get( "REL", ref rel);
			double dist = 0; _banisterData.att_get( "DMAX", ref dist);
			double angle = 0; _banisterData.att_get( "ANGLE", ref angle);
			string align = ""; _banisterData.att_get( "ALIGN", ref align);
			string cut = ""; _banisterData.att_get( "CUT", ref cut);
			// ORIG
			Ename orig = new Ename();
			// A non empty ORIG switches the alignment button text to OKS further down.
			_banisterData.att_get( "ORIG", ref orig);

			string prod = "";
			String[] txtArr = {};
			// Builds the label text from the bar; it stays empty when objTxtGen fails or yields
			// nothing.
			if ( Main.objTxtGen( ref txtArr, barD) == true)
				txtArr = Main.ldrTxtNrm( txtArr);
			if (txtArr.Length > 0)
				prod = cpl.lst_key( txtArr, " ");

			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			_banisterData.att_to_obj( ref objD);
			// Calculates the division once to get the actual distance DIST and bar count NBR.
			DataItem calcObjD = Main.banisterCalc( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);

			double distCalc = 0;
			calcObjD.get( "DIST", ref distCalc);
			int nbr = 0;
			calcObjD.get( "NBR", ref nbr);

			// set banisterObj
			VertexArray vl0 = new VertexArray();
			_banisterData.att_get( "VL0", ref vl0);
			int vl0Idx = 0;
			_banisterData.att_get( "IDX", ref vl0Idx);
			// Keeps IDX at most the last VL0 index; IDX 7 with 5 segments becomes 4.
			vl0Idx = Math.Min( vl0Idx, vl0.len() - 1);
			_banisterData.att_set( "IDX", vl0Idx);
			// DIST and NBR are stored so att_to_obj passes them on; presetBtn removes them before
			// saving a preset.
			_banisterData.att_set( "DIST", distCalc);
			_banisterData.att_set( "NBR", nbr);

			// views
			project0.Checked = view == 1;
			projectU.Checked = view == 33;
			projectS.Checked = view == 2;
			projectN.Checked = view == 34;

			// source
			sourceCb.addDataItemValues( sourceDlg);
			sourceCb.selectDataItemKey( type, sourceDlg);

			// dist relates/direction
			dloRadio.Checked = rel == "DLO";
			axisRadio.Checked = rel == "AXIS";

			// alignment
			horRadio.Checked = angle == 0;
			vertRadio.Checked = angle == Math.PI / 2;
			ucsRadio.Checked = align == "UCS";
			baselineRadio.Checked = align == "BASELINE";
			// The text follows ORIG: OKS when an origin entity is set, BKS otherwise.
			if ( Ename.isNullOrEmpty( orig) == false)
				ucsRadio.Text = Main.getMsg( "ATH_OBJ_183", "OKS");		// OKS
			else
				ucsRadio.Text = Main.getMsg( "ATH_OBJ_170", "BKS");		// BKS

			// cut
			orthoRadio.Checked = cut == "ORTHO";
			outlRadio.Checked = cut == "OUTL";

			// distance display and set new dmax
			dmaxTb.setVal( dist);

			// info
			string distS = ""; Methods.LabelFormatVal( ref distS, distCalc, "kFloat", 1, (lFormat)getFormat(), true);
			distLbl.Text = distS;
			nbrLbl.Text = nbr.ToString();

			// label
			labelLbl.Text = prod;
			// Resets the caption before the calculated distance.
			distTxtLbl.Text = Main.getMsg( "ATH_OBJ_167", "Ist");		// Ist

			// profile
			Ename obEnam = new Ename();
			DtaFilePointer obFp = new DtaFilePointer();
			// When no BANISTER database object is found, obFp stays a new unopened pointer and
			// still receives att_to_obj.
			if ( Main.editObj( ref obEnam, "BANISTER") == true)
				obFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, obEnam, null);
			_banisterData.att_to_obj( ref obFp);

			// image (obj)
			imageProf( obFp.get( null), new DataItem());

			// image (obj)
			objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// A second temporary pointer feeds the main preview, the same way as in defaults0.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);

			// obFp stays open across both previews and is closed last.
			DtaFilePointer.close( ref obFp);

			// Released only after both previews are drawn.
			m_defaults_is_running = false;
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void countryCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Guarded because adminDefaults selects the country itself.
			if ( m_defaults_is_running == true) return;
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			// Without a BANISTER database object basFp stays a new unopened pointer, and LABEL is
			// read from it as is.
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);
			// label
			string label = "";
			basFp.get( new object[] { "", "LABEL"}, ref label);

			// country-code
			string countryCode = countryCb.getCountryCode( countryCb.SelectedIndex);
			_banisterData.att_set( "COUNTRY", countryCode);
			// Shows the label text for the chosen country with bezGet.
			labelTb.Text = Main.bezGet( label, countryCode);
			DtaFilePointer.close( ref basFp);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void labelEditBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);

			// label text
			string label = "";
			basFp.get( new object[] { "", "LABEL"}, ref label);

			// country code
			string countryCode = "";
			// Uses the country last stored by countryCb or adminDefaults.
			_banisterData.att_get( "COUNTRY", ref countryCode);

			// mtext dlg
			string labelNu = labelEditBtn.Clicked( label, countryCode);

			// An empty result is treated as cancel and leaves LABEL unchanged.
			if ( labelNu.Length > 0)
			{
				// update dalr-file
				basFp.set( new object[] { "", "LABEL"}, labelNu);
				// Writes LABEL into the database object first, then pulls the object back into
				// _banisterData.
				_banisterData.att_from_obj( ref basFp);
				// update screen
				labelTb.Text = Main.bezGet( labelNu, countryCode);
			}
			DtaFilePointer.close( ref basFp);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void labelTb_Validating(object sender, CancelEventArgs e)
		{
			// Guarded because adminDefaults writes labelTb.Text.
			if ( m_defaults_is_running == true) return;
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);

			// label
			string label = "";
			basFp.get( new object[] { "", "LABEL"}, ref label);

			// country
			string countryCode = "-1";
			_banisterData.att_get( "COUNTRY", ref countryCode);
			// labelTb.Validate receives the stored label by ref together with the country;
			// whatever it leaves in label is written back as LABEL.
			labelTb.Validate( ref label, countryCode);

			// update data
			basFp.set( new object[] { "", "LABEL"}, label);
			// Reloads the dialog state from the database object after the change.
			_banisterData.att_from_obj( ref basFp);
			DtaFilePointer.close( ref basFp);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void orderTb_Validating(object sender, CancelEventArgs e)
		{
			// Guarded because adminDefaults writes orderTb.Text.
			if ( m_defaults_is_running == true) return;
			// DB enam
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);

			// Surrounding spaces are trimmed; an empty box stores an empty ORDER.
			string order = orderTb.Text.Trim();

			// update data
			basFp.set( new object[] { "", "ORDER"}, order);
			// Pulls the updated object back into _banisterData.
			_banisterData.att_from_obj( ref basFp);
			DtaFilePointer.close( ref basFp);
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void txtgenBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			// DB enam
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			// Unlike the label handlers, nothing is done when no BANISTER database object is
			// found.
			if ( Main.editObj( ref baenam, "BANISTER") == true)
			{
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);

				// invoke
				AthDlgEnv athDlgENV = new AthDlgEnv();
				athDlgENV.typ = "BANISTER";
				// gen combines the dialog state with the database object for the label dialog.
				DataItem objD = _banisterData.gen( basFp);
				// A result of 1 makes the handler take over the text settings the label dialog
				// left in the config.
				int res = MfcDlg.Label( athDlgENV, objD);

				// Bearbeiten
				if ( res == 1)
				{
					// update texte only
					DataItem txtD = Main.cfgGet( new object[] { "*ATH_OBJ_TXT*", "GEN"});
					// Each of TXTGEN, TXTSEQU, TXTLINE, PREFIX and SUFFIX is copied to both the
					// database object and _banisterData, and only when present in the config.
					int iTxt = 0;
					if ( txtD.get( "TXTGEN", ref iTxt) == true)
					{
						basFp.set( new object[] { "", "TXTGEN"}, iTxt);
						_banisterData.att_set( "TXTGEN", iTxt);
					}
					int[] iTxtA = {};
					if ( txtD.get( "TXTSEQU", ref iTxtA) == true)
					{
						basFp.set( new object[] { "", "TXTSEQU"}, iTxtA);
						_banisterData.att_set( "TXTSEQU", iTxtA);
					}
					int[] iTxtL = {};
					if ( txtD.get( "TXTLINE", ref iTxtL) == true)
					{
						basFp.set( new object[] { "", "TXTLINE"}, iTxtL);
						_banisterData.att_set( "TXTLINE", iTxtL);
					}
					string prefix = "";
					if ( txtD.get( "PREFIX", ref prefix) == true)
					{
						basFp.set( new object[] { "", "PREFIX"}, prefix);
						_banisterData.att_set( "PREFIX", prefix);
					}
					string suffix = "";
					if ( txtD.get( "SUFFIX", ref suffix) == true)
					{
						basFp.set( new object[] { "", "SUFFIX"}, suffix);
						_banisterData.att_set( "SUFFIX", suffix);
					}
				}
				// close
				DtaFilePointer.close( ref basFp);
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void restoreBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			int rc = 0;
			// Passes the window handle so the restore dialog has this form as owner.
			rc = LspDlg.ObjRestore( "BANISTER", 1, Handle.ToInt32());
			// Only RET_OK reloads the state; any other code leaves the dialog unchanged.
			if ( rc == LanlaVo.Lsp.RET_OK)
			{
				// DB enam
				Ename baenam = new Ename();
				DtaFilePointer basFp = new DtaFilePointer();
				if ( Main.editObj( ref baenam, "BANISTER") == true)
				{
					basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);
					// Pulls the restored object into _banisterData before adminDefaults refreshes
					// the fields.
					_banisterData.att_from_obj( ref basFp);
					adminDefaults();
					DtaFilePointer.close( ref basFp);
				}
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void saveBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			// After a successful save the state is reloaded from the database object and the admin
			// fields are refreshed.
			if ( LspDlg.ObjSave( "BANISTER") == true)
			{
				// DB enam
				Ename baenam = new Ename();
				DtaFilePointer basFp = new DtaFilePointer();
				if ( Main.editObj( ref baenam, "BANISTER") == true)
				{
					basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);
					_banisterData.att_from_obj( ref basFp);
					adminDefaults();
					DtaFilePointer.close( ref basFp);
				}
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void objectBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			// Sets return code 4 before closing the form.
			m_ret = 4;
			Close();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void presetBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
			{
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);
				DataItem objD = _banisterData.gen( basFp);
				// VERS, DIST and NBR are cleared from the preset, so a saved preset holds settings
				// but not calculated results.
				string[] arr = { "VERS", "DIST", "NBR"};
				foreach( string key in arr)
					objD.set( key, null);

				Ath.ObjPresetSave( "BANISTER", objD);
				// Refreshes the admin tab, which also re-checks whether a preset exists and
				// enables presetRemBtn.
				adminDefaults();

				DtaFilePointer.close( ref basFp);
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void presetRemBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			Ename basEnam = new Ename();
			if ( Main.editObj( ref basEnam, "BANISTER") == true)
			{
				using ( DtaFilePointer basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, basEnam, ""))
				{
					// Only a return value of 1 shows the message and refreshes the tab; any other
					// result is silent.
					if ( Ath.ObjPresetRem( "BANISTER") == 1)
					{
						string title = Main.getMsg( "ATH_OBJ_158", "Staketenteilung");
						// The message joins the dialog title and the removal text on two lines.
						title = title + "\n" + Main.getMsg( "ATH_ELEM_049", "Voreinstellungen entfernt");
						MessageBox.Show( title, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						// Refreshing disables presetRemBtn once the preset directory is empty.
						adminDefaults();
					}
				}
			}
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void resetBtn_Click(object sender, EventArgs e)
		{
			// Guarded like the other admin handlers.
			if ( m_defaults_is_running == true) return;
			// Clears _banisterData first, then writes the cleared state into the database object.
			_banisterData.reset();
			// DB enam
			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);
			// Runs even when no BANISTER database object was found, with a new unopened pointer.
			_banisterData.att_to_obj( ref basFp);
			DtaFilePointer.close( ref basFp);
			// adminDefaults then redraws the preview from the reset state.
			adminDefaults();
		}
		/************************************************************************/
		/*																		*/
		/************************************************************************/
		private void adminDefaults()
		{
			// Set so selecting the country and writing the text boxes below do not trigger their
			// handlers.
			m_defaults_is_running = true;

			Ename baenam = new Ename();
			DtaFilePointer basFp = new DtaFilePointer();
			if ( Main.editObj( ref baenam, "BANISTER") == true)
				basFp = DtaFilePointer.open( DtaType.kDB_OBJ, DtaFilePointer.kReadWrite, baenam, null);

			// country code
			string countryCode = "-1";
			if ( _banisterData.att_get( "COUNTRY", ref countryCode) == false)
				Main.cfgGet( "_COUNTRY", ref countryCode);

			// label
			string label = "";
			basFp.get( new object[] { "", "LABEL"}, ref label);
			// Order
			string orderS = "";
			basFp.get( new object[] { "", "ORDER"}, ref orderS);
			// enam
			Ename paenam = new Ename();
			basFp.get( new object[] { "", "OBJ"}, ref paenam);

			// Both labels read their text from the database object pointer.
			nameLbl.setTxt( basFp);
			folderLbl.setTxt( basFp);

			// update memory
			_banisterData.att_set( "COUNTRY", countryCode);

			// set screen
			countryCb.selectCountry( countryCode);
			labelTb.Text = Main.bezGet( label, countryCode);
			orderTb.Text = orderS;

			// Without an OBJ entity both name and folder labels are blanked, overriding what
			// setTxt wrote.
			if ( Ename.isNullOrEmpty( paenam) == true)
			{
				nameLbl.Text = "";
				folderLbl.Text = "";
			}

			// preset remove button - preset exists ?
			object[] arrPr = {};
			Main.cfgDir( NetBase.CFG.Path( new object[] { "*ATH_OBJ_PROP*", "*BANISTER*"}), ref arrPr);
			presetRemBtn.Enabled = arrPr.Length > 0;

			// image (obj)
			DtaFilePointer objD = DtaFilePointer.open( DtaType.kAth_BANISTER, DtaFilePointer.kReadWrite);
			// Redraws the main preview from the current state, as in defaults0.
			_banisterData.att_to_obj( ref objD);
			image( objD.get( null), new DataItem());
			DtaFilePointer.close( ref objD);

			// The database pointer stays open until the preview is drawn and is closed last.
			DtaFilePointer.close( ref basFp);
			// Released last so handlers react only after the whole admin tab is filled.
			m_defaults_is_running = false;
		}
	}
}
