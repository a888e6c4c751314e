/*
 * Handles the grid dialog's output, list, outline and admin pages. Each page has an action method
 * and a defaults method that reloads that page's controls. An action method opens the data file of
 * the GRID object being edited, reads or writes keyed values chosen by its key string, and closes
 * the pointer at the end. A defaults method reads the same keys back into checkboxes, text boxes,
 * labels and colour swatches. The defaults methods set m_defaults_is_running while they fill
 * controls, and every action method returns at once while it is set, so a refresh cannot write
 * values back.
 */
using System;
using System.Collections.Generic;
using Cpl_Net;
using System.Windows.Forms;
using System.Drawing;
using SolriNia.Basics;
using LanlaVo;



#pragma warning disable 1591

namespace SolriNia.Dialoge
{
	public partial class GridDlg : CplForm
	{
		private void ath_grid_output_action(
			String key
		)
		{
			// called by ath_grid_output()

			Ename    loopIdE1    = new  Ename();
			// Replaced by the opened data file only when editObj reports a GRID object to edit.
			DtaFilePointer loopIdFp  = new  DtaFilePointer();
			DataItem loopIdLdr    = null;

			// escape processing, wenn autom. defaults laufen

			if(m_defaults_is_running) return;

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// Data

			DataKey  key1 = new  DataKey();
			key1.set(new object[] {"GRID", "GEN"});
			DataItem loopId1 =   loopIdFp.get(key1);
			// A missing GRID/GEN item becomes an empty DataItem, so hatch keeps its initial 0
			// unless HATCH is stored.
			if(null == loopId1) loopId1 = new  DataItem();
			int hatch =   0;
			loopId1.get("HATCH", ref hatch);

			// Aktionen

			if(key == "hatch_v") {

				// Bit 1 of HATCH mirrors chk_hatch_v. Example: hatch 3 with the box unchecked
				// gives 3 & 1 == 1, so hatch becomes 2. Hatch 2 stays 2.
				if(chk_hatch_v.Checked)
					hatch |= 1;
				else
					hatch = ((1 & hatch) == 1) ? (hatch - 1) : hatch;

				loopId1.set("HATCH", hatch);
				// The whole GEN item is written back, so HATCH and the other GEN values are saved
				// together.
				loopIdFp.lobjSet(new object[] {"GRID", "GEN"}, loopId1);

				int? itmp = new  int?();
				Cpl_Net.Main.cfgGet(new object[] {"*GRID*", "PREVIEW"}, ref itmp);
				if(itmp.GetValueOrDefault() != 0 || !itmp.HasValue) {

					dp_img.Enabled = true;
					DtaFilePointer imgFp = DtaFilePointer.open(DtaType.CDB, DtaFilePointer.kReadWrite);
					key1 = new  DataKey();
					key1.set("COORD");
					// Sets COORD to 1 in the image database before cpl_dcl_image_grid renders the
					// grid from both pointers. The image file is closed right after.
					imgFp.set(key1, 1);
					cpl_dcl_image_grid(loopIdFp, imgFp);
					DtaFilePointer.close(ref imgFp);

				} else dp_img.Enabled = false;

			} else if(key == "hatch_c") {

				// Same as the hatch_v branch, but for bit 2. Example: hatch 3 unchecked becomes 1.
				if(chk_hatch_c.Checked)
					hatch |= 2;
				else
					hatch = ((2 & hatch) == 2) ? (hatch - 2) : hatch;

				loopId1.set("HATCH", hatch);
				loopIdFp.lobjSet(new object[] {"GRID", "GEN"}, loopId1);

				int? itmp1 = new  int?();
				Cpl_Net.Main.cfgGet(new object[] {"*GRID*", "PREVIEW"}, ref itmp1);
				if(itmp1.GetValueOrDefault() != 0 || !itmp1.HasValue) {

					dp_img.Enabled = true;
					DtaFilePointer imgFp = DtaFilePointer.open(DtaType.CDB, DtaFilePointer.kReadWrite);
					key1 = new  DataKey();
					key1.set("COORD");
					imgFp.set(key1, 1);
					cpl_dcl_image_grid(loopIdFp, imgFp);
					DtaFilePointer.close(ref imgFp);

				} else dp_img.Enabled = false;

			} else if(key == "orient") {
				// Orientation is stored as integer 1 or 0 and read back as a bool by
				// ath_grid_output_defaults.
				loopIdFp.lobjSet(new object[] {"POS", "ORIENT"}, (chk_orient.Checked)  ? 1 : 0);


			} else if(key == "prefix") {

				string tmp =   tb_prefix.Text;
				// Trims the prefix but keeps one trailing space when the text ends in a space and
				// isn't blank. Example: "A  " becomes "A ", "   " becomes "", and " B" becomes
				// "B".
				tmp = tmp.EndsWith(" ") && tmp.Trim() != "" ? tmp.Trim() + " " : tmp.Trim();
				tb_prefix.Text = tmp;
				loopIdFp.lobjSet(new object[] {"POS", "PREFIX"}, tmp);

			} else if(key == "incr") {
				
				loopIdFp.lobjSet(new object[] {"POS", "INCR"}, (chk_incr.Checked)  ? 1 : 0);
				// Refreshes the page, because the defaults method enables tb_start only when INCR
				// is 1.
				ath_grid_output_defaults();

			} else if(key == "start") {

				// last values

				string tmp1 = "";
				// The stored start value is read first, so input that strIncrement rejects can be
				// put back.
				loopIdFp.lobjGet(new object[] {"POS", "START"}, ref tmp1);

				// new values

				string val =   tb_start.Text.Trim();
				tb_start.Text = val;
				
				// strIncrement takes val by ref and may change it. When it returns false, the
				// previous stored START is shown and saved again.
				val = (!Cpl_Net.Main.strIncrement(ref val, 0)) ? tmp1 : val;
				tb_start.Text = val;

				loopIdFp.lobjSet(new object[] {"POS", "START"}, val);

			} else if(key == "is_txt") {
				
				loopIdFp.lobjSet(new object[] {"GRID", "IS_TXT"}, (chk_is_txt.Checked)  ? 1 : 0);
				// Refreshes the page, because IS_TXT decides whether the leader labels, colour
				// swatch and leader/text buttons are filled and enabled.
				ath_grid_output_defaults();

			} else if(key == "txtgen")  {

				// ath_grid_init runs before the text-generator dialog opens on the GRID/GEN data.
				ath_grid_init();

				if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {

				// This pointer is opened on the GRID/GEN branch only. It is disposed in the
				// finally block even if openDlg throws.
				DtaFilePointer loopIdDynFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1, new object[] {"GRID", "GEN"});
				try {
				// When the dialog returns true, ath_grid_defaults0 reloads the dialog from the
				// changed data.
				if(btn_txtgen.openDlg("GRID", loopIdDynFp)) ath_grid_defaults0();
				} finally {
				if(loopIdDynFp != null) {
				loopIdDynFp.Dispose();
				}
				}

				}

			} else if(key == "ldr") {

				// loopId --> M.Config

				loopId1  = null;
				key1 = new  DataKey();
				key1.set(new object[] {"GRID", "LDR"});

				if(loopIdFp != null)
					loopId1 = loopIdFp.get(key1);

				// Copies GRID/LDR into the *DIM_GRID* config entry; the leader dialog edits that
				// entry and returns it through the same key.
				Cpl_Net.Main.cfgSet("*DIM_GRID*", loopId1);

				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"},      "ATH");
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"},      "GRID");
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"},    0);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "ROWS"},      2);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "IS_DIM"},    1);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "RELEASE"}, new int[2] { 2, 3 });

				bool bo = false;
				// Runs the leader dialog with this form's window handle, converted to int. A true
				// result means the changes are taken back into the GRID object.
				bo = LanlaVo.LspDlg.Ldr(true, this.Handle.ToInt32());

				if(bo) {

					// M.Config --> loopId

					loopIdLdr = Cpl_Net.Main.cfgGet("*DIM_GRID*");
					key1 = new  DataKey();
					key1.set(new object[] {"GRID", "LDR"});
					// The leader settings are written back only when the config entry is non-null;
					// otherwise the stored GRID/LDR item stays as it was.
					if(loopIdLdr != null)
						loopIdFp.set(key1, loopIdLdr);

					// Werte anzeigen

					ath_grid_output_defaults();
				}

			}

