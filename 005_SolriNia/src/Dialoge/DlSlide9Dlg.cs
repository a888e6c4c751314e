/*
 * Shows a paged picker of symbol previews: a list box of labels beside a 3×3 grid of preview
 * tiles, with previous and next buttons. DlgInit builds the symbol list once through
 * ath_dim_pos_sld_defaults0 and stores it in the shared configuration under "*DL_SLD*", along with
 * the page size (M), current index (N), page and source key. Every later handler reads that state
 * back through cfgGet rather than from fields. ath_dim_pos_sld_action turns list, tile and paging
 * input into a new N, ath_dim_pos_sld_defaults redraws a whole page from the stored state, and
 * ath_dim_pos_sld_image renders one tile. The static init methods normalize the
 * "*DIM_POS*"/"*POS*" or "*DIM_BGLA*"/"*BGLA*" settings that the previews draw from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Forms;
using SolriNia.Controls;

using Cpl_Net;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// Description of cpl_dl_slide9_dlg.
	/// </summary>
	public class DlSlide9Dlg : CplForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lb_txt_lst;
		private System.Windows.Forms.Button btn_prev;
		private System.Windows.Forms.Button btn_next;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.Label lbl_text;
		private SolriNia.Controls.CplDisplayImage img0;
		private SolriNia.Controls.CplDisplayImage img8;
		private SolriNia.Controls.CplDisplayImage img1;
		private SolriNia.Controls.CplDisplayImage img7;
		private SolriNia.Controls.CplDisplayImage img3;
		private SolriNia.Controls.CplDisplayImage img6;
		private SolriNia.Controls.CplDisplayImage img2;
		private SolriNia.Controls.CplDisplayImage img5;
		private SolriNia.Controls.CplDisplayImage img4;
		
		/// <summary>
		/// Public copies of the constructor arguments; DlgInit passes them to
		/// ath_dim_pos_sld_defaults0, and m_hlp becomes the help topic.
		/// </summary>
		public string m_titel = "";
		public string m_source = "";
		public int    m_bit   =  0;
		public string m_use   = "";
		/// <summary>
		/// Starts as the requested initial position; afterwards only the list-box branch of
		/// ath_dim_pos_sld_action updates it with the selected index.
		/// </summary>
		public int    m_pos   =  0;
		public string m_hlp   = "";

		/// <summary>
		/// Index 0..8 of the most recently clicked tile, or -1 before any click;
		/// ath_dim_pos_sld_action reads it to set m_guiltyID.
		/// </summary>
		private int m_picID = -1;
		private int m_lastPicID = -1;
		
		/// <summary>
		/// True when the last clicked tile maps to an existing list entry; the tile double-click
		/// handlers accept only then.
		/// </summary>
		private bool m_guiltyID = false;
		
		
		/// <summary>
		/// The arguments are stored before InitializeComponent, so they are in place when DlgInit
		/// later reads them.
		/// </summary>
		public DlSlide9Dlg(
			string titel,
			string source,
			int bit,
			string use,
			int pos,
			string _hlp)
		{
			m_titel = titel;
			m_source = source;
			m_bit   = bit;
			m_use   = use;
			m_pos   = pos;
			m_hlp   = _hlp;
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Set only after InitializeComponent, so the flag is true only once every control
			// exists.
			m_isInitialized = true;
		}
		
		
		/// <summary>
		/// Leaves all fields at their defaults: empty title, bit 0, empty use and pos 0.
		/// ath_dim_pos_sld_defaults0 then takes the ath.dim_pos_sym_lst branch and shows the
		/// "CPL030" form text.
		/// </summary>
		public DlSlide9Dlg()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			m_isInitialized = true;
		}
		
		
		/// <summary>
		/// The order is required. ath_dim_pos_sld_defaults0 writes SYM_LST, M, N and PAGE and fills
		/// the list box, and ath_dim_pos_sld_defaults reads all of these to draw the first page. A
		/// non-empty title passed in replaces the text set here.
		/// </summary>
		public override void DlgInit()
		{
			setFormText("CPL030", "Auswahl");
			m_helpTopic = m_hlp;
			
			m_bez = "DL_SLIDE9";
			
			setRscMAP();
			
			setHelpMAP();
			
			ath_dim_pos_sld_defaults0(m_titel, m_source, m_bit, m_use, m_pos);
			
			ath_dim_pos_sld_defaults();
			
		}
		
		
		/// <summary>
		/// Registers each button with a resource key and fallback text, then upd("RSC", Controls)
		/// applies the map to the controls.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_prev.Name, "CPL_DCL_001", "Vorher"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_next.Name, "CPL_DCL_002", "Nächster"));
			this.upd("RSC", this.Controls);
		}
		
		
		/// <summary>
		/// Only registers help entries for OK, Cancel and Help; nothing is applied here.
		/// </summary>
		private void setHelpMAP()
		{
			HLP_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}
		
		
		/// <summary>
		/// Selection changes made in code by ath_dim_pos_sld_defaults also arrive here, but the
		/// m_defaults_is_running guard makes the action return at once.
		/// </summary>
		void lb_txt_lst_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_dim_pos_sld_action("txt_lst");
		}
		
		/// <summary>
		/// Applies the clicked entry, then closes with OK whatever the entry is.
		/// </summary>
		void lb_txt_lst_DoubleClick(object sender, EventArgs e)
		{
			ath_dim_pos_sld_action("txt_lst");
			
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
		
		
		/// <summary>
		/// m_picID is set before the action runs, because the action compares it against the list
		/// length to decide m_guiltyID.
		/// </summary>
		void img0_Click(object sender, EventArgs e)
		{
			m_picID = 0;
			ath_dim_pos_sld_action("0");
		}
		
		void img1_Click(object sender, EventArgs e)
		{
			m_picID = 1;
			ath_dim_pos_sld_action("1");
		}
		void img2_Click(object sender, EventArgs e)
		{
			m_picID = 2;
			ath_dim_pos_sld_action("2");
		}
		
		void img3_Click(object sender, EventArgs e)
		{
			m_picID = 3;
			ath_dim_pos_sld_action("3");
		}
		
		void img4_Click(object sender, EventArgs e)
		{
			m_picID = 4;
			ath_dim_pos_sld_action("4");
		}
		
		void img5_Click(object sender, EventArgs e)
		{
			m_picID = 5;
			ath_dim_pos_sld_action("5");
		}
		
		void img6_Click(object sender, EventArgs e)
		{
			m_picID = 6;
			ath_dim_pos_sld_action("6");
		}
		
		void img7_Click(object sender, EventArgs e)
		{
			m_picID = 7;
			ath_dim_pos_sld_action("7");
		}
		
		void img8_Click(object sender, EventArgs e)
		{
			m_picID = 8;
			ath_dim_pos_sld_action("8");
		}
		
		/// <summary>
		/// The dialog closes only when the action found a list entry behind this tile; otherwise it
		/// stays open.
		/// </summary>
		void img0_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 0;
			ath_dim_pos_sld_action("0");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img1_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 1;
			ath_dim_pos_sld_action("1");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		void img2_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 2;
			ath_dim_pos_sld_action("2");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img3_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 3;
			ath_dim_pos_sld_action("3");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
			}
		}
		
		void img4_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 4;
			ath_dim_pos_sld_action("4");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img5_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 5;
			ath_dim_pos_sld_action("5");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img6_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 6;
			ath_dim_pos_sld_action("6");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img7_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 7;
			ath_dim_pos_sld_action("7");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		void img8_DoubleClick(object sender, EventArgs e)
		{
			m_picID = 8;
			ath_dim_pos_sld_action("8");
			
			if (m_guiltyID)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		
		
		void btn_prev_Click(object sender, EventArgs e)
		{
			ath_dim_pos_sld_action("prev");
		}
		
		void btn_next_Click(object sender, EventArgs e)
		{
			ath_dim_pos_sld_action("next");
		}
		
		
		
		/// <summary>
		/// Reads SYM_LST, M (tiles per page), N (current index) and PAGE from "*DL_SLD*" on every
		/// call, since no copy is kept in fields. A key of "txt_lst", a tile digit "0".."8", "prev"
		/// or "next" selects the branch; any other key does nothing.
		/// </summary>
		private void ath_dim_pos_sld_action(string key)
		{
			// Suppresses calls raised while ath_dim_pos_sld_defaults or ath_dim_pos_sld_defaults0
			// change the list box.
			if (m_defaults_is_running) 
				return;
			
			
			DataItem[] dataList = new DataItem[0];
			
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "SYM_LST"}, ref dataList);
			int showSum = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "M"}, ref showSum);
			
			int oldIndex = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "N"}, ref oldIndex);
			
			int oldPage = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "PAGE"}, ref oldPage);
			
			// fromIndex is the list index shown on tile 0. For example, M=9 and PAGE=2 give 18.
			int fromIndex = oldPage * showSum;
			
			
			// newTile and oldTile are the page positions of the new and previous selection. With
			// M=9, PAGE=1 and N=11, selecting 14 redraws tile 2 as inactive and tile 5 as active.
			// Selecting 20 gives tile 11, which is outside 0..8, so the whole page is rebuilt
			// instead.
			if (key == "txt_lst")
			{
				int newIndex = 0;
				// An empty list box leaves everything unchanged.
				if (lb_txt_lst.Items.Count > 0)
				{
					
					newIndex = lb_txt_lst.SelectedIndex;
					int newTile = newIndex - fromIndex;
					int oldTile = oldIndex - fromIndex;
					
					// N is stored before any redraw, so the ath_dim_pos_sld_defaults call in the
					// else branch pages to the new index.
					Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "N"}, newIndex);
					m_pos = newIndex;
					if (0 <= newTile && newTile <= (showSum-1))
					{
						if (dataList.Length > 0)
						{
							DataItem data = new DataItem();
							
							if ((fromIndex + oldTile) <= (dataList.Length))
							{
								data = dataList[(fromIndex + oldTile)];
								// The old tile is drawn inactive before the new one is drawn
								// active; when both are the same tile, the tile ends up active.
								ath_dim_pos_sld_image(oldTile, data, false);
							}
							
							data = new DataItem();
							if ((fromIndex + newTile) <= (dataList.Length))
							{
								data = dataList[(fromIndex + newTile)];
								ath_dim_pos_sld_image(newTile, data, true);
							}
							
							// The caption always follows the selected index, not the tile.
							data = dataList[newIndex];
							string label = "";
							data.get("LABEL", ref label);
							
							lbl_text.Text = label;
							return;
						}
					}
					else
					{
						ath_dim_pos_sld_defaults();
						return;
					}
				}
			}
			else if (key == "0" || key == "1" || key == "2" || key == "3" || key == "4" || key == "5" || key == "6" || key == "7" || key == "8")
			{
				// The tile digit maps to a list index on the current page. For example, tile 4
				// with fromIndex 9 stores N=13.
				int tile = System.Convert.ToInt32(key);
				
				int newIndex = (fromIndex + tile);
				Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "N"}, newIndex);
				int oldTile  = (oldIndex - fromIndex);
				
				DataItem data = new DataItem();
				if ((fromIndex + oldTile) <= (dataList.Length))
				{
					data = dataList[(fromIndex + oldTile)];
					ath_dim_pos_sld_image(oldTile, data, false);
				}
				
				data = new DataItem();
				if ((fromIndex + tile) <= (dataList.Length))
				{
					data = dataList[(fromIndex + tile)];
					ath_dim_pos_sld_image(tile, data, true);
				}
				
				// m_defaults_is_running is false here, so this assignment can raise
				// SelectedIndexChanged and re-enter the list-box branch. N already equals newIndex
				// at that point, so that pass redraws the same tile as active and updates m_pos.
				lb_txt_lst.SelectedIndex = newIndex;
				
				
				data = dataList[newIndex];
				string label = "";
				data.get("LABEL", ref label);
				
				lbl_text.Text = label;
				
				// Tiles past the list end are disabled by ath_dim_pos_sld_defaults, so clicks
				// normally come from filled tiles. For example, with 12 entries and fromIndex 9,
				// tile 2 gives 11 < 12, so m_guiltyID becomes true.
				if ((fromIndex + m_picID) >= (dataList.Length))
				{
					m_guiltyID = false;
					return;
				}
				
				m_guiltyID = true;
				return;
			}
			else if (key == "prev")
			{
				// N becomes the last entry of the previous page, and ath_dim_pos_sld_defaults
				// derives the page from it. For example, with M=9 and fromIndex 18, N=17 gives
				// page 1, with tile 8 active.
				int index = fromIndex - 1;
				Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "N"}, index);
				
				ath_dim_pos_sld_defaults();
				return;
			}
			else if (key == "next")
			{
				// N becomes the first entry of the next page. For example, with fromIndex 9 and
				// M=9, N=18 gives page 2 with tile 0 active.
				int index = fromIndex + showSum;
				Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "N"}, index);
				
				ath_dim_pos_sld_defaults();
				return;
			}
		}
		
		/// <summary>
		/// Builds the symbol list, stores the paging state in "*DL_SLD*", prepares the source
		/// settings and fills the list box. The guard is held throughout, so clearing and filling
		/// the list box cannot trigger the action.
		/// </summary>
		private void ath_dim_pos_sld_defaults0(
			string titel,
			string source,
			int bit,
			string use,
			int pos)
		{
			m_defaults_is_running = true;
			
			// A non-empty title is shown with an empty resource key; otherwise the "CPL030"
			// resource text is used.
			if (titel.Length > 0)
			{
				setFormText("", titel);
			}
			else
			{
				setFormText("CPL030", "Auswahl");
			}
			
			string appl = "";
			Cpl_Net.Main.cfgGet(new object[] {"*LDR*", "APPL"}, ref appl);
			
			// An empty or missing "*LDR*"/"APPL" value falls back to "ATH", which is then passed
			// to the init methods.
			if (appl.Length == 0)
			{
				appl = "ATH";
			}
			
			
			DataItem data;
			
			// "PANEL" takes its list from PanelWorkshopDlg; every other value asks
			// ath.dim_pos_sym_lst with the given bit and use.
			if (use == "PANEL")
			{
				data = PanelWorkshopDlg.ath_panel_workshop_sym_lst();
			}
			else
			{
				data = ath.dim_pos_sym_lst(bit, use);
			}
			
			object[] keyList = new object[0];
			data.getKeyList(ref keyList);
			
			DataItem[] dataList = new DataItem[keyList.Length];
			if (keyList != null && keyList.Length > 0)
			{
				
				// Entries are laid out in key-list order. A key whose sub-item is null leaves a
				// null slot that still counts in the length.
				for (int i = 0; i < keyList.Length; i++)
				{
					DataKey key = new DataKey();
					key.set(keyList[i]);
					
					DataItem subData = data.get(key);
					if (subData != null)
					{
						dataList[i] = subData;
					}
				}
			}
			
			
			int dim = dataList.Length;
			
			// The page size grows with the list: up to 4 entries give 4 tiles, 5–6 give 6, and
			// anything larger gives 9. For example, 5 entries show 6 tiles, the last one empty.
			// Nine is the ceiling because only nine tile controls exist.
			int showSum = 0;
			if (dim <= 4)
			{
				showSum = 4;
			}
			else if (dim <= 6)
			{
				showSum = 6;
			}
			else if (dim <= 9)
			{
				showSum = 9;
			}
			else
			{
				showSum = 9;
			}
			
			
			
			// The position is clamped to 0..dim-1, or to 0 for an empty list, so it never lies
			// past the last list index.
			pos = Math.Max(Math.Min(pos, dim - 1), 0);
			// Integer division truncates toward zero, so pos 0 gives (-1)/M = 0. The stored page
			// is provisional, because ath_dim_pos_sld_defaults replaces PAGE with N/M before
			// drawing.
			int newPage = (pos - 1) / showSum;
			
			
			// These five values are the shared state that every later action, redraw and tile
			// render reads back.
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "SYM_LST"}, dataList);
			
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "N"}, pos);
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "PAGE"}, newPage);
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "M"}, showSum);
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "SOURCE"}, source);
			
			// "P" prepares "*DIM_POS*"/"*POS*" and "G" prepares "*DIM_BGLA*"/"*BGLA*". Any other
			// use value, including "PANEL", leaves those settings as they are.
			if (use == "P")
			{
				cpl_dim_pos_init0(appl);
			}
			else if (use == "G")
			{
				cpl_dim_bgla_init0(appl);
			}
			
			// Only entries that have a LABEL are listed, so list-box indexes match SYM_LST indexes
			// only while every entry carries a label.
			lb_txt_lst.Items.Clear();
			for (int i = 0; i < dataList.Length; i++)
			{
				string label = "";
				if (dataList[i] != null)
				{
					if (dataList[i].get("LABEL", ref label))
					{
						lb_txt_lst.Items.Add(label);
					}
				}
			}
			
			
			m_defaults_is_running = false;
		}
		
		/// <summary>
		/// Redraws the page that contains N, marks the tile for N as active, sets the caption and
		/// enables the paging buttons. The guard stops the list-box selection change from
		/// re-entering the action.
		/// </summary>
		private void ath_dim_pos_sld_defaults()
		{
			m_defaults_is_running = true;
			
			DataItem[] dataList = new DataItem[0];
			
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "SYM_LST"}, ref dataList);
			int showSum = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "M"}, ref showSum);
			
			int newIndex = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "N"}, ref newIndex);
			
			int newPage = 0;
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "PAGE"}, ref newPage);
			
			// The page is always recomputed from N, overriding the stored value. For example, N=22
			// and M=9 give page 2 and fromIndex 18.
			newPage = newIndex / showSum;
			int fromIndex = newPage * showSum;
			
			Cpl_Net.Main.cfgSet(new object[] {"*DL_SLD*", "PAGE"}, newPage);
			
			if (lb_txt_lst.Items.Count > 0)
			{
				lb_txt_lst.SelectedIndex = newIndex;
			}
			
			int tile = 0;
			if (dataList.Length > 0)
			{
				// Tile indexes run row by row over the 3×3 grid: img0–img2 on top, img3–img5 in
				// the middle, img6–img8 at the bottom. Tiles numbered M and above are not touched
				// by this loop.
				CplDisplayImage[] dsp_list = new CplDisplayImage[9] {img0, img1, img2, img3, img4, img5, img6, img7, img8};
				for (; tile < showSum; tile++)
				{
					DataItem data = new DataItem();
					// A tile backed by an entry is shown, rendered (active when its index is N)
					// and enabled. A tile past the list end is cleared, made transparent and
					// disabled, so it raises no clicks.
					if ((fromIndex + tile) < (dataList.Length))
					{
						dsp_list[tile].Visible = true;
						
						
						data = dataList[(fromIndex + tile)];
						
						bool act = newIndex == fromIndex + tile;
						ath_dim_pos_sld_image(tile, data, act);
						dsp_list[tile].zoomExtents();
						dsp_list[tile].m_transparent = false;
						dsp_list[tile].Enabled = true;
					}
					else
					{
						dsp_list[tile].gdx().clear();
						dsp_list[tile].zoomExtents();
						dsp_list[tile].m_transparent = true;
						dsp_list[tile].Enabled = false;
					}
					
					// Only the tile holding N sets the caption.
					if (newIndex == (fromIndex + tile))
					{
						data = dataList[(fromIndex + tile)];
						
						string label = "";
						data.get("LABEL", ref label);
						if (newIndex == (fromIndex + tile))
						{
							lbl_text.Text = label;
						}
					}
				}
			}
			
			// "Previous" is enabled once N reaches the second page: with M=9, N=8 disables it and
			// N=9 enables it. "Next" is enabled while later entries exist: with 20 entries and
			// M=9, page 1 checks 18<20 (on) and page 2 checks 27<20 (off).
			btn_prev.Enabled = ((newIndex+1) > showSum);
			btn_next.Enabled = ((newPage+1)*showSum < dataList.Length);
			
			m_defaults_is_running = false;
		}
		
		
		/// <summary>
		/// Renders one list entry into a tile. Settings come from the config entry named by
		/// "*DL_SLD*"/"SOURCE" and parameters from "*LDR*"; a missing entry is replaced by an empty
		/// item. Both are then adjusted and written to "*LDR_PARM*" just before gdx_image_ldr
		/// builds the display list. Returns true on every path.
		/// </summary>
		private bool ath_dim_pos_sld_image(int tile, DataItem data, bool act)
		{
			
			string source = "";
			Cpl_Net.Main.cfgGet(new object[] {"*DL_SLD*", "SOURCE"}, ref source);
			
			DataItem gen = Cpl_Net.Main.cfgGet(source);
			
			if (gen == null)
			{
				gen = new DataItem();
			}
			
			DataItem parm = Cpl_Net.Main.cfgGet("*LDR*");
			if (parm == null)
			{
				parm = new DataItem();
			}
			
			
			// The draw mode is 0 for the active tile and 5 for all others.
			parm.set("CMODE", (act ? 0 : 5));
			
			
			VertexArray vl = new VertexArray();
			// Only the "*DIM_POS*" source gets a preview vertex list, a single vertex from
			// (-5,-5,0) to the origin. Other sources keep whatever VL they already hold.
			if (source == "*DIM_POS*")
			{
				vl.append(new Vertex(new Point3d(-5, -5, 0), new Point3d(0, 0, 0)));
			}
			if (vl.len() > 0)
			{
				
				gen.set("VL", vl);
			}
			
			DataItem res = Cpl_Net.Main.cfgGet(source);
			
			int is_dim = 0;
			
			bool hasIsDim = false;
			// IS_DIM is rewritten as boolean true only when it is stored as integer 1; any other
			// value is left as it is.
			if (gen.get("IS_DIM", ref is_dim) && (is_dim == 1))
			{
				hasIsDim = true;
			}
			if (hasIsDim)
			{
				gen.set("IS_DIM", hasIsDim);
			}
			
			int rows = 0;
			if (data.get("ROWS", ref rows))
			{
				parm.set("ROWS", rows);
			}
			
			DataKey key = new DataKey();
			key.set("GEN");
			DataItem genData = data.get(key);
			
			// The entry's "GEN" sub-item is merged into the source settings, so each tile previews
			// its own symbol's overrides.
			gen.mergeFrom(genData, true);
			
			int frame = 0;
			gen.get("FRAME", ref frame);
			
			// For "*DIM_BGLA*", the 128 bit is added to FRAME. For example, a frame of 3 becomes
			// 131.
			if (source == "*DIM_BGLA*") frame =  128 | frame;
			
			gen.set("FRAME", frame);
			
			CplDisplayImage[] dsp_list = new CplDisplayImage[9] {img0, img1, img2, img3, img4, img5, img6, img7, img8};
			
			dsp_list[tile].gdx().clear();
			
			// The parameters are written before gdx_image_ldr runs, and the tile is cleared
			// beforehand, so the new display list replaces the old picture.
			Cpl_Net.Main.cfgSet(new object[] {"*LDR_PARM*", "GEN"}, gen);
			Cpl_Net.Main.cfgSet(new object[] {"*LDR_PARM*", "PARM"}, parm);
			
			dsp_list[tile].gdx().AddDisplayList(Cpl_Net.Main.gdx_image_ldr());
			dsp_list[tile].zoomExtents();
			
			return true;
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolriNia.Dialoge.DlSlide9Dlg));
			this.lb_txt_lst = new System.Windows.Forms.ListBox();
			this.btn_prev = new System.Windows.Forms.Button();
			this.btn_next = new System.Windows.Forms.Button();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.lbl_text = new System.Windows.Forms.Label();
			this.img0 = new SolriNia.Controls.CplDisplayImage();
			this.img8 = new SolriNia.Controls.CplDisplayImage();
			this.img1 = new SolriNia.Controls.CplDisplayImage();
			this.img7 = new SolriNia.Controls.CplDisplayImage();
			this.img3 = new SolriNia.Controls.CplDisplayImage();
			this.img6 = new SolriNia.Controls.CplDisplayImage();
			this.img2 = new SolriNia.Controls.CplDisplayImage();
			this.img5 = new SolriNia.Controls.CplDisplayImage();
			this.img4 = new SolriNia.Controls.CplDisplayImage();
			this.panel4.SuspendLayout();
			this.gb1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.img0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.img4)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(465, 388);
			this.panel4.TabIndex = 0;
			// 
			// lb_txt_lst
			// 
			this.lb_txt_lst.FormattingEnabled = true;
			this.lb_txt_lst.Location = new System.Drawing.Point(12, 17);
			this.lb_txt_lst.Name = "lb_txt_lst";
			this.lb_txt_lst.Size = new System.Drawing.Size(214, 355);
			this.lb_txt_lst.TabIndex = 1;
			this.lb_txt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_txt_lst_SelectedIndexChanged);
			this.lb_txt_lst.DoubleClick += new System.EventHandler(this.lb_txt_lst_DoubleClick);
			// 
			// btn_prev
			// 
			this.btn_prev.Location = new System.Drawing.Point(40, 386);
			this.btn_prev.Name = "btn_prev";
			this.btn_prev.Size = new System.Drawing.Size(75, 23);
			this.btn_prev.TabIndex = 2;
			this.btn_prev.Text = "&Vorher";
			this.btn_prev.UseVisualStyleBackColor = true;
			this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
			// 
			// btn_next
			// 
			this.btn_next.Location = new System.Drawing.Point(121, 386);
			this.btn_next.Name = "btn_next";
			this.btn_next.Size = new System.Drawing.Size(75, 23);
			this.btn_next.TabIndex = 3;
			this.btn_next.Text = "&Nächster";
			this.btn_next.UseVisualStyleBackColor = true;
			this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
			// 
			// gb1
			// 
			this.gb1.Controls.Add(this.lbl_text);
			this.gb1.Location = new System.Drawing.Point(232, 328);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(461, 46);
			this.gb1.TabIndex = 4;
			this.gb1.TabStop = false;
			// 
			// lbl_text
			// 
			this.lbl_text.AutoSize = true;
			this.lbl_text.Location = new System.Drawing.Point(16, 16);
			this.lbl_text.Name = "lbl_text";
			this.lbl_text.Size = new System.Drawing.Size(35, 13);
			this.lbl_text.TabIndex = 0;
			this.lbl_text.Text = "label1";
			// 
			// img0
			// 
			this.img0.BackColor = System.Drawing.Color.Transparent;
			this.img0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img0.Cursor = System.Windows.Forms.Cursors.Default;
			this.img0.Location = new System.Drawing.Point(232, 17);
			this.img0.Name = "img0";
			this.img0.Size = new System.Drawing.Size(150, 100);
			this.img0.TabIndex = 59;
			this.img0.TabStop = false;
			this.img0.DoubleClick += new System.EventHandler(this.img0_DoubleClick);
			this.img0.Click += new System.EventHandler(this.img0_Click);
			// 
			// img8
			// 
			this.img8.BackColor = System.Drawing.Color.Transparent;
			this.img8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img8.Cursor = System.Windows.Forms.Cursors.Default;
			this.img8.Location = new System.Drawing.Point(544, 227);
			this.img8.Name = "img8";
			this.img8.Size = new System.Drawing.Size(150, 100);
			this.img8.TabIndex = 67;
			this.img8.TabStop = false;
			this.img8.DoubleClick += new System.EventHandler(this.img8_DoubleClick);
			this.img8.Click += new System.EventHandler(this.img8_Click);
			// 
			// img1
			// 
			this.img1.BackColor = System.Drawing.Color.Transparent;
			this.img1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img1.Cursor = System.Windows.Forms.Cursors.Default;
			this.img1.Location = new System.Drawing.Point(388, 17);
			this.img1.Name = "img1";
			this.img1.Size = new System.Drawing.Size(150, 100);
			this.img1.TabIndex = 60;
			this.img1.TabStop = false;
			this.img1.DoubleClick += new System.EventHandler(this.img1_DoubleClick);
			this.img1.Click += new System.EventHandler(this.img1_Click);
			// 
			// img7
			// 
			this.img7.BackColor = System.Drawing.Color.Transparent;
			this.img7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img7.Cursor = System.Windows.Forms.Cursors.Default;
			this.img7.Location = new System.Drawing.Point(388, 227);
			this.img7.Name = "img7";
			this.img7.Size = new System.Drawing.Size(150, 100);
			this.img7.TabIndex = 66;
			this.img7.TabStop = false;
			this.img7.DoubleClick += new System.EventHandler(this.img7_DoubleClick);
			this.img7.Click += new System.EventHandler(this.img7_Click);
			// 
			// img3
			// 
			this.img3.BackColor = System.Drawing.Color.Transparent;
			this.img3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img3.Cursor = System.Windows.Forms.Cursors.Default;
			this.img3.Location = new System.Drawing.Point(232, 122);
			this.img3.Name = "img3";
			this.img3.Size = new System.Drawing.Size(150, 100);
			this.img3.TabIndex = 61;
			this.img3.TabStop = false;
			this.img3.DoubleClick += new System.EventHandler(this.img3_DoubleClick);
			this.img3.Click += new System.EventHandler(this.img3_Click);
			// 
			// img6
			// 
			this.img6.BackColor = System.Drawing.Color.Transparent;
			this.img6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img6.Cursor = System.Windows.Forms.Cursors.Default;
			this.img6.Location = new System.Drawing.Point(232, 227);
			this.img6.Name = "img6";
			this.img6.Size = new System.Drawing.Size(150, 100);
			this.img6.TabIndex = 65;
			this.img6.TabStop = false;
			this.img6.DoubleClick += new System.EventHandler(this.img6_DoubleClick);
			this.img6.Click += new System.EventHandler(this.img6_Click);
			// 
			// img2
			// 
			this.img2.BackColor = System.Drawing.Color.Transparent;
			this.img2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img2.Cursor = System.Windows.Forms.Cursors.Default;
			this.img2.Location = new System.Drawing.Point(544, 17);
			this.img2.Name = "img2";
			this.img2.Size = new System.Drawing.Size(150, 100);
			this.img2.TabIndex = 62;
			this.img2.TabStop = false;
			this.img2.DoubleClick += new System.EventHandler(this.img2_DoubleClick);
			this.img2.Click += new System.EventHandler(this.img2_Click);
			// 
			// img5
			// 
			this.img5.BackColor = System.Drawing.Color.Transparent;
			this.img5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img5.Cursor = System.Windows.Forms.Cursors.Default;
			this.img5.Location = new System.Drawing.Point(544, 122);
			this.img5.Name = "img5";
			this.img5.Size = new System.Drawing.Size(150, 100);
			this.img5.TabIndex = 64;
			this.img5.TabStop = false;
			this.img5.DoubleClick += new System.EventHandler(this.img5_DoubleClick);
			this.img5.Click += new System.EventHandler(this.img5_Click);
			// 
			// img4
			// 
			this.img4.BackColor = System.Drawing.Color.Transparent;
			this.img4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.img4.Cursor = System.Windows.Forms.Cursors.Default;
			this.img4.Location = new System.Drawing.Point(388, 122);
			this.img4.Name = "img4";
			this.img4.Size = new System.Drawing.Size(150, 100);
			this.img4.TabIndex = 63;
			this.img4.TabStop = false;
			this.img4.DoubleClick += new System.EventHandler(this.img4_DoubleClick);
			this.img4.Click += new System.EventHandler(this.img4_Click);
			// 
			// CplDlSlide9Dlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(702, 420);
			this.Controls.Add(this.img0);
			this.Controls.Add(this.img8);
			this.Controls.Add(this.img1);
			this.Controls.Add(this.img7);
			this.Controls.Add(this.img3);
			this.Controls.Add(this.img6);
			this.Controls.Add(this.img2);
			this.Controls.Add(this.img5);
			this.Controls.Add(this.img4);
			this.Controls.Add(this.gb1);
			this.Controls.Add(this.btn_next);
			this.Controls.Add(this.lb_txt_lst);
			this.Controls.Add(this.btn_prev);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = false;
			this.MinimumSize = new System.Drawing.Size(708, 446);
			this.Name = "CplDlSlide9Dlg";
			this.Text = "DL_SLIDE9";
			this.Controls.SetChildIndex(this.btn_prev, 0);
			this.Controls.SetChildIndex(this.lb_txt_lst, 0);
			this.Controls.SetChildIndex(this.btn_next, 0);
			this.Controls.SetChildIndex(this.gb1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.img4, 0);
			this.Controls.SetChildIndex(this.img5, 0);
			this.Controls.SetChildIndex(this.img2, 0);
			this.Controls.SetChildIndex(this.img6, 0);
			this.Controls.SetChildIndex(this.img3, 0);
			this.Controls.SetChildIndex(this.img7, 0);
			this.Controls.SetChildIndex(this.img1, 0);
			this.Controls.SetChildIndex(this.img8, 0);
			this.Controls.SetChildIndex(this.img0, 0);
			this.panel4.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.gb1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.img0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.img4)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Disposes the components container when it exists, then lets the base form release the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		
		/// <summary>
		/// Prepares "*DIM_POS*" through cpl_dim_pos_init, then normalizes the "*POS*" numbering
		/// settings. Those are read from config, or from "*ATH_OBJ_PROP*", or created empty. The
		/// chosen symbol's "GEN" overrides are then merged into "*DIM_POS*". Returns the normalized
		/// "*POS*" item.
		/// </summary>
		public static Cpl_Net.DataItem cpl_dim_pos_init0(string _appl)
		{
			cpl_dim_pos_init(_appl);
			
			
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"}, _appl);
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "SOURCE"}, "*DIM_POS*");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"}, "POS");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"}, 0);
			
			DataItem data0 = ath.dim_pos_sym_lst(3, "P");
			
			DataItem data = Cpl_Net.Main.cfgGet("*POS*");
			
			if (data == null)
			{
				data = Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*POS*"});
			}
			
			if (data == null)
			{
				data = new DataItem();
			}
			
			// LAYER is written as null for every call.
			data.set("LAYER", null);
			
			//----------------------------------------------------------
			string sym = "";
			data.get("SYM", ref sym);
			
			object[] keyList = new object[0];
			
			if (data0 != null)
				data0.getKeyList(ref keyList);
			
			if (keyList.Length > 0)
			{
				// A symbol not in the list falls back to the first key. For example, keys
				// {"A","B"} with sym "X" give "A". An empty list leaves sym as read.
				if (System.Array.IndexOf(keyList, sym) == -1)
				sym = (string)keyList[0];
			}
			
			//----------------------------------------------------------
			string bez = "";
			data.get("BEZ", ref bez);
			
			if (bez.Length == 0)
			{
				// A missing prefix comes from the "BGLA41" message, with "POS-" as fallback text.
				bez = Cpl_Net.Main.getMsg("BGLA41", "POS-");
			}
			
			//----------------------------------------------------------
			string start = "";
			data.get("START", ref start);
			
			if (start.Length == 0)
			{
				start = "001";
			}
			
			int incr = 0;
			// INCR defaults to 1 only when absent; a stored 0 is kept. IS_INCR is forced to 1
			// regardless of what was stored.
			if (!data.get("INCR", ref incr))
			{
				incr = 1;
			}
			
			//----------------------------------------------------------
			data.set("SYM", sym);
			data.set("BEZ", bez);
			data.set("START", start);
			data.set("INCR", incr);
			
			data.set("IS_INCR", 1);
			
			//----------------------------------------------------------
			DataKey key = new DataKey();
			key.set(new object[] {sym, "GEN"});
			// When data0 is null, no GEN entry is taken from it.
			DataItem subData = (data0 != null ? data0.get(key) : null);
			
			DataItem gen = Cpl_Net.Main.cfgGet("*DIM_POS*");
			
			// An existing "*DIM_POS*" receives the symbol's GEN values merged in. Otherwise the
			// GEN item itself becomes "*DIM_POS*", which can be null when no symbol list or entry
			// was found.
			if (gen != null)
			{
				gen.mergeFrom(subData, true);
				Cpl_Net.Main.cfgSet("*DIM_POS*", gen);
			}
			else
			{
				Cpl_Net.Main.cfgSet("*DIM_POS*", subData);
			}
			
			Cpl_Net.Main.cfgSet("*POS*", data);
			
			return data;
		}
		
		
		
		/// <summary>
		/// Normalizes the "*DIM_POS*" leader settings. It starts from config, then
		/// "*ATH_OBJ_PROP*", then a new item seeded with ANNOSCALE. Each value is validated or
		/// defaulted, and the result is written back to "*DIM_POS*" and returned.
		/// </summary>
		public static Cpl_Net.DataItem cpl_dim_pos_init(string _appl)
		{
			
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"}, _appl);
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "SOURCE"}, "*DIM_POS*");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"}, "POS");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"}, 0);
			
			bool ldr_hide = false;
			Cpl_Net.Main.cfgGet("LDR_HIDE", ref ldr_hide);
			
			string[] styleList   = Cpl_Net.Main.acad_styles(false);
			string[] dimstyleList = Cpl_Net.Main.acad_dimstyles(false);
			
			
			DataItem data = Cpl_Net.Main.cfgGet("*DIM_POS*");
			
			if (data == null)
			{
				data = Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*DIM_POS*"});
			}
			
			if (data == null)
			{
				data = new DataItem();
				
				int anno = 0;
				if (Cpl_Net.Main.cfgGet("ANNOSCALE", ref anno))
				{
					data.set("ANNOSCALE", anno);
				}
			}
			
			//----------------------------------------------------------
			string dimstyle = "";
			data.get("DIMSTYLE", ref dimstyle);
			
			// A dimension style missing from the drawing's style list is dropped; an empty list
			// skips the check. An empty name then falls back to the current "dimstyle" variable.
			if (dimstyleList != null && dimstyleList.Length > 0)
				if(Array.IndexOf(dimstyleList, dimstyle) == -1)
				dimstyle = "";
			
			if (dimstyle.Length == 0)
				dimstyle = (string)Cpl_Net.Main.acadGetVar("dimstyle");
			
			
			//----------------------------------------------------------
			string dir = "H";
			data.get("DIR", ref dir);
			
			
			
			//----------------------------------------------------------
			int baseline = 0;
			
			// BASELINE defaults to 1 only when absent.
			if (!data.get("BASELINE", ref baseline))
			{
				baseline = 1;
			}
			
			//----------------------------------------------------------
			int frame = 0;
			data.get("FRAME", ref frame);
			
			//----------------------------------------------------------
			int dimclrs = 256;
			data.get("DIMCLRS", ref dimclrs);
			
			//----------------------------------------------------------
			string dimblk = "";
			data.get("DIMBLK", ref dimblk);
			
			//----------------------------------------------------------
			bool anno_scale = false;
			data.get("ANNOSCALE", ref anno_scale);
			
			//----------------------------------------------------------
			string dimtxsty = "";
			data.get("DIMTXSTY", ref dimtxsty);
			
			if (styleList != null && styleList.Length > 0)
				if(Array.IndexOf(styleList, dimtxsty) == -1)
				dimtxsty = "";
			
			//----------------------------------------------------------
			string dimtxsym = "";
			data.get("DIMTXSYM", ref dimtxsym);
			
			if (styleList != null && styleList.Length > 0)
				if(Array.IndexOf(styleList, dimtxsym) == -1)
				dimtxsym = "";
			
			//----------------------------------------------------------
			string layer = "";
			data.get("LAYER", ref layer);
			
			//----------------------------------------------------------
			double[] scales = new double[0];
			// The scale list comes from the item, else from "LDR_SCALES", else as
			// 1/cannoscalevalue. For example, a value of 0.02 gives {50}.
			if (!data.get("SCALES", ref scales))
				if (!Cpl_Net.Main.cfgGet("LDR_SCALES", ref scales))
				{
					scales = new double[1] {1 / System.Convert.ToDouble(Cpl_Net.Main.acadGetVar("cannoscalevalue"))};
				}
			
			//----------------------------------------------------------
			int dimtfill = 1;
			// A missing DIMTFILL takes max("dimtfill" variable, 1). Unless LDR_HIDE is set, the
			// block at the end then turns 1 into 0. For example, a missing value with variable 0
			// becomes 1 and then 0, while with LDR_HIDE set it stays 1.
			bool full_hull = data.get("DIMTFILL", ref dimtfill);
			
			if (!full_hull)
			{
				full_hull = true;
				dimtfill = System.Math.Max(Convert.ToInt32(Cpl_Net.Main.acadGetVar("dimtfill")), 1);
			}
			
			//----------------------------------------------------------
			int frame0 = 0;
			bool full_frame = data.get("SFILL", ref frame0);
			
			//----------------------------------------------------------
			double dimscale = 1.0;
			if (!data.get("DIMSCALE", ref dimscale))
			{
				dimscale = System.Convert.ToDouble(Cpl_Net.Main.acadGetVar("dimscale"));
			}
			
			//----------------------------------------------------------
			if (layer.Length > 0)
			{
				Cpl_Net.Main.matLayerMake(layer);
			}
			
			// When acad_dimblk returns an item, its element 2 replaces the block name.
			DataItem arg = Cpl_Net.Main.acad_dimblk(dimblk);
			
			if (arg != null)
			{
				arg.get(2, ref dimblk);
			}
			
			//----------------------------------------------------------
			if (!ldr_hide)
			{
				if (!full_hull || dimtfill == 1)
				{
					full_hull = true;
					dimtfill = 0;
				}
			}
			
			if (!ldr_hide)
			{
				// Unless LDR_HIDE is set, a missing SFILL or a value of 1 becomes 0. When it is
				// hidden and SFILL was missing, null is written.
				if (!full_frame || frame0 == 1)
				{
					full_frame = true;
					frame0 = 0;
				}
			}
			
			
			//----------------------------------------------------------
			data.set("TYPE", "LDR");
			data.set("SUBTYPE", "POS");
			// Empty strings are written as null. Annotative scaling writes SCALES and nulls
			// DIMSCALE; otherwise DIMSCALE keeps its numeric value.
			data.set("DIMSTYLE", (dimstyle.Length > 0 ? dimstyle : null));
			data.set("DIR", dir);
			data.set("BASELINE", baseline);
			data.set("DIMCLRS", dimclrs);
			data.set("FRAME", frame);
			data.set("DIMBLK", (dimblk.Length > 0 ? dimblk : null));
			data.set("DIMTXSTY", (dimtxsty.Length > 0 ? dimtxsty : null));
			data.set("DIMTXSYM", (dimtxsym.Length > 0 ? dimtxsym : null));
			if (anno_scale)
			{
				data.set("SCALES", scales);
			}
			data.set("ANNOSCALE", (anno_scale ? 1 : 0));
			data.set("DIMSCALE", (anno_scale ? null : (object)dimscale));
			
			data.set("DIMTFILL", (full_hull ? (object)dimtfill : null));
			data.set("SFILL", (full_frame ? (object)frame0 : null));
			
			Cpl_Net.Main.cfgSet("*DIM_POS*", data);
			
			return data;
		}
		
		
		/// <summary>
		/// Like cpl_dim_pos_init0, but for "*BGLA*". It runs cpl_dim_bgla_init first and validates
		/// type, layer, prefix, numbering and flags. It then picks a symbol from a list chosen by
		/// the flags, merges that symbol's GEN into "*DIM_BGLA*", creates the layer and stores
		/// "*BGLA*".
		/// </summary>
		public static Cpl_Net.DataItem cpl_dim_bgla_init0(string _appl)
		{
			cpl_dim_bgla_init(_appl);
			
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"}, _appl);
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "SOURCE"}, "*DIM_BGLA*");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"}, "PANEL");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"}, 0);
			
			
			DataItem data = Cpl_Net.Main.cfgGet("*BGLA*");
			
			if (data == null)
			{
				data = Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*BGLA*"});
			}
			
			if (data == null)
			{
				data = new DataItem();
			}
			
			string[] layer_all   = ath.dim_pos_layer();
			
			string type = "";
			data.get("TYPE", ref type);
			
			// TYPE must be "G" or "P"; anything else, including a missing value, becomes "G".
			if (type != "G" && type != "P")
			{
				type = "G";
			}
			//-----------------------------------------------------------------------
			string vl_lay = "";
			data.get("VL_LAY", ref vl_lay);
			
			// An unknown VL_LAY becomes "1-0", and if that is not a known layer either, the first
			// known layer. For example, layers {"A","B"} with "X" give "A". An empty layer list
			// keeps the stored value.
			if (layer_all.Length > 0)
				if(Array.IndexOf(layer_all, vl_lay) == -1)
				vl_lay = "1-0";
			
			if (layer_all.Length > 0)
				if(Array.IndexOf(layer_all, vl_lay) == -1)
				vl_lay = layer_all[0];
			
			//-----------------------------------------------------------------------
			string bez = "";
			data.get("BEZ", ref bez);
			
			if (bez.Length == 0)
			{
				bez = Cpl_Net.Main.getMsg("BGLA21", "IG-");
			}
			
			//-----------------------------------------------------------------------
			string start = "";
			data.get("START", ref start);
			
			if (start.Length == 0)
			{
				start = "001";
			}
			
			int incr = -1;
			if (!data.get("INCR", ref incr))
			{
				incr = 1;
			}
			
			int is_incr = -1;
			data.get("IS_INCR", ref is_incr);
			
			// Each of IS_INCR, IS_VAR, IS_DIM, DIM and TXT accepts only 0 or 1. Missing or other
			// values (the -1 starting value included) take the default shown in each block.
			if (is_incr != 0 && is_incr != 1)
			{
				is_incr = 1;
			}
			//-----------------------------------------------------------------------
			double de = 0.0;
			// A missing DE is computed by acad_unit4_scale from 15 and 0.25.
			if (!data.get("DE", ref de))
			{
				Cpl_Net.Main.acad_unit4_scale(15, 0.25, ref de);
			}
			
			//-----------------------------------------------------------------------
			int is_var = -1;
			data.get("IS_VAR", ref is_var);
			
			if (is_var != 0 && is_var != 1)
			{
				is_var = 0;
			}
			//-----------------------------------------------------------------------
			int is_dim = -1;
			data.get("IS_DIM", ref is_dim);
			
			if (is_dim != 0 && is_dim != 1)
			{
				is_dim = 1;
			}
			//-----------------------------------------------------------------------
			int dim = -1;
			data.get("DIM", ref dim);
			
			if (dim != 0 && dim != 1)
			{
				dim = 1;
			}
			
			//-----------------------------------------------------------------------
			int txt = -1;
			data.get("TXT", ref txt);
			
			if (txt != 0 && txt != 1)
			{
				txt = 1;
			}
			//-----------------------------------------------------------------------
			DataItem data0 = ath.dim_pos_sym_lst(1 + 2*is_incr + 4*is_dim, "G");
			
			//-----------------------------------------------------------------------
			string sym = "";
			data.get("SYM", ref sym);
			
			object[] keyList = new object[0];
			
			if (data0 != null)
				data0.getKeyList(ref keyList);
			
			if (keyList.Length > 0)
			{
				if (Array.IndexOf(keyList, sym) == -1)
					sym = (string)keyList[0];
			}
			
			//-----------------------------------------------------------------------
			
			data.set("TYPE", type);
			data.set("DE", de);
			data.set("IS_VAR", is_var);
			data.set("VL_LAY", vl_lay);
			data.set("SYM", sym);
			data.set("LAYER", null);
			data.set("TXT", txt);
			data.set("BEZ", bez);
			data.set("START", start);
			data.set("INCR", incr);
			data.set("IS_INCR", is_incr);
			data.set("IS_DIM", is_dim);
			data.set("DIM", dim);
			
			//-----------------------------------------------------------------------
			
			DataKey key = new DataKey();
			key.set(new object[] {sym, "GEN"});
			DataItem subData = (data0 != null ? data0.get(key) : null);
			
			DataItem gen = Cpl_Net.Main.cfgGet("*DIM_BGLA*");
			
			if (gen != null)
			{
				gen.mergeFrom(subData, true);
				
				Cpl_Net.Main.cfgSet("*DIM_BGLA*", gen);
			}
			else
			{
				Cpl_Net.Main.cfgSet("*DIM_BGLA*", subData);
			}
			
			int frame = 0;
			// The FRAME from "*DIM_BGLA*", with the 128 bit added, is written under "*BDIM_BGLA*"
			// only when FRAME exists.
			if (Cpl_Net.Main.cfgGet(new object[] {"*DIM_BGLA*", "FRAME"}, ref frame))
			{
				Cpl_Net.Main.cfgSet(new object[] {"*BDIM_BGLA*", "FRAME"}, 128 | frame);
			}
			
			if (vl_lay.Length > 0)
			{
				Cpl_Net.Main.matLayerMake(vl_lay);
			}
			//-----------------------------------------------------------------------
			Cpl_Net.Main.cfgSet("*BGLA*", data);
			
			return data;
		}
		
		/// <summary>
		/// Normalizes the "*DIM_BGLA*" leader settings the same way cpl_dim_pos_init does. Here
		/// BASELINE has no absent-value default (it stays 0), FRAME starts at 128, the dimension
		/// style is checked with CplArray.Contains, SUBTYPE is "PANEL", and COUNTRY is filled from
		/// "_COUNTRY1" when missing.
		/// </summary>
		public static Cpl_Net.DataItem cpl_dim_bgla_init(string _appl)
		{
			
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "APPL"}, _appl);
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "SOURCE"}, "*DIM_BGLA*");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TYPE"}, "PANEL");
			Cpl_Net.Main.cfgSet(new object[] {"*LDR*", "TXTGEN"}, 0);
			
			bool ldr_hide = false;
			Cpl_Net.Main.cfgGet("LDR_HIDE", ref ldr_hide);
			
			DataItem data = Cpl_Net.Main.cfgGet("*DIM_BGLA*");
			
			if (data == null)
			{
				data = Cpl_Net.Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*DIM_BGLA*"});
			}
			
			if (data == null)
			{
				data = new DataItem();
				
				int anno = 0;
				if (Cpl_Net.Main.cfgGet("ANNOSCALE", ref anno))
				{
					data.set("ANNOSCALE", anno);
				}
			}
			
			//----------------------------------------------------------
			string dir = "H";
			data.get("DIR", ref dir);
			
			//----------------------------------------------------------
			int baseline = 0;
			data.get("BASELINE", ref baseline);
			
			//----------------------------------------------------------
			int frame = 128;
			data.get("FRAME", ref frame);
			
			//----------------------------------------------------------
			int dimclrs = 256;
			data.get("DIMCLRS", ref dimclrs);
			
			//----------------------------------------------------------
			string dimblk = "";
			data.get("DIMBLK", ref dimblk);
			
			//----------------------------------------------------------
			string dimstyle = "";
			data.get("DIMSTYLE", ref dimstyle);
			
			if(!SolriNia.Basics.CplArray.Contains(Cpl_Net.Main.acad_dimstyles(false), dimstyle))
				dimstyle = "";
			
			if (dimstyle.Length == 0)
				dimstyle = (string)Cpl_Net.Main.acadGetVar("dimstyle");
			
			//----------------------------------------------------------
			bool anno_scale = false;
			data.get("ANNOSCALE", ref anno_scale);
			
			string[] styleList = Cpl_Net.Main.acad_styles(false);
			
			string dimtxsty = "";
			data.get("DIMTXSTY", ref dimtxsty);
			
			if (styleList != null && styleList.Length > 0)
				if(Array.IndexOf(styleList, dimtxsty) == -1)
				dimtxsty = "";
			
			string dimtxsym = "";
			data.get("DIMTXSYM", ref dimtxsym);
			
			if (styleList != null && styleList.Length > 0)
				if(Array.IndexOf(styleList, dimtxsym) == -1)
				dimtxsym = "";
			
			//----------------------------------------------------------
			string layer = "";
			data.get("LAYER", ref layer);
			
			//----------------------------------------------------------
			double[] scales = new double[0];
			if (!data.get("SCALES", ref scales))
				if (!Cpl_Net.Main.cfgGet("LDR_SCALES", ref scales))
				{
					scales = new double[1] {1 / System.Convert.ToDouble(Cpl_Net.Main.acadGetVar("cannoscalevalue"))};
				}
			
			//----------------------------------------------------------
			int dimtfill = 1;
			bool full_hull = data.get("DIMTFILL", ref dimtfill);
			
			if (!full_hull)
			{
				full_hull = true;
				dimtfill = System.Math.Max(Convert.ToInt32(Cpl_Net.Main.acadGetVar("dimtfill")), 1);
			}
			
			//----------------------------------------------------------
			int frame0 = 0;
			bool full_frame = data.get("SFILL", ref frame0);
			
			//----------------------------------------------------------
			double dimscale = 1.0;
			if (!data.get("DIMSCALE", ref dimscale))
			{
				dimscale = System.Convert.ToDouble(Cpl_Net.Main.acadGetVar("dimscale"));
			}
			
			//----------------------------------------------------------
			if (layer.Length > 0)
				Cpl_Net.Main.matLayerMake(layer);
			
			DataItem arg = Cpl_Net.Main.acad_dimblk(dimblk);
			
			
			if (arg != null)
			{
				arg.get(2, ref dimblk);
			}
			
			//----------------------------------------------------------
			if (!ldr_hide)
			{
				if (!full_hull || dimtfill == 1)
				{
					full_hull = true;
					dimtfill = 0;
				}
			}
			
			if (!ldr_hide)
			{
				if (!full_frame || frame0 == 1)
				{
					full_frame = true;
					frame0    = 0;
				}
			}
			
			
			//----------------------------------------------------------
			data.set("TYPE", "LDR");
			data.set("SUBTYPE", "PANEL");
			data.set("DIR", dir);
			data.set("BASELINE", baseline);
			data.set("DIMCLRS", dimclrs);
			data.set("FRAME", frame);
			data.set("DIMBLK", (dimblk.Length > 0 ? dimblk : null));
			data.set("DIMSTYLE", (dimstyle.Length > 0 ? dimstyle : null));
			data.set("DIMTXSTY", (dimtxsty.Length > 0 ? dimtxsty : null));
			data.set("DIMTXSYM", (dimtxsym.Length > 0 ? dimtxsym : null));
			data.set("ANNOSCALE", (anno_scale ? 1 : 0));
			if (anno_scale)
			{
				data.set("SCALES", scales);
			}
			data.set("DIMSCALE", (anno_scale ? null : (object)dimscale));
			data.set("DIMTFILL", (full_hull ? (object)dimtfill : null));
			data.set("SFILL", (full_frame ? (object)frame0 : null));
			
			string country = "";
			// A stored COUNTRY is kept; otherwise it is copied from "_COUNTRY1" only when that
			// value exists.
			if (!data.get("COUNTRY", ref country))
			{
				if (Cpl_Net.Main.cfgGet("_COUNTRY1", ref country))
				{
					data.set("COUNTRY", country);
				}
			}
			
			Cpl_Net.Main.cfgSet("*DIM_BGLA*", data);
			return data;
		}
		
	}
}
