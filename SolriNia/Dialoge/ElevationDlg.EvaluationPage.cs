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
		/// <summary>
		/// Refreshes the dialog for the elevation at the saved index. The flag set here is cleared
		/// only at the very end, so an exception partway leaves it set.
		/// </summary>
		private void evaluationDefaults()
		{
			this.m_defaults_is_running = true;
			int actIndex = 0;
			Main.cfgGet(new object[]
			{
				"*ELEVATION*",
				"ACT"
			}, ref actIndex);
			Ename[] array = new Ename[this.lstTv._treeMap.Values.Count];
			// Clamps the saved index into range, e.g. 7 with 3 entries gives 2. With no entries,
			// Min yields -1 and Max lifts it to 0, and the length check below then keeps the
			// default Ename.
			actIndex = System.Math.Max(0, System.Math.Min(actIndex, array.Length - 1));
			this.lstTv._treeMap.Values.CopyTo(array, 0);
			Ename elevation = new Ename();
			if (array != null && array.Length > actIndex)
			{
				elevation = array[actIndex];
			}
			DtaFilePointer dtaFilePointer = new DtaFilePointer();
			// With no elevation the pointer stays default-constructed, yet the TYPE and SUBTYPE
			// reads below still run on it.
			if (!Ename.isNullOrEmpty(elevation))
			{
				dtaFilePointer = DtaFilePointer.open(DtaType.kAthHdrData, DtaFilePointer.kReadWrite, elevation, null);
			}
			string text = "";
			dtaFilePointer.get(new object[]
			{
				"",
				"TYPE"
			}, ref text);
			string text2 = "";
			dtaFilePointer.get(new object[]
			{
				"",
				"SUBTYPE"
			}, ref text2);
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
			// TYPE picks one of three control states: PROJECT disables the output controls,
			// ELEVATION enables them, and anything else clears and disables them.
			if ("PROJECT" == text)
			{
				string text3 = "";
				dtaFilePointer.get("NAME", ref text3);
				this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = text3;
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
			else if ("ELEVATION" == text)
			{
				string text4 = "";
				dtaFilePointer.get("TAG", ref text4);
				DtaFilePointer dtaFilePointer2 = new DtaFilePointer();
				if (!Ename.isNullOrEmpty(elevation))
				{
					dtaFilePointer2 = DtaFilePointer.open(DtaType.kAthData, DtaFilePointer.kReadWrite, elevation, null);
					DataItem dataItem = dtaFilePointer2.get(null);
					// Writes the elevation's TAG into CPOS on the data item before the label is
					// built from it.
					dataItem.set("CPOS", text4);
					DataItem dataItem2 = dataItem.get("BUILD");
					this.labelLbl1.Text = this.labelLbl3.Text = this.labelLbl4.Text = Main.objLabel(dataItem, "-1");
					DtaFilePointer.close(ref dtaFilePointer2);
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
			// Requires a non-empty TYPE. For a project the project itself is the map key,
			// otherwise the PROJECT entry of the elevation is.
			if ("ELEV" == eval_mode && text.Length > 0)
			{
				DataItem dataItem3 = Main.elevationMap();
				Ename ename = new Ename();
				if ("PROJECT" == text)
				{
					ename = elevation;
				}
				else
				{
					dtaFilePointer.get("PROJECT", ref ename);
				}
				object[] key_list = new object[0];
				dataItem3.getKeyList(ref key_list, ename);
				int num = key_list.Length;
				string text5 = "TAGGING";
				// The default TAGGING applies only when no value is saved. Writing it back right
				// away persists that default.
				Main.cfgGet(new object[]
				{
					"*ELEVATION*",
					"EVAL",
					"LIST"
				}, ref text5);
				Main.cfgSet(new object[]
				{
					"*ELEVATION*",
					"EVAL",
					"LIST"
				}, text5);
				this.tagsLbl4.Text = num.ToString() + " " + Main.getMsg("ATH_BIM_029", "Kennung");
				// At most one radio ends up checked. An unknown list value leaves all three
				// unchecked.
				this.taggingRadio.Checked = ("TAGGING" == text5);
				this.positionRadio.Checked = ("POSITION" == text5);
				this.tagPositionRadio.Checked = ("TAG_POSITION" == text5);
			}
			else if ("PANEL" == eval_mode && "ELEVATION" == text)
			{
				this.isLabelChk.Checked = isLabel;
				this.isDimChk.Checked = isDim;
				DataItem dataItem4 = Main.elevationPanelMap(elevation);
				int num2 = 0;
				int num3 = 0;
				object[] key_list2 = new object[0];
				if (dataItem4 != null)
				{
					dataItem4.getKeyList(ref key_list2);
				}
				object[] array2 = key_list2;
				// Walks the map as index, then TAG, then tag key, then PANEL. The keys at each
				// level are cast to int and string, so other key types throw.
				for (int i = 0; i < array2.Length; i++)
				{
					int num4 = (int)array2[i];
					object[] key_list3 = new object[0];
					if (dataItem4 != null)
					{
						dataItem4.getKeyList(ref key_list3, new object[]
						{
							num4,
							"TAG"
						});
					}
					object[] array3 = key_list3;
					for (int j = 0; j < array3.Length; j++)
					{
						string key = (string)array3[j];
						// num3 counts tags across all indexes, and num2 sums the panels under each
						// tag. For example, tags with 2 and 3 panels give num3=2 and num2=5.
						num3++;
						object[] key_list4 = new object[0];
						if (dataItem4 != null)
						{
							dataItem4.getKeyList(ref key_list4, new object[]
							{
								num4,
								"TAG",
								key,
								"PANEL"
							});
						}
						num2 += key_list4.Length;
					}
				}
				// A single tag forces and saves SINGLE, which makes the horizontal and vertical
				// arrangement choices meaningless.
				if (num3 == 1)
				{
					arrange = "SINGLE";
					Main.cfgSet(new object[]
					{
						"*ELEVATION*",
						"PANEL",
						"ARRANGE"
					}, arrange);
				}
				this.infillsLbl3.Text = num2.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
				this.tagsLbl3.Text = num3.ToString() + " " + Main.getMsg("ATH_BIM_029", "Kennung");
				this.view0Radio2.Checked = (view == 0);
				this.view1Radio2.Checked = (view == 1);
				// This block runs only for ELEVATION type, so this check always holds here. An
				// unknown arrange value leaves the radios unchanged.
				if (text.Length != 0 && "PROJECT" != text)
				{
					if ("SINGLE" == arrange)
					{
						this.singleRadio.Checked = true;
						// Horizontal and vertical stay enabled unless there is exactly one tag.
						this.horRadio.Enabled = (num3 != 1);
						this.verRadio.Enabled = (num3 != 1);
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
			else if ("BAR" == eval_mode && "ELEVATION" == text)
			{
				// For LOGI_ELEM the bar count is shown with an approximate-values warning, and
				// output stays disabled while the list button keeps its earlier state.
				if (text2 == "LOGI_ELEM")
				{
					this.barOutputBtn.Enabled = false;
					this.cplErrorMsg1.Visible = true;
					this.cplErrorMsg1.Text = Main.getMsg("ATH_BIM_040", "Werte nur überschlägig");
					Ename[] array4 = Main.elevationBars(elevation);
					this.barsLbl1.Text = array4.Length.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
					this.tagsLbl1.Text = "";
				}
				else if ("FRONT" == text2)
				{
					Ename[] array5 = Main.elevationBars(elevation);
					this.barsLbl1.Text = array5.Length.ToString() + " " + Main.getMsg("ATH_BIM_028", "Objekt");
					this.tagsLbl1.Text = "";
					// For FRONT, output and list depend on the elevationBarsChk result, and the
					// message explains when they are off.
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
			// Licence gating is applied after all mode logic. It can only turn buttons off and
			// never enables one that the earlier steps disabled.
			if ("ELEM" == text2 || "FRONT" == text2)
			{
				this.barOutputBtn.Enabled = (this.barOutputBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.barListBtn.Enabled = (this.barListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.panelOutputBtn.Enabled = (this.panelOutputBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.panelListBtn.Enabled = (this.panelListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
				this.elevListBtn.Enabled = (this.elevListBtn.Enabled && Main.dlAuthorized(AthenaProducts.kAthSystem));
			}
			// The popup shown follows the evaluation mode, and any other mode closes all popups.
			string text6 = eval_mode;
			if (text6 == "BAR")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup1);
			}
			else if (text6 == "PANEL")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup2);
			}
			else if (text6 == "ELEV")
			{
				this.cplFlowLayoutForPopup1.UpdateView(this.cplModalPopup3);
			}
			else
			{
				this.cplFlowLayoutForPopup1.CloseAll();
			}
			// Only the header pointer is closed here. dtaFilePointer2, opened in the ELEVATION
			// branch, is closed in that branch.
			DtaFilePointer.close(ref dtaFilePointer);
			this.m_defaults_is_running = false;
		}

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