			// close loopId

			DtaFilePointer.close(ref loopIdFp);
		}

		/// <summary>
		/// Fills the output page from the GRID object: hatch bits, orientation, prefix, start,
		/// increment and the text/leader summary. It also enables or disables the controls that
		/// depend on them.
		/// </summary>
		private void ath_grid_output_defaults() {
			
			// escape processing, wenn autom. defaults laufen

			m_defaults_is_running = true;
			Ename loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// defaults lesen

			bool     is_txt =  false;
			loopIdFp.lobjGet(new object[] {"GRID", "IS_TXT"}, ref is_txt);

			bool     orient =  false;
			loopIdFp.lobjGet(new object[] {"POS", "ORIENT"}, ref orient);

			// LDR

			DataKey  key1 = new  DataKey();
			key1.set(new object[] {"GRID", "LDR"});
			DataItem loopId1 =   loopIdFp.get(key1);
			if(null == loopId1) loopId1 = new  DataItem();

			bool anno = false;
			loopId1.get("ANNOSCALE", ref anno);

			string dst =   "";
			loopId1.get("DIMSTYLE", ref dst);

			string layer =   "";
			loopId1.get("LAYER", ref layer);
			// An empty stored layer falls back to the default leader layer from ldrLayer, which
			// takes the annotative flag into account.
			layer = (0 == layer.Length) ? Cpl_Net.Main.ldrLayer(false, anno) : layer;

			// The effective text height is derived from the whole leader item by cpl.ldrTxtHeff
			// and shown with one decimal place.
			double htxt =   cpl.ldrTxtHeff(loopId1);

			// HATCH

			int hatch =   0;
			loopIdFp.lobjGet(new object[] {"GRID", "GEN", "HATCH"}, ref hatch);
			// Bits 1 and 2 of GRID/GEN/HATCH drive the two hatch checkboxes. Example: hatch 2
			// clears chk_hatch_v and checks chk_hatch_c.
			chk_hatch_v.Checked	= (1 == (1 & hatch));
			chk_hatch_c.Checked = (2 == (2 & hatch));

			// ORIENT

			chk_orient.Checked = orient;

			// PREIX

			string prefix =   "";
			loopIdFp.lobjGet(new object[] {"POS", "PREFIX"}, ref prefix);
			tb_prefix.Text = prefix;

			// START

			string start =   "";
			loopIdFp.lobjGet(new object[] {"POS", "START"}, ref start);
			tb_start.Text = start;

			// INCR

			int incr =   0;
			loopIdFp.lobjGet(new object[] {"POS", "INCR"}, ref incr);
			
			chk_incr.Checked = (1 == incr) ? true : false;
			// The start value can be edited only while numbering increments, that is when INCR is
			// exactly 1.
			tb_start.Enabled = (1 == incr) ? true : false;

			// IS_TXT

			chk_is_txt.Checked = is_txt;
			
			// With text output on, the summary shows the leader layer, dim style, annotative
			// marker and height, and the leader and text buttons are enabled. With it off,
			// everything is blanked and disabled.
			if(is_txt) {
				
				lbl_layertxt.Text		= layer;
				lbl_dimstyle.Text		= dst;
				pb_annoscale.Visible	= anno ? true : false;
				lbl_heff.Text			= htxt.ToString("0.0");

				Cpl_Net.Color color = new  Cpl_Net.Color();
				// The swatch colour is looked up from the layer name actually shown, including the
				// fallback layer.
				Cpl_Net.Main.layerColor(ref color, layer);

				pb_color.Visible	= true;
				pb_color.BackColor	= color.asColor();

				btn_ldr.Enabled		= true;
				btn_txtgen.Enabled	= true;

			} else {
				
				lbl_layertxt.Text		= "";
				lbl_dimstyle.Text		= "";
				lbl_heff.Text			= "";
				pb_color.Visible		= false;
				pb_annoscale.Visible	= false;

				btn_ldr.Enabled			= false;
				btn_txtgen.Enabled		= false;
			}

			// close loopId

			DtaFilePointer.close(ref loopIdFp);

			// defaults laufen nicht mehr

			m_defaults_is_running = false;		
		}

