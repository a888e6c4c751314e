/*
 * Drives two tabs of the front dialog. The raster tab keeps arrangements for each bar under ATTACH
 * RASTER bar key of the edited FRONT object. The panel tab assigns panel objects to groups of
 * infill fields. Each tab has an action method, called with a key string, and a defaults method
 * that rereads the front object and configuration and rebuilds the controls and previews; most
 * action branches write a change and then call the defaults method. The current bar, arrangement
 * and infill are kept in *FRONT* configuration entries, and the shared m_defaults_is_running flag
 * makes actions return while defaults refill the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Dialoge
{
	public partial class FrontPlusDlg : SolriNia.Basics.CplForm 
	{
		#region RasterPlus

		/// <summary>
		/// Handles one raster action named by key. barLst and rst store the list selection, rem
		/// deletes the current arrangement, and edit and add go through the raster edit dialog.
		/// </summary>
		private void rasterAction(string key)
		{
			// Ignores calls made while rasterDefaults refills the lists, since its selection
			// changes would otherwise run this method again.
			if (m_defaults_is_running) return;

			Ename e1 = new Ename();
			DtaFilePointer obj = new DtaFilePointer();
			if (Main.editObj(ref e1, "FRONT"))
				obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, e1, null);
			DataItem cr = obj.get();

			Ename[] bars = new Ename[0];
			cr.get(new object[] {"ATTACH", "BAR"}, ref bars);
			CplMap<string,Ename> bar_map = new CplMap<string,Ename>();
			// Bars are keyed by their label. rasterDefaults fills barLstLb from this map's keys,
			// so a list index matches the position in bar_map.Values.
			foreach (Ename bar in bars) bar_map.Add(Main.lobjLabel(bar, "-1"), bar);
			Ename actBar = new Ename();
			Main.cfgGet(new object[] {"*FRONT*", "RASTER", "BAR"}, ref actBar);
			// A stored bar that is no longer attached falls back to the map's first bar, and that
			// bar is written back as the current one.
			if (!CplArray.Contains<Ename>(bars, actBar) && bars != null && bars.Length > 0)
			{
				actBar = bar_map.Values[0];
				Main.cfgSet(new object[] {"*FRONT*", "RASTER", "BAR"}, actBar);
			}
			object[] rsts = new object[0];
			// rsts receives the arrangement keys of the current bar; it stays empty when there is
			// no bar.
			if (null != obj && !Ename.isNullOrEmpty(actBar)) obj.dir(new object[] {"ATTACH", "RASTER", actBar}, ref rsts);
			string actRst = "";
			Main.cfgGet(new object[] {"*FRONT*", "RASTER", "RST"}, ref actRst);

			if (key == "barLst") 
			{
				Ename barObj = new Ename();
				int barIdx = barLstLb.SelectedIndex;
				if (barIdx != -1 && bars.Length > barIdx)
				{
					barObj = bar_map.Values[barIdx];
					Main.cfgSet(new object[] {"*FRONT*", "RASTER", "BAR"}, barObj);
					// If the newly chosen bar has no arrangement directory, the stored arrangement
					// key is cleared, and rasterDefaults then picks the first arrangement or none.
					if (!obj.dir(new object[] {"ATTACH", "RASTER", barObj}, ref rsts))
						Main.cfgSet(new object[] {"*FRONT*", "RASTER", "RST"}, null);
					rasterDefaults();
				}
			}
			if (key == "rst") 
			{
				string newRst = "";
				int rstIdx = rstLb.SelectedIndex;
				if (rstIdx != -1 && rsts.Length > rstIdx)
				{
					// The index into rsts matches rstLb, because rasterDefaults adds one list
					// entry per rsts element in the same order.
					newRst = (string)rsts[rstIdx];
					Main.cfgSet(new object[] {"*FRONT*", "RASTER", "RST"}, newRst);
					rasterDefaults();
				}
			}
			else if (key == "rem")
			{
				// Writing null to the path removes the current arrangement from the current bar.
				obj.set(new object[] {"ATTACH", "RASTER", actBar, actRst}, null);
				rasterDefaults();
			}
			else if (key == "edit")
			{
				rasterInit();

				// The RASTER edit object serves as the dialog's buffer. Its former content d1 is
				// saved and put back on both the OK and the cancel path.
				Ename objRaster2 = new Ename();
				DtaFilePointer rst_obj_2 = new DtaFilePointer();
				if (Main.editObj(ref objRaster2, "RASTER"))
					rst_obj_2 = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, objRaster2, null);
				DataItem d1 = rst_obj_2.get();
				DataItem cs = obj.get(new object[] {"ATTACH", "RASTER", actBar, actRst});
				// Copies the stored arrangement into the buffer, then sets its type, passes the
				// bar and clears AX for the dialog.
				rst_obj_2.set(null, cs);

				rst_obj_2.set(new object[] {"", "TYPE"}, "RASTER");
				rst_obj_2.set("BAR", actBar);
				rst_obj_2.set("AX", null);
				// Modal dialog owned by this form's window; it edits the RASTER edit object and
				// returns true on OK.
				bool ok = LanlaVo.LspDlg.rasterEdit(Handle.ToInt32());
				if (ok) 
				{
					cs = rst_obj_2.get();
					// BAR, AX and the OBJ header entry only serve the dialog, so they are stripped
					// before the arrangement is stored back under the same key.
					cs.set("BAR", null);
					cs.set("AX", null);
					cs.set(new object[] {"", "OBJ"}, null);
					rst_obj_2.set(null, d1);
					obj.set(new object[] {"ATTACH", "RASTER", actBar, actRst}, cs);

					rasterDefaults();
				}
				else rst_obj_2.set(null, d1);

				DtaFilePointer.close(ref rst_obj_2);
			}
			else if (key == "add")
			{
				// If the library has RASTER objects, the user picks one of them; otherwise a new
				// arrangement is built in the edit dialog.
				if (Main.libDwgObjects("RASTER").Count > 0) 
				{
					Ename objRaster = LanlaVo.LspDlg.ObjSelect("RASTER", null, Handle.ToInt32());
					if (!Ename.isNullOrEmpty(objRaster))
					{
						DtaFilePointer rst_obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, objRaster, null);
						DataItem cs = rst_obj.get();

// ALLOC chooses the storage key. START and END use the fixed keys *BGRS* and *BGRE*, so a second
// START arrangement lands on the same key. Any other value gets a key from rasterID, based on the
// keys already in rsts.
string alloc = "";
cs.get("ALLOC", ref alloc);
string actRstNew = "";
switch (alloc) {
case "START":
actRstNew = "*BGRS*";
break;
case "END":
actRstNew = "*BGRE*";
break;
default:
actRstNew = rasterID(rsts);
break;
}

						obj.set(new object[] {"ATTACH", "RASTER", actBar, actRstNew}, cs);
						rasterDefaults();

						DtaFilePointer.close(ref rst_obj);
					}
				}
				else
				{
					rasterEditInit();

					DtaFilePointer rst_obj_2 = new DtaFilePointer();
					// e1 is reused to receive the RASTER edit object.
					if (Main.editObj(ref e1, "RASTER"))
						rst_obj_2 = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, e1, null);
					rst_obj_2.set("BAR", actBar);
					rst_obj_2.set("AX", null);
					bool ok = LanlaVo.LspDlg.rasterEdit(Handle.ToInt32());
					if (ok) 
					{
						DataItem cs = rst_obj_2.get();
						cs.set("BAR", null);
						cs.set("AX", null);
cs.set(new object[] {"", "OBJ"}, null);

string alloc = "";
cs.get("ALLOC", ref alloc);
string actRstNew = "";
switch (alloc) {
case "START":
actRstNew = "*BGRS*";
break;
case "END":
actRstNew = "*BGRE*";
break;
default:
actRstNew = rasterID(rsts);
break;
}

						if (null != obj)
						{
							obj.set(new object[] {"ATTACH", "RASTER", actBar, actRstNew}, cs);

// The new key becomes the current arrangement, so rasterDefaults selects it.
Main.cfgSet(new object[] {"*FRONT*", "RASTER", "RST"}, actRstNew);
						}

						rasterDefaults();
					}

					DtaFilePointer.close(ref rst_obj_2);
				}
			}

			DtaFilePointer.close(ref obj);
		}

		/// <summary>
		/// Rebuilds the raster tab. It resolves the bar and arrangement the same way rasterAction
		/// does, stores the resolved key, fills both lists, sets which controls are enabled and
		/// redraws the previews.
		/// </summary>
		private void rasterDefaults()
		{
			// Set first so that rasterAction ignores the events raised by clearing and selecting
			// list items; it is reset just before the front pointer is closed.
			m_defaults_is_running = true;

			Ename e1 = new Ename();
			DtaFilePointer obj = new DtaFilePointer();
			if (Main.editObj(ref e1, "FRONT"))
				obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, e1, null);
			DataItem cr = obj.get();

			Ename[] bars = new Ename[0];
			cr.get(new object[] {"ATTACH", "BAR"}, ref bars);
			CplMap<string,Ename> bar_map = new CplMap<string,Ename>();
			foreach (Ename bar in bars) 
			{
				string lab = Main.lobjLabel(bar, "-1");
				bar_map.Add(lab, bar);
			}
			Ename actBar = new Ename();
			Main.cfgGet(new object[] {"*FRONT*", "RASTER", "BAR"}, ref actBar);
			if (!CplArray.Contains<Ename>(bars, actBar) && bars != null && bars.Length > 0)
			{
				actBar = bar_map.Values[0];
				Main.cfgSet(new object[] {"*FRONT*", "RASTER", "BAR"}, actBar);
			}
			if (!Ename.isNullOrEmpty(actBar))
			{
				barLstLb.Enabled = true;
				barLstLb.Items.Clear();
				foreach (string lab in bar_map.Keys) barLstLb.Items.Add(lab);
				// The selection uses the position in bar_map.Values, which matches the order of
				// the keys just added.
				int barIdx = bar_map.Values.IndexOf(actBar);
				if (barIdx != -1) barLstLb.SelectedIndex = barIdx;
				object[] rsts = new object[0];
				if (null != obj) obj.dir(new object[] {"ATTACH", "RASTER", actBar}, ref rsts);
				string actRst = "";
				Main.cfgGet(new object[] {"*FRONT*", "RASTER", "RST"}, ref actRst);
				// A missing stored key falls back to the first arrangement. With rsts empty,
				// actRst becomes "" and the branch for no arrangements runs.
				if (!CplArray.Contains<object>(rsts, actRst) && rsts != null && rsts.Length > 0) actRst = (string)rsts[0];
				if (rsts.Length == 0) actRst = "";
				// Written back so that rasterAction reads the same key on its next call.
				Main.cfgSet(new object[] {"*FRONT*", "RASTER", "RST"}, actRst);
				if (actRst.Length > 0)
				{
rstImgDp.Enabled = barImgDp.Enabled = addContextMnu.Enabled = editContextMnu.Enabled = remContextMnu.Enabled = true;
					rstLb.Items.Clear();
					foreach (string rst in rsts) 
					{
						DataItem cs = obj.get(new object[] {"ATTACH", "RASTER", actBar, rst});
						// rasterLstLabel builds each entry from the key and its stored data,
						// giving one entry per rsts element so the indexes stay aligned.
						rstLb.Items.Add(rasterLstLabel(rst, cs));
					}
					int rstIdx = CplArray.IndexOf<object>(rsts, actRst);
					if (rstIdx != -1) rstLb.SelectedIndex = rstIdx;
					DataItem cs2 = obj.get(new object[] {"ATTACH", "RASTER", actBar, actRst});
					rstImgDp.gdx().clear();
					// The raster image call takes no arguments, so the arrangement is placed in
					// the *RASTER_PARM* OBJ entry just before it.
					Main.cfgSet(new object[] {"*RASTER_PARM*", "OBJ"}, cs2);
					DataItem parm = new DataItem();
					parm.set("IX", rstImgDp.Size.Width);
					parm.set("IY", rstImgDp.Size.Height);
					rstImgDp.gdx().AddDisplayList(Main.gdx_image_raster());
					rstImgDp.zoomExtents();
					// The bar preview is drawn only when the arrangement has a BGR entry; the bar
					// is passed to it in *RASTER_PARM* PARM.
					if (null != cs2 && null != cs2.get("BGR"))
					{
barImgDp.Enabled = true;
						barImgDp.gdx().clear();
						Main.cfgSet(new object[] {"*RASTER_PARM*", "OBJ"}, cs2);
						parm = new DataItem();
						parm.set("BAR", actBar);
						Main.cfgSet(new object[] {"*RASTER_PARM*", "PARM"}, parm);
						barImgDp.gdx().AddDisplayList(Main.gdx_image_raster_bar());
						barImgDp.zoomExtents();
					}
					else barImgDp.Enabled = false;
					rstLstLbl.Visible = true;
					errMsg.Visible = false;
				}
				else
				{
// A bar without arrangements only allows adding one.
rstImgDp.Enabled = barImgDp.Enabled = false;
					addContextMnu.Enabled = true;
					remContextMnu.Enabled = editContextMnu.Enabled = false;
					rstLb.Items.Clear();
					rstLstLbl.Visible = true;
					errMsg.Visible = true;
					errMsg.Text = Main.getMsg("ATH_FRONT_313", "Keine Anordnungen");
				}
			}
			else
			{
// With no bar at all, the whole tab is disabled and a message is shown.
rstImgDp.Enabled = barImgDp.Enabled = false;
				barLstLb.Items.Clear();
rstLb.Enabled = editContextMnu.Enabled = remContextMnu.Enabled = addContextMnu.Enabled = barLstLb.Enabled = false;
				rstLb.Items.Clear();
				rstLstLbl.Visible = false;
				errMsg.Visible = true;
				errMsg.Text = Main.getMsg("ATH_FRONT_314", "Keine Stabbaugruppen");
			}

			// The front preview is redrawn in every case, with empty parameters.
			imageFront(obj, new DataItem());
			m_defaults_is_running = false;
			DtaFilePointer.close(ref obj);
		}

		#endregion

		#region PanelPlus

		/// <summary>
		/// Handles one panel action named by key. infills stores the selected group, isPanel
		/// assigns or removes a panel object for every field of the current group, panEdit replaces
		/// that object, and audit does nothing.
		/// </summary>
		private void panelAction(string key)
		{
			if (m_defaults_is_running) return;

			Ename e1 = new Ename();
			DtaFilePointer obj = new DtaFilePointer();
			if (Main.editObj(ref e1, "FRONT"))
				obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, e1, null);

Ename objBuild = new Ename();
Main.cfgGet(new object[] {"*FRONT*", "BUILD"}, ref objBuild);
DtaFilePointer build_obj = new DtaFilePointer();
if (!Ename.isNullOrEmpty(objBuild))
{
	build_obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, objBuild, null);
}
string[] prefix = buildRenumberPrefix(build_obj);

			// panelMap's INFILL entry maps each infill key to its assigned panel object (OBJ) and
			// to its field references (REF).
			DataItem panelMapRet = panelMap(obj);
			DataItem map_infills = panelMapRet.get("INFILL");
			if (null == map_infills) map_infills = new DataItem();
			object[] infills = new object[0];
			map_infills.getKeyList(ref infills);
			// Sorted so that indexes match infillsLb, which panelDefaults fills from the same
			// sorted keys.
			Array.Sort(infills);
			string actInfill = "";
			bool ok = Main.cfgGet(new object[] {"*FRONT*", "ACT_INFILL"}, ref actInfill);
			Ename objInfill = new Ename();
			if (actInfill.Length > 0) map_infills.get(new object[] {actInfill, "OBJ"}, ref objInfill);

			string[] refNames = new string[0];
			map_infills.get(new object[] {actInfill, "REF"}, ref refNames);

			if (key == "infills") 
			{
				int infillIdx = infillsLb.SelectedIndex;
				var infill = "";
				// With nothing selected, an empty key is stored, and panelDefaults then falls back
				// to the first group.
				if (infillIdx != -1 && infills.Length > infillIdx) infill = (string)infills[infillIdx];
				Main.cfgSet(new object[] {"*FRONT*", "ACT_INFILL"}, infill);
				panelDefaults();
			}
			else if (key == "isPanel")
			{
				if (isPanelChk.Checked) 
				{
					Ename newObj = new Ename();
					// The current panel object is passed as the preselection; an empty result
					// means no object was chosen.
					newObj = LanlaVo.LspDlg.ObjSelect("PANEL", objInfill, Handle.ToInt32());
					if (!Ename.isNullOrEmpty(newObj)) 
					{
						foreach (string key_ in refNames)
						{
							// Each reference is "x y"; for example "3 2" writes the object to
							// FIELD 3 2 INFILL OBJ, so all fields of the group share one panel.
							// Convert.ToInt32 throws on a part that is not a number.
							var coords = key_.Split(" ".ToCharArray());
							int x = Convert.ToInt32(coords[0]);
							int y = Convert.ToInt32(coords[1]);
							obj.lobjSet(new object[] {"FIELD", x, y, "INFILL", "OBJ"}, newObj);
						}
						panelDefaults();
					}
					else
					{
						// Without a choice, the check box is reset to match the unchanged fields.
						isPanelChk.Checked = false;
					}
				}
				else
				{
					// Unchecking removes the panel object from every field of the group.
					foreach (string key_ in refNames)
					{
						var coords = key_.Split(" ".ToCharArray());
						int x = Convert.ToInt32(coords[0]);
						int y = Convert.ToInt32(coords[1]);
						obj.lobjSet(new object[] {"FIELD", x, y, "INFILL", "OBJ"}, null);
					}
					panelDefaults();
				}
			}
			else if (key == "panEdit") 
			{
				// Works like isPanel with the box checked, but does not touch the check box.
				Ename newObj = new Ename();
				newObj = LanlaVo.LspDlg.ObjSelect("PANEL", objInfill, Handle.ToInt32());
				if (!Ename.isNullOrEmpty(newObj)) 
				{
					foreach (string key_ in refNames)
					{
						var coords = key_.Split(" ".ToCharArray());
						int x = Convert.ToInt32(coords[0]);
						int y = Convert.ToInt32(coords[1]);
						obj.lobjSet(new object[] {"FIELD", x, y, "INFILL", "OBJ"}, newObj);
					}
					panelDefaults();
				}
				else
				{
				}
			}
			else if (key == "audit") 
			{
			}

			DtaFilePointer.close(ref build_obj);
			DtaFilePointer.close(ref obj);
		}

		/// <summary>
		/// Rebuilds the panel tab. It resolves the current infill, lists one line per group, shows
		/// the assigned panel, and redraws the front with the group's references passed as
		/// PANEL_REFS.
		/// </summary>
		private void panelDefaults()
		{
			m_defaults_is_running = true;

			Ename e1 = new Ename();
			DtaFilePointer obj = new DtaFilePointer();
			if (Main.editObj(ref e1, "FRONT"))
				obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, e1, null);

Ename objBuild = new Ename();
Main.cfgGet(new object[] {"*FRONT*", "BUILD"}, ref objBuild);
DtaFilePointer build_obj = new DtaFilePointer();
if (!Ename.isNullOrEmpty(objBuild))
{
	build_obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, objBuild, null);
}

			DataItem panelMapRet = panelMap(obj);
			DataItem map_infills = panelMapRet.get("INFILL");
			if (null == map_infills) map_infills = new DataItem();
			object[] infills = new object[0];
			map_infills.getKeyList(ref infills);
			Array.Sort(infills);
			string actInfill = "";
			bool ok = Main.cfgGet(new object[] {"*FRONT*", "ACT_INFILL"}, ref actInfill);
			// A stored key that is not among the groups falls back to the first sorted key. It is
			// written back only if the configuration entry could be read (ok).
			if (infills.Length > 0 && !CplArray.Contains<object>(infills, actInfill)) actInfill = (string)infills[0];
			if (ok) Main.cfgSet(new object[] {"*FRONT*", "ACT_INFILL"}, actInfill);
			auditBtn.Enabled = false;

			Ename objInfill = new Ename();
			infillsLb.Items.Clear();
			foreach (string infill in infills)
			{
				string[] infillRefNames = new string[0];
				map_infills.get(new object[] {infill, "REF"}, ref infillRefNames);
				int ir = infillRefNames.Length;
				Ename infillObj = new Ename();
				map_infills.get(new object[] {infill, "OBJ"}, ref infillObj);
				string nk = "";
				string nv = "";
				if (!Ename.isNullOrEmpty(infillObj))
				{
					DtaFilePointer nObj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, infillObj, null);
					nObj.get(new object[] {"", "NAME"}, ref nk);
					nObj.get(new object[] {"", "LABEL"}, ref nv);
					nv = Main.bezGet(nv);

					DtaFilePointer.close(ref nObj);
				}
				// Tab-separated line: reference count, x, infill key, panel name and label. For
				// example, four fields of infill A give "4\tx\tA \t" followed by name and label,
				// which are empty when no panel is assigned.
				string lab = (ir).ToString() + "\tx\t" + infill + " \t" + nk + " \t" + nv;
				infillsLb.Items.Add(lab);

			}
			// The panel controls are enabled only when the ACT_INFILL entry exists; otherwise they
			// are cleared and disabled.
			if (ok)
			{
				isPanelChk.Enabled = panEditBtn.Enabled = true;
				int actInfillIdx = CplArray.Contains<object>(infills, actInfill) ? CplArray.IndexOf<object>(infills, actInfill) : -1;
				if (actInfillIdx != -1) infillsLb.SelectedIndex = actInfillIdx;
				objInfill = new Ename();
				map_infills.get(new object[] {actInfill, "OBJ"}, ref objInfill);
				if (!Ename.isNullOrEmpty(objInfill))
				{
					isPanelChk.Enabled = true;
					isPanelChk.Checked = true;
					DtaFilePointer infill_obj = DtaFilePointer.open(DtaType.PROXY, DtaFilePointer.kReadWrite, objInfill, null);
					panLabelLbl.Text = Main.lobjLabel(objInfill, "-1");
					panImgDp.Visible = true;
					panImgDp.gdx().clear();
					panImgDp.gdx().AddDisplayList(Main.gdx_image_panel(infill_obj, null));
					panImgDp.zoomExtents();

					DtaFilePointer.close(ref infill_obj);
				}
				else
				{
					isPanelChk.Checked = false;
					panLabelLbl.Text = "";
					panImgDp.Visible = false;
				}
			}
			else
			{
				isPanelChk.Checked = false;
				panLabelLbl.Text = "";
				panImgDp.Visible = false;
				isPanelChk.Enabled = panEditBtn.Enabled = false;
			}

			DataItem parm = new DataItem();
			parm.set("MODE", "PANEL");
			string[] onames = new string[0];
			// PANEL_REFS is passed only when the current infill's REF list can be read.
			if (map_infills.get(new object[] {actInfill, "REF"}, ref onames)) parm.set("PANEL_REFS", onames);
			imageFront(obj, parm);

			DtaFilePointer.close(ref build_obj);
			DtaFilePointer.close(ref obj);
			m_defaults_is_running = false;
		}


		#endregion

		#region StaticStuff

		/// <summary>
		/// Clears the main preview and redraws the front through FrontDlg.cpl_dcl_image_front with
		/// the given parameters, then invalidates the control so it repaints. A null pointer leaves
		/// the preview unchanged.
		/// </summary>
		public void imageFront(DtaFilePointer editObj, DataItem parm)
		{
			if (null == editObj) return;

			imgDp.gdx().clear();

			FrontDlg.cpl_dcl_image_front(imgDp.gdx(), editObj, parm, null);

			imgDp.Invalidate();
		}

		/// <summary>
		/// Maps mullion type keys to display labels. INT is added only when MULLION INT NBR is
		/// above zero, OUT is always added, and then each key under MULLION DIFFER is added in
		/// sorted order with a label of message text plus the key. A null pointer gives an empty
		/// map.
		/// </summary>
		public static DataItem mullionTypes(DtaFilePointer obj)
		{
			if (null == obj) return new DataItem();

			int int_count = 0;
			obj.lobjGet(new object[] {"MULLION", "INT", "NBR"}, ref int_count);
			DataItem types = new DataItem();
			if (0 < int_count) types.set("INT", Main.getMsg("ATH_FRONT_064", "Zwischenpfosten"));
			types.set("OUT", Main.getMsg("ATH_FRONT_065", "Aussenpfosten"));
			object[] numbers_in = new object[0];
			obj.dir(new object[] {"MULLION", "DIFFER"}, ref numbers_in);
			if (numbers_in.Length > 0) Array.Sort(numbers_in);
			foreach (object plIndex in numbers_in) types.set(plIndex, Main.getMsg("ATH_FRONT_118", "Pfosten") + " " + plIndex.ToString());

			return types;
		}

		/// <summary>
		/// Uses the same scheme for transoms. INT, HEAD and SILL each appear only when their NBR
		/// count is above zero, followed by the sorted DIFFER keys, labeled with the INT message
		/// plus the key.
		/// </summary>
		public static DataItem transomTypes(DtaFilePointer obj)
		{
			if (null == obj) return new DataItem();

			int int_count = 0;
			obj.lobjGet(new object[] {"TRANSOM", "INT", "NBR"}, ref int_count);
			int head_count = 0;
			obj.lobjGet(new object[] {"TRANSOM", "HEAD", "NBR"}, ref head_count);
			int sill_count = 0;
			obj.lobjGet(new object[] {"TRANSOM", "SILL", "NBR"}, ref sill_count);
			DataItem types = new DataItem();
			if (0 < int_count) types.set("INT", Main.getMsg("ATH_FRONT_003", "Riegel"));
			if (0 < head_count) types.set("HEAD", Main.getMsg("ATH_FRONT_012", "Kopfpunktriegel"));
			if (0 < sill_count) types.set("SILL", Main.getMsg("ATH_FRONT_013", "Fusspunktriegel"));
			object[] numbers_in = new object[0];
			obj.dir(new object[] {"TRANSOM", "DIFFER"}, ref numbers_in);
			if (numbers_in.Length > 0) Array.Sort(numbers_in);
			foreach (object tlIndex in numbers_in) types.set(tlIndex, Main.getMsg("ATH_FRONT_003", "Riegel") + " " + tlIndex.ToString());

			return types;
		}

		#endregion

	}
}
