/*
 * Loads the panel workshop's drawing defaults from configuration and shows them in the dialog. It
 * checks the stored template, layout and annotation scale against the entries actually available,
 * falls back to the first entry when a stored one is missing, and writes the corrected values back
 * to configuration. When no template name can be found, the template popup is collapsed and
 * disabled and the other drawing fields are not filled.
 */
using System;
using System.Windows.Forms;

using SolriNia.Controls;

using Cpl_Net;
using LanlaVo;

using AutoCAD = Autodesk.AutoCAD;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace SolriNia.Dialoge {
	public partial class PanelWorkshopDlg : SolriNia.Basics.CplForm {
		#region defaults
		private void ath_panel_workshop_drawing_defaults() {
			// This flag stays set for the whole load and is cleared at the end.
			m_defaults_is_running = true;
			DataItem itm = BarWorkshopDlg.ath_bar_work_form_lst("ATH", "ath_work");
			// From here on itm is never null, so an empty list only yields no keys.
			if(itm == null) itm = new DataItem();
			string cfg_dwt_file = "";
			Main.cfgGet(new object[] { "*PANEL_EXT*", "DWT" }, ref cfg_dwt_file);
			object[] keys = new object[0];
			if(itm != null) itm.getKeyList(ref keys);
			// A stale template name is replaced by the first available key: stored "X" with keys
			// {"A","B"} becomes "A". If there are no keys, the stored name is kept.
			if(keys.Length > 0 && Array.IndexOf(keys, cfg_dwt_file) == -1)
				cfg_dwt_file = (string)keys[0];
			string cfg_dwt_path = "";
			itm.get(cfg_dwt_file, ref cfg_dwt_path);
			string cfg_drawing_path = "";
			Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PATH" }, ref cfg_drawing_path);
			string cfg_drawing_prefix = "";
			Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PREFIX" }, ref cfg_drawing_prefix);
			string cfg_drawing_page = "";
			Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "PAGE" }, ref cfg_drawing_page);
			tb_page.Text = cfg_drawing_page;
			// Everything below needs a template name, because layouts and the template path are
			// looked up by it.
			if(cfg_dwt_file.Length > 0) {
				athModalPopup1.Enabled = true;
				cpl.dwg_bkr_read(cfg_dwt_file, cfg_dwt_path);
				Main.cfgSet(new object[] { "*PANEL_EXT*", "DWT" }, cfg_dwt_file);
				keys = new object[0];
				if(itm != null) itm.getKeyList(ref keys);
				cb_dwt.Items.Clear();
				foreach(string item in keys) {
					string tmp = item;
					if(item.ToLower().Contains("ath_work")) {
						tmp = tmp.Replace("ath_work_", "");
						tmp = tmp.Replace("ATH_WORK_", "");
						tmp = tmp.Replace("ath_work", "");
						tmp = tmp.Replace("ATH_WORK", "");
					}
					cb_dwt.Items.Add(tmp);
				}
				string[] dwt_layouts = cpl.dwg_bkr_layouts(cfg_dwt_file);
				string cfg_dwt_layout = "";
				Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, ref cfg_dwt_layout);
				// Layout and scale get the same first-entry fallback as the template name.
				if(dwt_layouts.Length > 0 && Array.IndexOf(dwt_layouts, cfg_dwt_layout) == -1)
					cfg_dwt_layout = dwt_layouts[0];
				DataItem itm_scales = Main.acad_scales();
				string cfg_drawing_cannoscale = "";
				Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, ref cfg_drawing_cannoscale);
				keys = new object[0];
				if(itm_scales != null) itm_scales.getKeyList(ref keys);
				if(keys.Length > 0 && Array.IndexOf(keys, cfg_drawing_cannoscale) == -1)
					cfg_drawing_cannoscale = (string)keys[0];
				string cfg_drawing_scalemode = "";
				Main.cfgGet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, ref cfg_drawing_scalemode);
				// The checked values are saved back, so the next load starts from valid entries.
				Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "LAYOUT" }, cfg_dwt_layout);
				Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "CANNOSCALE" }, cfg_drawing_cannoscale);
				Main.cfgSet(new object[] { "*PANEL_EXT*", "DRAWING", "SCALEMODE" }, cfg_drawing_scalemode);
				keys = new object[0];
				if(itm != null) itm.getKeyList(ref keys);
				if(keys.Length > 0 && Array.IndexOf(keys, cfg_dwt_file) != -1) cb_dwt.SelectedIndex = Array.IndexOf(keys, cfg_dwt_file);
				lbl_dwt_path.Text = cfg_dwt_path;
				lbl_path.Text = cfg_drawing_path;
				tb_prefix.Text = cfg_drawing_prefix;
				cb_layout.Items.Clear();
				foreach(string lst in dwt_layouts) cb_layout.Items.Add(lst);
				if(dwt_layouts.Length > 0 && Array.IndexOf(dwt_layouts, cfg_dwt_layout) != -1) cb_layout.SelectedIndex = Array.IndexOf(dwt_layouts, cfg_dwt_layout);
				cb_scales.Items.Clear();
				keys = new object[0];
				if(itm_scales != null) itm_scales.getKeyList(ref keys);
				foreach(string scale in keys) cb_scales.Items.Add(scale);
				// An empty scale, which means no scales are available, leaves the scale list
				// unselected.
				if(cfg_drawing_cannoscale.Length > 0) {
					if(keys.Length > 0 && Array.IndexOf(keys, cfg_drawing_cannoscale) != -1) cb_scales.SelectedIndex = Array.IndexOf(keys, cfg_drawing_cannoscale);
				}
				// Only the exact value "FIX" selects fixed scale. Any other value, including an
				// empty one, selects fit mode and disables the scale list.
				if(cfg_drawing_scalemode == "FIX") {
					radio_fix.Checked = true;
					radio_fit.Checked = false;
					cb_scales.Enabled = true;
				} else {
					radio_fix.Checked = false;
					radio_fit.Checked = true;
					cb_scales.Enabled = false;
				}
			} else {
				athModalPopup1.Collapse();
				athModalPopup1.Enabled = false;
			}
			m_defaults_is_running = false;
		}
		#endregion 
	}
}