		/// <summary>
		/// Applies one list-page action. The flag actions set or clear one bit in LIST/TAB. The
		/// id-text and height actions store trimmed or parsed values.
		/// </summary>
		private void ath_grid_list_parm_action(
			String key
		)
		{
			// called by ath_grid_list_parm()

			Ename    loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// escape processing, wenn autom. defaults laufen

			if(m_defaults_is_running) return;

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// defaults laden

			int tab =   0;
			loopIdFp.lobjGet(new object[] {"LIST", "TAB"}, ref tab);

			// The list text height starts at the global dim_htxt() value and is replaced only if
			// LIST/HTXT is stored.
			double htxt =   Cpl_Net.Main.dim_htxt();
			loopIdFp.lobjGet(new object[] {"LIST", "HTXT"}, ref htxt);

			// aktion

			if(key == "full") {
				
				loopIdFp.lobjSet(new object[] {"LIST", "FULL"}, (chk_full.Checked) ? 1 : 0);

			} else if(key == "is_header") {
				
				int tmp = 0;
				if(chk_is_header.Checked) {
					// Each flag branch changes its bit in the TAB value read on entry and writes
					// the whole TAB back. Example: tab 5 with header unchecked gives 5 & 1 == 1,
					// so TAB becomes 4.
					tmp = 1 | tab;
				} else {
					tmp = ((tab & 1) == 1) ? (tab - 1) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp);

			} else if(key == "is_column") {
				
				int tmp1 = 0;
				if(chk_is_column.Checked) {
					tmp1 = 2 | tab;
				} else {
					tmp1 = ((tab & 2) == 2) ? (tab - 2) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp1);

			} else if(key == "is_unit") {
				
				int tmp2 = 0;
				if(chk_is_unit.Checked) {
					tmp2 = 32 | tab;
				} else {
					tmp2 = ((tab & 32) == 32) ? (tab - 32) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp2);

			} else if(key == "is_sum") {
				
				int tmp3 = 0;
				if(chk_is_sum.Checked) {
					tmp3 = 16 | tab;
				} else {
					tmp3 = ((tab & 16) == 16) ? (tab - 16) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp3);

			} else if(key == "is_area") {
				
				int tmp4 = 0;
				if(chk_is_area.Checked) {
					tmp4 = 4 | tab;
				} else {
					tmp4 = ((tab & 4) == 4) ? (tab - 4) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp4);

			} else if(key == "is_id") {
				
				// Bit 8 turns on id output. Only this flag refreshes the page, because it enables
				// and fills the four id text boxes.
				int tmp5 = 0;
				if(chk_is_id.Checked) {
					tmp5 = 8 | tab;
				} else {
					tmp5 = ((tab & 8) == 8) ? (tab - 8) : tab;
				}

				loopIdFp.lobjSet(new object[] {"LIST", "TAB"}, tmp5);

				// refresh

				ath_grid_list_parm_defaults();

			} else if(key == "id_rect") {
				
				string tmp6 = tb_id_rect.Text.Trim();
				tb_id_rect.Text = tmp6;

				loopIdFp.lobjSet(new object[] {"LIST", "ID_RECT"}, tmp6);

			} else if(key == "id_slant") {
				
				string tmp7 = tb_id_slant.Text.Trim();
				tb_id_slant.Text = tmp7;

				loopIdFp.lobjSet(new object[] {"LIST", "ID_SLANT"}, tmp7);

			} else if(key == "id_arc") {
				
				string tmp8 = tb_id_arc.Text.Trim();
				tb_id_arc.Text = tmp8;

				loopIdFp.lobjSet(new object[] {"LIST", "ID_ARC"}, tmp8);

			} else if(key == "id_notch") {

				string tmp9 = tb_id_notch.Text.Trim();
				tb_id_notch.Text = tmp9;

				loopIdFp.lobjSet(new object[] {"LIST", "ID_NOTCH"}, tmp9);

			} else if(key == "htxt") {

				// last value

				double val1 = htxt;

				// new value

				tb_htxt.getVal(ref val1);
				// val1 starts at the current height, is updated from the text box, and is
				// redisplayed in the box's own format.
				tb_htxt.setVal(val1);
				
				// Only a changed height is handled. A new value equal to the global dim_htxt()
				// isn't stored, so the stored LIST/HTXT stays as it was.
				if(val1 != htxt) {
					
					// save new

					if(val1 != Cpl_Net.Main.dim_htxt())
						loopIdFp.lobjSet(new object[] {"LIST", "HTXT"}, val1);

					// refresh

					ath_grid_list_parm_defaults();
				}

			} else if(key == "reset") {

				// Writes null to LIST/HTXT. The refresh then shows the height that
				// ath_grid_list_parm_defaults reads back, and sets the reset button from it.
				loopIdFp.lobjSet(new object[] {"LIST", "HTXT"}, null);

				// refresh

				ath_grid_list_parm_defaults();
			}

			// close loopId

			DtaFilePointer.close(ref loopIdFp);
		}

