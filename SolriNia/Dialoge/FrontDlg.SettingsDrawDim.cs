/*
 * Loads a front object's drawing and dimension settings into this dialog, and writes single
 * control changes back into that object. Both methods open the object found by Main.editObj for
 * "FRONT" read/write, work through path keys on it, and close it before returning. While
 * ath_front_setting_draw_defaults fills the controls it sets m_defaults_is_running, and
 * ath_front_setting_dim_action returns at once while that flag is set. The defaults method also
 * corrects the configured transom and ijoin types so each names a key that exists, and writes both
 * back with Main.cfgSet.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontDlg
	{

		// defaults
		private void ath_front_setting_draw_defaults()
		{
			// While set, ath_front_setting_dim_action returns at once, so control changes
			// made below are not written back into the object.
			m_defaults_is_running = true;

			// If Main.editObj does not succeed, l_dta stays the newly constructed pointer that was
			// never opened, and every later read and the final close use that pointer.
			Ename l_obj = new Ename();
			DtaFilePointer l_dta = new DtaFilePointer();
			if (Main.editObj(ref l_obj, "FRONT"))	l_dta = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, l_obj, null);
			
			bool l_mullion_equal = false; int l_a = 0;
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref l_a)) 
				if (l_a == 0) l_mullion_equal = true;

			// axis, not have setting
			int l_is_axis = 1;
			// Only a stored value of exactly 0 gives 0. A missing entry or any other value, for
			// example 5, gives 1.
			if (!l_dta.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref l_is_axis) || l_is_axis != 0) l_is_axis = 1;
			else											 l_is_axis = 0;

			// dim_all
			int l_dim_is = 1;
			if (!l_dta.lobjGet(new object[] { "SETTING", "DIM", "IS_DIM" }, ref l_dim_is) || l_dim_is != 0) l_dim_is = 1;
			else 												   l_dim_is = 0;

			// l_a is reused across lookups. The head transom counts as present only when a HEAD
			// NBR entry is read and equals 1, for example 2 leaves it false.
			bool l_transom_head = false; if (l_dta.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref l_a)) 		if (l_a == 1) l_transom_head = true;
			string l_a_head_style = ""; l_dta.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref l_a_head_style); bool l_transom_head_store = (l_a_head_style == "STORE");
			
			bool l_transom_sill = false; if (l_dta.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref l_a)) 		if (l_a == 1) l_transom_sill = true;
			string l_a_sill_style = ""; l_dta.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref l_a_sill_style); bool l_transom_sill_store = (l_a_sill_style == "STORE");

			// The two DataItems are keyed by type name. The loops below read each key's value and
			// show it as the combo text.
			DataItem l_transom_types = null; l_transom_types = cpl_front_transom_types(l_dta); DataItem l_mullion_types = null; l_mullion_types = cpl_front_mullion_types(l_dta);

			// A STORE-style head transom is copied into the mullion types under "HEAD", so it can
			// be picked as an ijoin type. This has to run before the transom entries are cleared
			// further down.
			if (l_transom_head && l_transom_head_store) { string l_type = ""; if (l_transom_types.get("HEAD", ref l_type)) l_mullion_types.set("HEAD", l_type); }
			if (l_transom_sill && l_transom_sill_store) { string l_type = ""; if (l_transom_types.get("SILL", ref l_type)) l_mullion_types.set("SILL", l_type); }

			// global ijoin
			string l_ijoin = ""; Main.cfgGet(new object[] { "*FRONT*", "IJOIN", "TYPE" }, ref l_ijoin);
			// With no mullion types, l_type_lst stays empty and the configured ijoin is kept
			// unchanged.
			object[] l_type_lst = new object[0]; if (l_mullion_types != null) l_mullion_types.getKeyList(ref l_type_lst);

			// A configured ijoin that is not among the keys falls back to the first key. For
			// example, a configured "X" with keys {"HEAD","M1"} becomes "HEAD".
			if (l_type_lst.Length > 0 && !CplArray.Contains(l_type_lst, l_ijoin)) l_ijoin = (string)l_type_lst[0];

			// Same rule as the transom flags: only a read value of 1 turns splice-equal on.
			bool l_mullion_splice_equal = false; if (l_dta.lobjGet(new object[] { "MULLION", "SPLICE_EQUAL" }, ref l_a)) if (l_a == 1) l_mullion_splice_equal = true;


			// transom
			if (l_transom_head_store) l_transom_types.set("HEAD", null);
			// Clearing STORE-style HEAD and SILL from the transom types keeps them out of the
			// transom combo and out of the fallback below, though they can still appear in the
			// mullion list.
			if (l_transom_sill_store) l_transom_types.set("SILL", null);

			string l_transom_type = "";
			Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref l_transom_type);
			// The transom type gets the same fallback as ijoin: the first key when the configured
			// one is absent, and unchanged when the list is empty.
			l_type_lst = new object[0]; if (l_transom_types != null) l_transom_types.getKeyList(ref l_type_lst);
			if (l_type_lst.Length > 0 && !CplArray.Contains(l_type_lst, l_transom_type)) l_transom_type = (string)l_type_lst[0];

			bool l_transom_splice_equal = false; if (l_dta.lobjGet(new object[] { "TRANSOM", "SPLICE_EQUAL" }, ref l_a)) if (l_a == 1) l_transom_splice_equal = true;

			// The splice length comes from the branch of the selected transom type and stays 0.0
			// when that entry is missing.
			double l_a_transom_splice = 0.0; l_dta.lobjGet(new object[] { "TRANSOM", l_transom_type, "SPLICE" }, ref l_a_transom_splice);

			double l_a_mullion_splice = 0.0;
			// HEAD and SILL mullion types came from the transom table, so their splice is read
			// under TRANSOM. Every other ijoin is read under MULLION.
			if (l_ijoin == "HEAD" || l_ijoin == "SILL") l_dta.lobjGet(new object[] { "TRANSOM", l_ijoin, "SPLICE" }, ref l_a_mullion_splice);
			else 										l_dta.lobjGet(new object[] { "MULLION", l_ijoin, "SPLICE" }, ref l_a_mullion_splice);

			// settings
			Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, l_transom_type);
			// The corrected types are written back, so the configuration names existing keys the
			// next time it is read.
			Main.cfgSet(new object[] { "*FRONT*", "IJOIN", "TYPE" }, l_ijoin);

			tb_transom_splice2.setVal(l_a_transom_splice);
			tb_mullion_splice2.setVal(l_a_mullion_splice);

			// show value in Ctrl
			l_a = 0;
			// A checkbox changes only when its entry is read, otherwise it keeps its current
			// state. Any non-zero value checks it.
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "AXIS" }, ref l_a)) 		chk_is_axis.Checked   	= (l_a == 0 ? false : true);

			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "PROFIL" }, ref l_a)) 	chk_is_profil.Checked	= (l_a == 0 ? false : true);
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "PANEL" }, ref l_a)) 	chk_is_field.Checked  	= (l_a == 0 ? false : true);
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "SYMBOL" }, ref l_a)) 	chk_is_symbol.Checked 	= (l_a == 0 ? false : true);

			// The panel checkbox is disabled for "SSG" glazing and enabled for any other type,
			// including an empty one.
			string l_glazing_type = ""; l_dta.lobjGet(new object[] { "GLAZING", "TYPE" }, ref l_glazing_type); chk_is_field.Enabled    = (l_glazing_type == "SSG" ? false : true);

			// Unlike the flags above, HIDE and ROUGH check only on exactly 1, so a stored 2 clears
			// the box.
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "HIDE" }, ref l_a))		chk_is_profil_hide.Checked	= (l_a == 1 ? true : false);
			if (l_dta.lobjGet(new object[] { "SETTING", "DRAW", "ROUGH" }, ref l_a))		chk_is_rough.Checked		= (l_a == 1 ? true : false);

			// equal
			chk_transom_equal2.Checked = (l_transom_splice_equal ? true : false);
			int l_transom_type_idx = -1;
			cb_transom_type2.Items.Clear();
			// Keys are listed again after the HEAD and SILL clearing, so this combo matches the
			// list used for the fallback.
			l_type_lst = new object[0]; if (l_transom_types != null) l_transom_types.getKeyList(ref l_type_lst);
			for (int l_i = 0; l_i < l_type_lst.Length; l_i++)
			{
				// Only string keys are added. The combo shows each key's value, while the match
				// against l_transom_type uses the key itself.
				if (l_type_lst[l_i].GetType() == typeof(string))
				{
					string l_type = ""; l_transom_types.get(l_type_lst[l_i], ref l_type);
					cb_transom_type2.Items.Insert(l_i, l_type);
					if (l_transom_type == l_type_lst[l_i].ToString()) l_transom_type_idx = l_i;
				}
			}
			// If no key matches, the selection is left as it was after Items.Clear.
			if (l_transom_type_idx != -1)	cb_transom_type2.SelectedIndex = l_transom_type_idx;

			chk_mullion_equal2.Checked = l_mullion_splice_equal ? true : false;

			int l_mullion_type_idx = -1;
			cb_mullion_type2.Items.Clear();
			l_type_lst = new object[0]; if (l_mullion_types != null) l_mullion_types.getKeyList(ref l_type_lst);
			for (int l_i = 0; l_i < l_type_lst.Length; l_i++)
			{
				if (l_type_lst[l_i].GetType() == typeof(string))
				{
					string l_type = ""; l_mullion_types.get(l_type_lst[l_i], ref l_type);
					cb_mullion_type2.Items.Insert(l_i, l_type);
					// The mullion combo is matched against the corrected ijoin the same way the
					// transom combo uses its type.
					if (l_ijoin == l_type_lst[l_i].ToString()) l_mullion_type_idx = l_i;
				}
			}
			if (l_mullion_type_idx != -1)	cb_mullion_type2.SelectedIndex = l_mullion_type_idx;

			// The preview is redrawn from the still-open object, before the close below.
			cpl_dcl_image_front1(l_dta, null);
			DtaFilePointer.close(ref l_dta);
			// Clearing the flag lets control events write through ath_front_setting_dim_action
			// again.
			m_defaults_is_running = false;
		}



		// duomenu keitimas dialog lange
		private void ath_front_setting_dim_action(string key)
		{
			// This returns without opening the object while the defaults method is filling
			// controls.
			if (m_defaults_is_running) return;

			Ename l_obj = new Ename();
			DtaFilePointer l_dta = new DtaFilePointer();
			if (Main.editObj(ref l_obj, "FRONT"))	l_dta = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, l_obj, null);

			
			// These stored style names let the style_* branches below skip the write when the
			// selection has not changed.
			string l_a_axis 	= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "AXIS", 	"DIMSTYLE" }, 	ref l_a_axis); 		// aksis
			string l_a_width 	= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "WIDTH", 	"DIMSTYLE" }, 	ref l_a_width); 	// profilio darbo ilgis
			string l_a_dlo 		= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "DLO", 		"DIMSTYLE" }, 	ref l_a_dlo); 		// profilio darbo aukstis
			string l_a_ro 		= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "RO", 		"DIMSTYLE" }, 	ref l_a_ro); 		// ro matmenys
			string l_a_frame 	= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "FRAME", 	"DIMSTYLE" }, 	ref l_a_frame); 	// blokelio matmenys
			string l_a_axro 	= ""; l_dta.lobjGet(new object[] { "SETTING", "DIM", "AXRO", 	"DIMSTYLE" }, 	ref l_a_axro); 		// axro matmenys

			// The style_* branches index this array with a combo's SelectedIndex, so they rely on
			// the combo items being in the same order as this list.
			string[] l_dim_style_lst = Main.acad_dimstyles(false);
			string l_dim_style = (string)Main.acadGetVar("dimstyle");

			if 		(key == "dim_axis") 		// matmenys axis
			{
				// MAKE is stored as 1 or 0. Clearing the axis box also turns AXRO making off,
				// while checking it leaves AXRO as it was.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXIS", 	"MAKE" }, 	(chk_dim_axis.Checked ? 1 : 0)); // axio matmenys sukurti
				if (!chk_dim_axis.Checked)	l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXRO", 	"MAKE" }, 	(chk_dim_axis.Checked ? 1 : 0)); // axros matmenys sukurti

				// The dim controls are reloaded and the preview zoomed after each MAKE change.
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "dim_width") 		// matmenys width
			{
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", 	"MAKE" }, 	(chk_dim_width.Checked ? 1 : 0)); // ilgio matmenys sukurti
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "dim_dlo") 		// matmenys dlo
			{
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "DLO", 	"MAKE" }, 	(chk_dim_dlo.Checked ? 1 : 0)); // darbo aukscio matmenys sukurti		
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "dim_ro") 		// matmenys ro
			{
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "RO", 	"MAKE" }, 	(chk_dim_ro.Checked ? 1 : 0)); // ro matmenys sukurti
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "dim_frame") 		// matmenys frame
			{
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "FRAME", 	"MAKE" }, 	(chk_dim_frame.Checked ? 1 : 0)); // frame matmenys sukurti
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "dim_axro") 		// matmenys axro
			{
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXRO", 	"MAKE" }, 	(chk_dim_axro.Checked ? 1 : 0)); // axro matmenys sukurti
				ath_front_setting_dim_defaults();displayImage1.zoomExtents();
			}
			else if (key == "is_style_axis") // dim stilius axis
			{
				string l_style = cb_style_axis.SelectedItem.ToString();
				// A style is stored only when its checkbox is checked and the selected text is
				// non-empty. Otherwise null is stored for that path.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, (chk_is_style_axis.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "is_style_width") // dim stilius width
			{
				string l_style = cb_style_width.SelectedItem.ToString();
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, (chk_is_style_width.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "is_style_dlo") // dim stilius dlo
			{
				string l_style = cb_style_dlo.SelectedItem.ToString();
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, (chk_is_style_dlo.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "is_style_ro") // dim stilius ro
			{
				string l_style = cb_style_ro.SelectedItem.ToString();
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, (chk_is_style_ro.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "is_style_frame") // dim stilius frame
			{
				string l_style = cb_style_frame.SelectedItem.ToString();
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, (chk_is_style_frame.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "is_style_axro") // dim stilius axro
			{
				string l_style = cb_style_axro.SelectedItem.ToString();
				// This path uses "AXRO", like the read and the style_axro branch.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, (chk_is_style_axro.Checked ? (l_style.Length > 0 ? l_style : null) : null));
				ath_front_setting_dim_defaults();
			}
			else if (key == "style_axis")
			{
				string l_style = "";
				int l_inx = cb_style_axis.SelectedIndex;
				// The stored name comes from the style list, not from the combo text. An empty
				// result is written as null, and nothing is written when it equals the name read
				// above.
				l_style = cb_style_axis.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				if (l_style != l_a_axis) l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "style_width")
			{
				string l_style = "";
				int l_inx = cb_style_width.SelectedIndex;
				// This has the same lookup and skip-if-unchanged rule as style_axis, for WIDTH.
				l_style = cb_style_width.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				if (l_style != l_a_width) l_dta.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "style_dlo")
			{
				string l_style = "";
				int l_inx = cb_style_dlo.SelectedIndex;
				l_style = cb_style_dlo.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				// This has the same rule for DLO.
				if (l_style != l_a_dlo) l_dta.lobjSet(new object[] { "SETTING", "DIM", "DLO", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "style_ro")
			{
				string l_style = "";
				int l_inx = cb_style_ro.SelectedIndex;
				l_style = cb_style_ro.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				// This has the same rule for RO.
				if (l_style != l_a_ro) l_dta.lobjSet(new object[] { "SETTING", "DIM", "RO", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "style_frame")
			{
				string l_style = "";
				int l_inx = cb_style_frame.SelectedIndex;
				l_style = cb_style_frame.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				// This has the same rule for FRAME.
				if (l_style != l_a_frame) l_dta.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "style_axro")
			{
				string l_style = "";
				int l_inx = cb_style_axro.SelectedIndex;
				l_style = cb_style_axro.Items.Count > l_inx ? l_dim_style_lst[l_inx] : "";
				// This has the same rule for AXRO.
				if (l_style != l_a_axro) l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "DIMSTYLE" }, (l_style.Length > 0 ? l_style : null));
			}
			else if (key == "suff_axis")
			{
				string l_suff = "";
				// The trimmed text is written back to the box so it shows exactly what is stored.
				// An empty or blank suffix is stored as null.
				l_suff = tb_suff_axis.Text.Trim(); tb_suff_axis.Text = l_suff;
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXIS", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "suff_width")
			{
				string l_suff = "";
				l_suff = tb_suff_width.Text.Trim(); tb_suff_width.Text = l_suff;
				// This has the same trim-and-store rule for the WIDTH suffix.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "WIDTH", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "suff_dlo")
			{
				string l_suff = "";
				l_suff = tb_suff_dlo.Text.Trim(); tb_suff_dlo.Text = l_suff;
				// This has the same rule for the DLO suffix.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "DLO", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "suff_ro")
			{
				string l_suff = "";
				l_suff = tb_suff_ro.Text.Trim(); tb_suff_ro.Text = l_suff;
				// This has the same rule for the RO suffix.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "RO", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "suff_frame")
			{
				string l_suff = "";
				l_suff = tb_suff_frame.Text.Trim(); tb_suff_frame.Text = l_suff;
				// This has the same rule for the FRAME suffix.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "FRAME", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "suff_axro")
			{
				string l_suff = "";
				l_suff = tb_suff_axro.Text.Trim(); tb_suff_axro.Text = l_suff;
				// This has the same rule for the AXRO suffix.
				l_dta.lobjSet(new object[] { "SETTING", "DIM", "AXRO", "SUFFIX" }, (l_suff.Length > 0 ? l_suff : null));
			}
			else if (key == "dim_prop")
			{
				// backup
				DataItem l_dim_cfg = null; if (l_dta != null) { l_dim_cfg = new DataItem(); l_dim_cfg = l_dta.get(new object[] { "SETTING", "DIM" }); }

				FrontDimControlDlg l_dlg = new FrontDimControlDlg();
				// On OK the dim controls are reloaded and the preview zoomed. Any other result
				// sets the SETTING DIM item read before the dialog back onto the object.
				DialogResult l_result = l_dlg.ShowDialog();
				if (l_result == DialogResult.OK)
				{
					ath_front_setting_dim_defaults();	displayImage1.zoomExtents();
				}
				else
				{
					l_dta.set(new object[] { "SETTING", "DIM" }, l_dim_cfg);
				}
			}
			// Every key, including one that matches no branch, ends here, so the object is closed
			// once per call.
			DtaFilePointer.close(ref l_dta);
		}

	}
}
