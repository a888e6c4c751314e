/*
 * Refreshes the evaluation part of the elevation dialog from configuration and from the header
 * data of the selected tree entry. evaluationDefaults picks an entry by the stored ACT index and
 * reads its TYPE and SUBTYPE. It then sets labels and enables or disables the output controls by
 * type. A second stage, chosen by the EVAL MODE setting (ELEV, PANEL or BAR), fills counts and
 * radio buttons. Last, SUBTYPE ELEM or FRONT gates the buttons by authorization, and the popup
 * matching the mode is shown. Dispose releases the designer component container.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
using DataItem = Cpl_Net.DataItem;
using DtaFilePointer = Cpl_Net.DtaFilePointer;
using Ename = Cpl_Net.Ename;
using Main = Cpl_Net.Main;
using DtaType = global::Cpl_Net.DtaType;

namespace SolriNia.Dialoge
{
	public partial class ElevationDlg : CplForm
	{
		private void evaluationDefaults()
		{
			// The flag is cleared only on the last line, so it stays set through every control
			// change made below.
			this.m_defaults_is_running = true;
			int actIndex = 0;
			Main.cfgGet(new object[]
			{
				"*ELEVATION*",
				"ACT"
			}, ref actIndex);
			Ename[] elevations = new Ename[this.lstTv._treeMap.Values.Count];
			// Clamps the stored index into the array. For example, 3 entries and a stored 7 give
			// 2. An empty map gives Min(x, -1) and then Max(0, ...), so 0.
			actIndex = System.Math.Max(0, System.Math.Min(actIndex, elevations.Length - 1));
			// The index is applied to the order in which the map's Values enumerate.
			this.lstTv._treeMap.Values.CopyTo(elevations, 0);
			Ename elevation = new Ename();
			// The array is never null here; the length test matters only when the map is empty,
			// and then elevation stays empty.
			if (elevations != null && elevations.Length > actIndex)
			{
				elevation = elevations[actIndex];
			}
			// With an empty elevation, hdr_ptr stays default-constructed and the get calls below
			// still run on it.
			DtaFilePointer hdr_ptr = new DtaFilePointer();
			if (!Ename.isNullOrEmpty(elevation))
			{
				hdr_ptr = DtaFilePointer.open(DtaType.kAthHdrData, DtaFilePointer.kReadWrite, elevation, null);
			}
			// type and text2 start empty; an empty type selects the last branch below and skips
			// the ELEV stage, which requires type.Length > 0.
			string type = "";
			hdr_ptr.get(new object[]
			{
				"",
				"TYPE"
			}, ref type);
			string text2 = "";
			hdr_ptr.get(new object[]
			{
				"",
				"SUBTYPE"
			}, ref text2);
			// These settings are read up front; isDim, isLabel and view are used only in the PANEL
			// stage, and arrange may be overwritten there.
			bool isDim = false;
			Main.cfgGet(new object[]
			{
				"*PANEL_EXT*",
				"DIM",
				"IS_DIM"
			}, ref isDim);
			bool isLabel = false;
			Main.cfgGet(new object[]
			{
				"*PANEL_EXT*",
				"LABEL",
				"IS_TXT"
			}, ref isLabel);
			string arrange = "";
			Main.cfgGet(new object[]
			{
				"*ELEVATION*",
				"PANEL",
				"ARRANGE"
			}, ref arrange);
			int view = 0;
			Main.cfgGet(new object[]
			{
				"*PANEL_EXT*",
				"VIEW"
			}, ref view);
			string eval_mode = "";
			Main.cfgGet(new object[]
			{
				"*ELEVATION*",
				"EVAL",
				"MODE"
			}, ref eval_mode);
			// These three branches set the base state: PROJECT shows the header name with the
			// controls disabled, ELEVATION shows the object label with them enabled, and any other
			// type clears everything and disables them.
			if ("PROJECT" == type)
			{
				string name = "";
				hdr_ptr.get("NAME", ref name);
				this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = name;
				this.isLabelChk.Enabled =
					this.isDimChk.Enabled =
					this.dimEditBtn.Enabled =
					this.panelOutputBtn.Enabled =
					this.panelListBtn.Enabled =
					this.singleRadio.Enabled =
					this.horRadio.Enabled =
					this.verRadio.Enabled =
					this.view0Radio2.Enabled =
					this.view1Radio2.Enabled =
					this.barOutputBtn.Enabled =
					this.barListBtn.Enabled = false;
				this.infillsLbl3.Text = "";
				this.tagsLbl1.Text = this.tagsLbl3.Text = this.tagsLbl4.Text = "";
				this.barsLbl1.Text = "";
				this.cplErrorMsg1.Visible = this.errorMsg.Visible = false;
				this.cplErrorMsg1.Text = this.errorMsg.Text = "";
			}
			else if ("ELEVATION" == type)
			{
				string tag = "";
				hdr_ptr.get("TAG", ref tag);
				DtaFilePointer data_ptr = new DtaFilePointer();
				if (!Ename.isNullOrEmpty(elevation))
				{
					data_ptr = DtaFilePointer.open(DtaType.kAthData, DtaFilePointer.kReadWrite, elevation, null);
					DataItem data = data_ptr.get(null);
					// CPOS is set from the header TAG before objLabel is called on the same item.
					data.set("CPOS", tag);
					DataItem build = data.get("BUILD");
					this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = Main.objLabel(data, "-1");
					DtaFilePointer.close(ref data_ptr);
				}
				this.isLabelChk.Enabled =
					this.isDimChk.Enabled =
					this.dimEditBtn.Enabled =
					this.panelOutputBtn.Enabled =
					this.panelListBtn.Enabled =
					this.singleRadio.Enabled =
					this.horRadio.Enabled =
					this.verRadio.Enabled =
					this.view0Radio2.Enabled =
					this.view1Radio2.Enabled =
					this.barOutputBtn.Enabled =
					this.barListBtn.Enabled = true;
			}
			else
			{
				this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = "";
				this.infillsLbl3.Text = "";
				this.tagsLbl1.Text = this.tagsLbl3.Text = this.tagsLbl4.Text = "";
				this.barsLbl1.Text = "";
				this.cplErrorMsg1.Visible = this.errorMsg.Visible = false;
				this.cplErrorMsg1.Text = this.errorMsg.Text = "";
				this.isLabelChk.Enabled =
					this.isDimChk.Enabled =
					this.dimEditBtn.Enabled =
					this.panelOutputBtn.Enabled =
					this.panelListBtn.Enabled =
					this.singleRadio.Enabled =
					this.horRadio.Enabled =
					this.verRadio.Enabled =
					this.view0Radio2.Enabled =
					this.view1Radio2.Enabled =
					this.barOutputBtn.Enabled =
					this.barListBtn.Enabled = false;
			}
			// For a PROJECT, the entry itself is the key into the elevation map; otherwise, the
			// header's PROJECT reference is. The tag count is the number of keys under that key.
			if ("ELEV" == eval_mode && type.Length > 0)
			{
				DataItem elevation_map = Main.elevationMap();
				Ename ename = new Ename();
				if ("PROJECT" == type)
				{
					ename = elevation;
				}
				else
				{
					hdr_ptr.get("PROJECT", ref ename);
				}
				object[] key_list = new object[0];
				elevation_map.getKeyList(ref key_list, ename);
				int tag_count = key_list.Length;
				string list_mode = "TAGGING";
				// list_mode defaults to TAGGING and is written straight back, so the config stores
				// whatever was read, or the default if cfgGet left it unchanged.
				Main.cfgGet(new object[]
				{
					"*ELEVATION*",
					"EVAL",
					"LIST"
				}, ref list_mode);
				Main.cfgSet(new object[]
				{
					"*ELEVATION*",
					"EVAL",
					"LIST"
				}, list_mode);
				this.tagsLbl4.Text = tag_count.ToString() + " " + Main.getMsg("ATH_BIM_029", "Kennung");
				// A list mode matching none of the three values leaves all three radios unchecked.
				this.taggingRadio.Checked = ("TAGGING" == list_mode);
				this.positionRadio.Checked = ("POSITION" == list_mode);
				this.tagPositionRadio.Checked = ("TAG_POSITION" == list_mode);
			}
			else if ("PANEL" == eval_mode && "ELEVATION" == type)
			{
				// PANEL stage, for ELEVATION entries only. A null panel map leaves indexes empty,
				// so both counts stay 0.
				this.isLabelChk.Checked = isLabel;
				this.isDimChk.Checked = isDim;
				DataItem panel_map = Main.elevationPanelMap(elevation);
				int panel_count = 0;
				int tag_count = 0;
				object[] indexes = new object[0];
				if (panel_map != null)
				{
					panel_map.getKeyList(ref indexes);
				}
				for (int i = 0; i < indexes.Length; i++)
				{
					int index = (int)indexes[i];
					object[] tags = new object[0];
					if (panel_map != null)
					{
						panel_map.getKeyList(ref tags, new object[]
						{
							index,
							"TAG"
						});
					}
					for (int j = 0; j < tags.Length; j++)
					{
						string key = (string)tags[j];
						// tag_count counts tags across all indexes, and panel_count sums the panels under
						// each tag. For example, tags with 2 and 3 panels give tag_count=2 and panel_count=5.
						tag_count++;
						object[] panels = new object[0];
						if (panel_map != null)
						{
							panel_map.getKeyList(ref panels, new object[]
							{
								index,
								"TAG",
								key,
								"PANEL"
							});
						}
						panel_count += panels.Length;
					}
				}
				// Exactly one tag forces SINGLE and persists it, and the SINGLE branch below then
				// disables HOR and VER because tag_count is 1.
				if (tag_count == 1)
				{
					arrange = "SINGLE";
					Main.cfgSet(new object[]
					{
						"*ELEVATION*",
						"PANEL",
						"ARRANGE"
					}, arrange);
				}
				this.infillsLbl3.Text = panel_count.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
				this.tagsLbl3.Text = tag_count.ToString() + " " + Main.getMsg("ATH_BIM_029", "Kennung");
				this.view0Radio2.Checked = (view == 0);
				this.view1Radio2.Checked = (view == 1);
				if (type.Length != 0 && "PROJECT" != type)
				{
					// An arrange value other than SINGLE, HOR or VER leaves the three radios as
					// the base branch set them.
					if ("SINGLE" == arrange)
					{
						this.singleRadio.Checked = true;
						this.horRadio.Enabled = (tag_count != 1);
						this.verRadio.Enabled = (tag_count != 1);
					}
					else if ("HOR" == arrange)
					{
						this.singleRadio.Enabled = this.horRadio.Enabled = this.verRadio.Enabled = true;
						this.horRadio.Checked = true;
					}
					else if ("VER" == arrange)
					{
						this.singleRadio.Enabled = this.horRadio.Enabled = this.verRadio.Enabled = true;
						this.verRadio.Checked = true;
					}
				}
			}
			else if ("BAR" == eval_mode && "ELEVATION" == type)
			{
				// BAR stage. LOGI_ELEM shows the bar count with an approximate-values warning and
				// no output button, while FRONT enables the bar buttons only when elevationBarsChk
				// passes. Other subtypes clear the bar labels and disable the buttons.
				if (text2 == "LOGI_ELEM")
				{
					this.barOutputBtn.Enabled = false;
					this.cplErrorMsg1.Visible = true;
					this.cplErrorMsg1.Text = Main.getMsg("ATH_BIM_040", "Werte nur überschlägig");
					Ename[] bars = Main.elevationBars(elevation);
					this.barsLbl1.Text = bars.Length.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
					this.tagsLbl1.Text = "";
				}
				else if ("FRONT" == text2)
				{
					Ename[] bars = Main.elevationBars(elevation);
					this.barsLbl1.Text = bars.Length.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
					this.tagsLbl1.Text = "";
					if (Main.elevationBarsChk(elevation))
					{
						this.barOutputBtn.Enabled = true;
						this.barListBtn.Enabled = true;
						this.cplErrorMsg1.Visible = false;
						this.cplErrorMsg1.Text = "";
					}
					else
					{
						this.barOutputBtn.Enabled = false;
						this.barListBtn.Enabled = false;
						this.cplErrorMsg1.Visible = true;
						this.cplErrorMsg1.Text = Main.getMsg("ATH_BIM_041", "Keine Baugruppen");
					}
				}
				else
				{
					this.barsLbl1.Text = "";
					this.tagsLbl1.Text = "";
					this.barOutputBtn.Enabled = false;
					this.barListBtn.Enabled = false;
					this.cplErrorMsg1.Visible = false;
					this.cplErrorMsg1.Text = "";
				}
			}
			// Authorization can only narrow: each button is ANDed with dlAuthorized, so a button
			// already disabled stays disabled. elevListBtn is not set elsewhere in this method, so
			// it keeps its earlier state.
			if ("ELEM" == text2 || "FRONT" == text2)
			{
				this.barOutputBtn.Enabled = (this.barOutputBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.barListBtn.Enabled = (this.barListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.panelOutputBtn.Enabled = (this.panelOutputBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.panelListBtn.Enabled = (this.panelListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.elevListBtn.Enabled = (this.elevListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
			}
			// Shows the popup for the current mode; any other mode value closes all popups.
			if (eval_mode == "BAR")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup1);
			}
			else if (eval_mode == "PANEL")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup2);
			}
			else if (eval_mode == "ELEV")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup3);
			}
			else
			{
				this.cplFlowLayoutForPopup1.CloseAll();
			}
			// Only the header pointer is closed here. data_ptr, opened in the ELEVATION
			// branch, is closed in that branch.
			DtaFilePointer.close(ref hdr_ptr);
			this.m_defaults_is_running = false;
		}

		/// <summary>
		/// The component container is disposed only when disposing is true and it exists;
		/// base.Dispose always runs afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