		private void ath_grid_list_parm_defaults() {
			
			// escape processing, wenn autom. defaults laufen

			m_defaults_is_running = true;
			Ename loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// defaults lesen

			bool     full =  false;
			int is_full =   0;
			// Full listing counts only when FULL is stored and equals exactly 1; any other value
			// leaves it off.
			if(loopIdFp.lobjGet(new object[] {"LIST", "FULL"}, ref is_full))
				if(is_full == 1) full = true;
			
			int tab =   0;
			loopIdFp.lobjGet(new object[] {"LIST", "TAB"}, ref tab);

			// header
			
			bool     chk_header =  1 == (tab & 1) ? true : false;

			// long

			bool     chk_column =  2 == (tab & 2) ? true : false;

			// area

			bool     chk_area =  4 == (tab & 4) ? true : false;

			// id

			bool     chk_id =  8 == (tab & 8) ? true : false;

			// area_sum

			bool     chk_sum =  16 == (tab & 16) ? true : false;

			// MEINH

			bool     chk_unit =  32 == (tab & 32) ? true : false;

			// id_rect

			string id_rect =   "";
			loopIdFp.lobjGet(new object[] {"LIST", "ID_RECT"}, ref id_rect);

			// id_slant

			string id_slant =   "/";
			// Unstored id symbols fall back to "/" for slant, "<" for notch and "(" for arc. The
			// rectangle id defaults to empty.
			loopIdFp.lobjGet(new object[] {"LIST", "ID_SLANT"}, ref id_slant);

			// id_notch

			string id_notch =   "<";
			loopIdFp.lobjGet(new object[] {"LIST", "ID_NOTCH"}, ref id_notch);

			// id_arc

			string id_arc =   "(";
			loopIdFp.lobjGet(new object[] {"LIST", "ID_ARC"}, ref id_arc);

			// htxt

			double htxt =   Cpl_Net.Main.dim_htxt();
			loopIdFp.lobjGet(new object[] {"LIST", "HTXT"}, ref htxt);

			// Anzeige

			chk_full.Checked	= full;
			chk_is_header.Checked = chk_header;
			chk_is_column.Checked = chk_column;
			chk_is_sum.Checked    = chk_sum;
			chk_is_area.Checked	= chk_area;
			chk_is_unit.Checked	= chk_unit;

			// While id output is off, the four id boxes are cleared and disabled, so their stored
			// values are not shown.
			if(chk_id) {
				
				chk_is_id.Checked		= true;
				tb_id_rect.Text			= id_rect;
				tb_id_rect.Enabled		= true;
				tb_id_slant.Text		= id_slant;
				tb_id_slant.Enabled		= true;
				tb_id_notch.Text		= id_notch;
				tb_id_notch.Enabled		= true;
				tb_id_arc.Text			= id_arc;
				tb_id_arc.Enabled		= true;

			} else {
				
				chk_is_id.Checked		= false;
				tb_id_rect.Text			= "";
				tb_id_rect.Enabled		= false;
				tb_id_slant.Text		= "";
				tb_id_slant.Enabled		= false;
				tb_id_notch.Text		= "";
				tb_id_notch.Enabled		= false;
				tb_id_arc.Text			= "";
				tb_id_arc.Enabled		= false;

			}

			// Reset is enabled only when the list height differs from the global dim_htxt(), so it
			// stays disabled when no height is stored.
			tb_htxt.setVal(htxt);

			// reset

			btn_reset.Enabled = (htxt == Cpl_Net.Main.dim_htxt()) ? false : true;

			// close loopId

			DtaFilePointer.close(ref loopIdFp);

			// defaults laufen nicht mehr

			m_defaults_is_running = false;		
		}

		/// <summary>
		/// Applies one outline-page action. Flags are stored as 1 or null, the insert mode as one
		/// of four strings, and text and leader settings pass through dialogs and the shared
		/// config.
		/// </summary>
		private void ath_grid_outl_parm_action(
			String key
		)
		{
			// called by ath_grid_outl_parm()

			Ename    loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// escape processing, wenn autom. defaults laufen

			if(m_defaults_is_running) return;

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// defaults lesen

			double htxt =   Cpl_Net.Main.dim_htxt();
			loopIdFp.lobjGet(new object[] {"OUTL", "HTXT"}, ref htxt);

			if(key == "full") {
				// The (object) cast lets the conditional choose between a boxed 1 and null. The
				// defaults method reads these keys as bools.
				loopIdFp.lobjSet(new object[] {"OUTL", "FULL"}, (chk_full2.Checked)  ? (object)1 : null);

			} else if(key == "single") {
				// INS takes one of SINGLE, HOR, VER or RECT. The defaults method checks the
				// matching radio button.
				loopIdFp.lobjSet(new object[] {"OUTL", "INS"},  ("SINGLE"));

			} else if(key == "hor") {
				loopIdFp.lobjSet(new object[] {"OUTL", "INS"},  ("HOR"));

			} else if(key == "ver") {
				loopIdFp.lobjSet(new object[] {"OUTL", "INS"},  ("VER"));

			} else if(key == "rect") {
				loopIdFp.lobjSet(new object[] {"OUTL", "INS"},  ("RECT"));

			} else if(key == "is_hatch") {
				loopIdFp.lobjSet(new object[] {"OUTL", "HATCH"}, (chk_is_hatch.Checked)  ? (object)1 : null);

			} else if(key == "is_dim") {
				loopIdFp.lobjSet(new object[] {"OUTL", "IS_DIM"}, (chk_is_dim.Checked)  ? (object)1 : null);

				// refresh

				ath_grid_outl_parm_defaults();

			} else if(key == "dim_mode") {

				// dim_mode aktivieren

				DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", m_helpTopic);

			} else if(key == "is_txt") {
				
				loopIdFp.lobjSet(new object[] {"OUTL", "IS_TXT"}, (chk_is_txt2.Checked)  ? (object)1 : null);

				// refresh

				ath_grid_outl_parm_defaults();

			} else if(key == "outl_txtgen") {

				// Starts from the item returned by ath_grid_init and overlays the outline text
				// settings that are stored, before the label dialog opens.
				DataItem loopIdDti =   ath_grid_init();

				int otxtgen =   0;
				if(loopIdFp.lobjGet(new object[] {"OUTL", "TXTGEN"}, ref otxtgen))
					loopIdDti.set("TXTGEN", otxtgen);

				int[] sequ = new int[0];
				if(loopIdFp.lobjGet(new object[] {"OUTL", "TXTSEQU"}, ref sequ))
					loopIdDti.set("TXTSEQU", sequ);

				int[] line = new int[0];
				if(loopIdFp.lobjGet(new object[] {"OUTL", "TXTLINE"}, ref line))
					loopIdDti.set("TXTLINE", line);

				AthDlgEnv loopIdEnv = new AthDlgEnv();
				loopIdEnv.typ  = "GRID";
				int rc = MfcDlg.Label(loopIdEnv, loopIdDti);
				if(rc == 1) {

					if(Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_TXT*", "GEN", "TXTGEN"}, ref otxtgen))
						loopIdFp.lobjSet(new object[] {"OUTL", "TXTGEN"}, otxtgen);

					if(Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_TXT*", "GEN", "TXTSEQU"}, ref sequ))
						loopIdFp.lobjSet(new object[] {"OUTL", "TXTSEQU"}, sequ);

					if(Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_TXT*", "GEN", "TXTLINE"}, ref line))
						loopIdFp.lobjSet(new object[] {"OUTL", "TXTLINE"}, line);

					// Clears the *ATH_OBJ_TXT* config entry once its values are copied into the
					// GRID object.
					Cpl_Net.Main.cfgSet("*ATH_OBJ_TXT*", null);
				}

			} else if(key == "outl_ldr") {

				// loopId --> M.Config

				DataItem loopIdLdr = null;
				DataKey  key1  = new  DataKey();
				key1.set(new object[] {"OUTL", "LDR"});
				if(loopIdFp != null) loopIdLdr = loopIdFp.get(key1);
				Cpl_Net.Main.cfgSet("*DIM_GRID_OUTL*", loopIdLdr);
			
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"},   "ATH");
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"},   "GRID_OUTL");
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"},  0);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "ROWS"},   2);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "IS_DIM"}, 1);
				Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "RELEASE"}, new int[2] { 2, 3 });

				bool bo =   false;
				bo = LanlaVo.LspDlg.Ldr(true, this.Handle.ToInt32());

				if(bo) {

					// M.Config --> loopId

					loopIdLdr = null;
					loopIdLdr = Cpl_Net.Main.cfgGet("*DIM_GRID_OUTL*");
					// Unlike the output-page leader action, this writes the returned config entry
					// even when it is null.
					loopIdFp.lobjSet(new object[] {"OUTL", "LDR"}, loopIdLdr);

					// Werte anzeigen

					ath_grid_outl_parm_defaults();
				}
			}

			// close loopId

			DtaFilePointer.close(ref loopIdFp);
		}

		/// <summary>
		/// Fills the outline page. It shows the insert mode, the flags, the leader summary for the
		/// outline text, and the dimension summary, which comes from the current global dim
		/// settings.
		/// </summary>
		private void ath_grid_outl_parm_defaults() {
			
			// escape processing, wenn autom. defaults laufen

			m_defaults_is_running = true;
			Ename loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			// defaults lesen

			string ins =   "";
			loopIdFp.lobjGet(new object[] {"OUTL", "INS"}, ref ins);

			bool     is_dim =  false;
			loopIdFp.lobjGet(new object[] {"OUTL", "IS_DIM"}, ref is_dim);

			bool     is_txt =  false;
			loopIdFp.lobjGet(new object[] {"OUTL", "IS_TXT"}, ref is_txt);

			bool     is_full =  false;
			loopIdFp.lobjGet(new object[] {"OUTL", "FULL"}, ref is_full);

			bool     is_hatch =  false;
			loopIdFp.lobjGet(new object[] {"OUTL", "HATCH"}, ref is_hatch);

			// load LDR vars

			DataKey loopIdLdrKey = new  DataKey();
			DataItem loopIdLdr =   null;
			loopIdLdrKey.set(new object[] {"OUTL", "LDR"});
			loopIdLdr = loopIdFp.get(loopIdLdrKey);

			if(null == loopIdLdr) loopIdLdr = new  DataItem();

			bool anno =   false;
			loopIdLdr.get("ANNOSCALE", ref anno);

			string dst =   "";
			loopIdLdr.get("DIMSTYLE", ref dst);

			string layer =   "";
			loopIdLdr.get("LAYER", ref layer);
			if(0 == layer.Length) layer = Cpl_Net.Main.ldrLayer(false, anno);

			double htxt =   cpl.ldrTxtHeff(loopIdLdr);

			// DIM

			string dim_layer =   Cpl_Net.Main.dimLayer(false, (int)Cpl_Net.Main.acadGetVar("dimanno") == 1);

			// Anzeige

			radio_single.Checked = false;
			radio_hor.Checked    = false;
			radio_ver.Checked    = false;
			// All four radios are cleared first, so a missing or unknown INS value leaves none of
			// them checked.
			radio_rect.Checked   = false;

			if(ins == "SINGLE") {
				radio_single.Checked = true;
			} else if(ins == "HOR") {
				radio_hor.Checked    = true;
			} else if(ins == "VER") {
				radio_ver.Checked    = true;
			} else if(ins == "RECT") {
				radio_rect.Checked   = true;
			}

			chk_full2.Checked = is_full;

			if(is_dim) {

				chk_is_dim.Checked			= true;
				btn_dim_mode.Enabled		= true;
				// The dimension summary shows the current dimstyle, dimanno and dim_htxt() values,
				// not values stored in the GRID object.
				lbl_dimstyle2.Text			= (string)Cpl_Net.Main.acadGetVar("dimstyle");
				pb_dim_annoscale.Visible	= ((int)Cpl_Net.Main.acadGetVar("dimanno") == 1) ? true : false;
				lbl_dim_heff.Text			= Cpl_Net.Main.dim_htxt().ToString("0.0");
				lbl_dim_layertxt.Text		= dim_layer;
				
				Cpl_Net.Color color1 = new  Cpl_Net.Color();
				Cpl_Net.Main.layerColor(ref color1, dim_layer);

				pb_dim_color.Visible	= true;
				pb_dim_color.BackColor	= color1.asColor();

			} else {

				chk_is_dim.Checked			= false;
				btn_dim_mode.Enabled		= false;
				lbl_dimstyle2.Text			= "";
				lbl_dim_heff.Text			= "";
				lbl_dim_layertxt.Text		= "";
				pb_dim_color.Visible		= false;
				pb_dim_annoscale.Visible	= false;
			}

			if(is_txt) {

				chk_is_txt2.Checked			= true;
				lbl_dimstyle3.Text			= dst;
				pb_annoscale2.Visible		= anno ? true : false;
				lbl_layertxt2.Text			= layer;
				lbl_heff2.Text				= htxt.ToString("0.0");
				
				Cpl_Net.Color color2 = new  Cpl_Net.Color();
				Cpl_Net.Main.layerColor(ref color2, layer);

				pb_color2.Visible	= true;
				pb_color2.BackColor	= color2.asColor();

				btn_outl_ldr.Enabled	= true;
				btn_outl_txtgen.Enabled	= true;

			} else {

				chk_is_txt2.Checked		= false;
				lbl_dimstyle3.Text		= "";
				lbl_layertxt2.Text		= "";
				lbl_heff2.Text			= "";
				pb_color2.Visible		= false;
				pb_annoscale2.Visible	= false;

				btn_outl_ldr.Enabled	= false;
				btn_outl_txtgen.Enabled	= false;

			}

			chk_is_hatch.Checked	= is_hatch;

			// close loopId

			DtaFilePointer.close(ref loopIdFp);

			// defaults laufen nicht mehr

			m_defaults_is_running = false;		
		}

		/// <summary>
		/// Applies one admin-page action. It handles name, order, label and country, save, restore
		/// and reset, and the actions that close the form with a code in m_ret for the caller.
		/// </summary>
		private void ath_grid_admin_action(
			String key
		)
		{
			// called by ath_grid_admin()

			Ename    loopIdE1    = new  Ename();
			DtaFilePointer loopIdFp  = new  DtaFilePointer();

			// escape processing, wenn autom. defaults laufen

			if(m_defaults_is_running) return;

			// open loopId

			if(Cpl_Net.Main.editObj(ref loopIdE1, "GRID")) {
			loopIdFp = DtaFilePointer.open(DtaType.CEDTA, DtaFilePointer.kReadWrite, loopIdE1);
			}

			DataItem loopId =   null;
			if(null != loopIdFp) loopId = loopIdFp.get(new object[] {"GRID", "GEN"});
			if(null == loopId) loopId = new  DataItem();

			// defaults lesen

			string name =   "";
			loopIdFp.lobjGet(new object[] {"", "NAME"}, ref name);

			string order =   "";
			loopIdFp.lobjGet(new object[] {"", "ORDER"}, ref order);

			string label =   "";
			loopIdFp.lobjGet(new object[] {"", "LABEL"}, ref label);

			string country =   "";
			Cpl_Net.Main.cfgGet(new object[] {"*GRID*", "COUNTRY"}, ref country);

			if(key == "restore") {

				int int1 =   0;
				// Reloads the admin page only when ObjRestore returns 1.
				int1 = LanlaVo.LspDlg.ObjRestore("GRID", 1, this.Handle.ToInt32());
				if(int1 == 1) ath_grid_admin_defaults();

			} else if(key == "save") {

				if(LanlaVo.LspDlg.ObjSave("GRID")) {
				
				 ath_grid_defaults0();
				 ath_grid_admin_defaults();

				}

			} else if(key == "object") {
				// Closing actions set m_ret first: 3 for object, 2 for start, 4 for isle_add and 5
				// for grid_del.
				m_ret = 3;
				this.Close();

			} else if(key == "reset") {

				// Reset keeps the whole old item, replaces the data with an item holding only TYPE
				// = GRID, lets ath_grid_init rebuild it, and then copies the old REG sub-item
				// back.
				DataItem id1 =   loopIdFp.get(null);

				DataItem all =   new  DataItem();
				all.set(new object[] {"", "TYPE"}, "GRID");
				loopIdFp.set(null, all);

				ath_grid_init();

				DataItem reg =   id1.get("REG");
				if(null != reg) loopIdFp.set("REG", reg);

				ath_grid_admin_defaults();

			} else if(key == "country") {

				string code =   cb_country.getCountryCode(cb_country.SelectedIndex);

				tb_label.Text = Cpl_Net.Main.bezGet(label, code);
				lbl_obj_label.Text = Cpl_Net.Main.objLabelHeader(ath_grid_init());

				Cpl_Net.Main.cfgSet(new object[] {"*GRID*", "COUNTRY"}, code);

			} else if(key == "label_edit") {

				label = btn_label_edit.Clicked(label, country);

				// An empty result from the label editor leaves the stored label unchanged.
				if(label.Length > 0) {
					tb_label.Text = Cpl_Net.Main.bezGet(label, country);
					loopIdFp.lobjSet(new object[] {"", "LABEL"}, label);
					lbl_obj_label.Text = Cpl_Net.Main.objLabelHeader(ath_grid_init());
				}

			} else if(key == "label") {

				// Validate takes label by ref and can change it. Whatever it leaves is stored, and
				// the object header is rebuilt.
				tb_label.Validate(ref label, country);
				loopIdFp.lobjSet(new object[] {"", "LABEL"}, label);
				lbl_obj_label.Text = Cpl_Net.Main.objLabelHeader(ath_grid_init());

			} else if(key == "order") {

				string ordr =   tb_order.Text.Trim();
				tb_order.Text = ordr;
				loopIdFp.lobjSet(new object[] {"", "ORDER"}, ordr);
				lbl_obj_label.Text = Cpl_Net.Main.objLabelHeader(ath_grid_init());

			} else if(key == "start") {

				m_ret = 2;
				this.Close();

			} else if(key == "isle_add") {

				m_ret = 4;
				this.Close();

			} else if(key == "grid_del") {

				// Benutzer nachfragen

				System.Windows.Forms.DialogResult rc =   System.Windows.Forms.MessageBox.Show(Cpl_Net.Main.getMsg("ATH_GRID_015", "Rasterplan wirklich loeschen"), "ATHENA", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				// The grid is marked for deletion (m_ret 5) only after the user confirms with Yes.
				if(rc == System.Windows.Forms.DialogResult.Yes) {

					m_ret = 5;
					this.Close();

				}

			}

			// close loopId

			DtaFilePointer.close(ref loopIdFp);
		}
	}
}
