/*
 * Drives an export dialog whose settings all live in the "*SAT_EXPORT*" configuration branch, read
 * and written through Main.cfgGet and Main.cfgSet. Each control handler writes its one setting and
 * then calls a refresh routine that rebuilds the controls from configuration. defaults0 handles
 * the order grid, tag filter and part count, mainDefaults the output tab, and optionDefaults the
 * options tab. The refresh routines set m_defaults_is_running while they run, and the handlers
 * return at once when it is set, so control changes made during a refresh are not written back as
 * user edits. DlgInit builds the grid columns and edit flags, then opens the tab stored under MODE
 * and runs the matching refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
	public partial class BarSatExportDlg : CplForm
	{
		//--------------------------------------------------------------------------------------------------
		public BarSatExportDlg()
		{
			InitializeComponent();
			//	Ende ...
			m_isInitialized = true;
		}
		//--------------------------------------------------------------------------------------------------
		public override void DlgInit()
		{
			this.setFormText("ATH_C3D_191", "Export NC-X");
			//	::
			m_helpTopic = "ATH_SAT_EXPORT";
			//	::
			m_bez = "BAR_SAT_EXPORT";
			//	::
			this.setRscMAP();
			this.setHelpMAP();

			//	::
			//*SAT_EXPORT* / ORDER[@ref“]
			//*SAT_EXPORT* / ORDER[@ref“]  / LABEL
			//*SAT_EXPORT* / ORDER[@ref“]  / TAG[@ref“]
			//*SAT_EXPORT* / ORDER[@ref“]  / TAG[@ref“]  / REF
			//*SAT_EXPORT* / ORDER_ACT

			//*SAT_EXPORT* / BARLENGTH
			//*SAT_EXPORT* / INI
			//*SAT_EXPORT* / TOOLDEF

			//	orderDgv OrderList

			//	::

			CplColumnProp columnProp = new CplColumnProp() 
			{ 
					type		= CplDataGridView.DataType.kString, 
					format	= (lFormat) this.getFormat(), 
					flag		= 0 
			};
			//	::
			orderDgv.Clear();
			// Two text columns sharing one column property: defaults0 fills each row with the
			// order name in the first and that order's LABEL in the second.
			orderDgv.InsertColumn(Main.getMsg("ATH_", ""), new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 }, CplDataGridView.ColumnType.kTextbox, null, columnProp);
			orderDgv.InsertColumn(Main.getMsg("ATH_", ""), new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 }, CplDataGridView.ColumnType.kTextbox, null, columnProp);
			//	::
			cplEditProp editFlags = new cplEditProp() { type = cplTextBox.type.kString };
			// The same string edit flags go to all four free-text fields; barlengthTb gets its
			// float and unit flags separately in optionDefaults and barlengthTb_Validating.
			jobTb.setEditFlags(editFlags);
			//***
			labelTb.setEditFlags(editFlags);
			//***
			iniTb.setEditFlags(editFlags);
			//***
			tooldefTb.setEditFlags(editFlags);

			
			//	::
			string modString = "";
			// MODE is written by tabControl1_SelectedIndexChanged, so the dialog reopens on the
			// tab last shown. An empty value counts as MAIN. A value other than MAIN or OPTION
			// selects no tab and runs no refresh, so the designer placeholder texts stay.
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "MODE" }, ref modString);
			//	::

			if ((modString.CompareTo ("MAIN") == 0) || (modString == "")) { tabControl1.SelectedTab = mainTab; this.defaults0(); this.mainDefaults(); }
			else if (modString.CompareTo ("OPTION") == 0) { tabControl1.SelectedTab = optionsTab; this.defaults0(); this.optionDefaults(); }
			
		}

		/// <summary>
		/// Each entry ties a control name to a resource key and its German fallback text; btn_OK
		/// and btn_Cancel come from CplForm, not from the designer layout. After the list is
		/// filled, upd is called with the "RSC" selector over the form's controls.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_213", "Auswerten"));
			RSC_MAP.Add(new CtrlResourceItem(positionRadio.Name, "ATH_DCL_ST3D_207", "Position"));
			RSC_MAP.Add(new CtrlResourceItem(tagRadio.Name, "ATH_BUILD_040", "Kennung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_ST3D_214", "Bauteil"));
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			RSC_MAP.Add(new CtrlResourceItem(mainTab.Name, "ATH_JOB_002", "Ausgabe"));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_C3D_101", "Auswerten"));
			RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_ST3D_181", "Auftrag"));
			RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_C3D_082", "Angebot"));
			RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_C3D_083", "Teilauftrag/Los"));
			RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_JOB_014", "Auflage"));
			RSC_MAP.Add(new CtrlResourceItem(bazRadio.Name, "ATH_JOB_015", "BAZ"));
			RSC_MAP.Add(new CtrlResourceItem(sawRadio.Name, "ATH_JOB_016", "Säge"));
			RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_JOB_017", "Job"));
			RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_JOB_018", "Name"));
			RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_JOB_019", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_C3D_181", "Zielordner"));
			RSC_MAP.Add(new CtrlResourceItem(optionsTab.Name, "ATH_JOB_003", "Optionen"));
			RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_C3D_177", "Vorgabe"));
			RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_FRONT_037", "Lieferlänge"));
			RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_C3D_178", "Anwenden"));
			RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_C3D_179", "Ini-Datei"));
			RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_C3D_180", "Tooldef-Datei"));

			//	up
			this.upd("RSC", this.Controls);
		}
		/// <summary>
		/// Help texts are registered only for the three base-form buttons, each with a key and a
		/// fallback text.
		/// </summary>
		private void setHelpMAP()
		{
			HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}

		/// <summary>
		/// Clearing TAG_ONLY with null makes defaults0 read it as false and list every order; the
		/// refresh then re-prunes ORDER_ACT against that list.
		/// </summary>
		private void positionRadio_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "TAG_ONLY" }, null);
			this.defaults0();
		}
		/// <summary>
		/// Storing 1 switches defaults0 to tag-only mode, where an order whose TAG list holds a
		/// single empty name is dropped from the grid and from ORDER_ACT.
		/// </summary>
		private void tagRadio_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "TAG_ONLY" }, 1);
			this.defaults0();
		}

		/// <summary>
		/// Turns the grid selection into ORDER_ACT. The order list is rebuilt with exactly the same
		/// sort and tag-only filter as defaults0, because row i of the grid was filled from
		/// orderDir[i] there. If only one side changed, a selected row would map to the wrong order
		/// or past the end of the array.
		/// </summary>
		private void orderDgv_SelectionChanged(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			object[] cfg = new object[0];
			Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER" }, ref cfg);
			string[] orderDir = new string[cfg.Length];
			for (int i = 0; i < cfg.Length; i++) { orderDir[i] = (string)cfg[i]; }
			//	array sort
			Array.Sort(orderDir);
			//	::
			bool tagOnly = false;
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TAG_ONLY" }, ref tagOnly);
			if (tagOnly == true)
			{
				// Reassigning orderDir inside the loop does not disturb it, since foreach took the
				// array once at the start; only the list handed to the later steps shrinks.
				foreach (string order in orderDir)
				{
					object[] tag = new object[0];
					Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER", order, "TAG" }, ref tag);
					//	::
					if (tag.Length == 1 && (string) tag[0] == "")
					{
						orderDir = CplArray.Remove(orderDir, order);
					}
				}
			}
			//	::
			string[] orderAct = new string[0];
			int[] selectedIndex = new int[orderDgv.SelectedRows.Count];
			for (int i = 0; i < orderDgv.SelectedRows.Count; i++) selectedIndex[i] = orderDgv.SelectedRows[i].Index;
			for (int i = 0; i < selectedIndex.Length; i++)
			{
				orderAct = CplArray.Append(orderAct, orderDir[selectedIndex[i]]);
			}
			// With nothing selected, ORDER_ACT is cleared, and defaults0 then treats an empty
			// active list as all orders, so deselecting every row reselects them all. Example:
			// orders A, B, C with rows 0 and 2 selected store {A, C}.
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "ORDER_ACT" }, (orderAct.Length > 0 ? orderAct : null));
			//	::
			defaults0();
		}

		/// <summary>
		/// MODE is stored so that DlgInit reopens this tab; only the refresh for the shown tab runs
		/// here, and defaults0 is not repeated.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == mainTab) { Main.cfgSet(new object[] { "*SAT_EXPORT*", "MODE" }, "MAIN"); this.mainDefaults(); }
			else if (tabControl1.SelectedTab == optionsTab) { Main.cfgSet(new object[] { "*SAT_EXPORT*", "MODE" }, "OPTION"); this.optionDefaults(); }
		}

		/// <summary>
		/// Rebuilds the order side of the dialog: the sorted and optionally filtered order list,
		/// pruned ORDER_ACT, part count, grid rows and selection, radio state and OK button.
		/// Setting Rows[i].Selected raises SelectionChanged, and the m_defaults_is_running flag
		/// keeps that handler from writing ORDER_ACT back mid-refresh.
		/// </summary>
		private void defaults0()
		{
			m_defaults_is_running = true;

			//	Reconstruct Cfg

			//	::
			object[] cfg = new object[0];
			Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER" }, ref cfg);
			string[] orderDir = new string[cfg.Length];
			for (int i = 0; i < cfg.Length; i++) { orderDir[i] = (string)cfg[i]; }
			//	array sort
			Array.Sort(orderDir);
			bool tagOnly = false;
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TAG_ONLY" }, ref tagOnly);
			if (tagOnly == true)
			{
				foreach (string order in orderDir)
				{
					object[] tag = new object[0];
					Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER", order, "TAG" }, ref tag);
					//	::
					if (tag.Length == 1 && (string) tag[0] == "")
					{
						orderDir = CplArray.Remove(orderDir, order);
					}
				}
			}
			string[] orderAct = new string[0];
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "ORDER_ACT" }, ref orderAct);
			//	remove not available orders
			foreach (string order in orderAct)
			{
				// Active entries that no longer exist, or that tag-only mode filtered out, are
				// dropped. If none remain, every listed order becomes active, and that choice is
				// stored back.
				if (CplArray.Contains(orderDir, order) == false) { orderAct = CplArray.Remove(orderAct, order); }
			}
			//	default handling
			if (orderAct.Length == 0) orderAct = orderDir;
			//	::
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "ORDER_ACT" }, orderAct);
			
			//	::
			int barCountAll = 0;
			int[] targetIndex = new int[0];
			// barCountAll adds, for each active order, each of its TAG entries and each REF below
			// that tag, the number of entries listed under that REF. Example: one order with a tag
			// holding two REFs whose lists have 3 and 1 entries gives 4.
			for (int i = 0; i < orderAct.Length; i++)
			{
				//	target index
				if (CplArray.Contains(orderDir, orderAct[i]) == true)
				{
					targetIndex = CplArray.Append(targetIndex, CplArray.IndexOf(orderDir, orderAct[i]));
				}
				//	::
				cfg = new object[0];
				Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER", orderAct[i], "TAG" }, ref cfg);
				foreach (string tag in cfg)
				{
					//	::
					object[] cfgRef = new object[0];
					Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER", orderAct[i], "TAG", tag, "REF" }, ref cfgRef);
					foreach (Ename e in cfgRef)
					{
						object[] cfgTime = new object[0];
						Main.cfgDir(new object[] { "*SAT_EXPORT*", "ORDER", orderAct[i], "TAG", tag, "REF", e }, ref cfgTime);
						barCountAll += cfgTime.Length;
					}
				}
			}
			//	::
			for (int i = 0; i < orderDir.Length; i++)
			{
				string label = "";
				Main.cfgGet(new object[] { "*SAT_EXPORT*", "ORDER", orderDir[i], "LABEL" }, ref label);
				// Rows are overwritten in place by index, and rows beyond the order count are cut
				// afterwards, so the grid keeps the order of orderDir that
				// orderDgv_SelectionChanged relies on.
				orderDgv.UpdateLine(i, new string[] { orderDir[i], label });
				orderDgv.Rows[i].Selected = CplArray.Contains(orderAct, orderDir[i]);
			}
			orderDgv.RemoveLinesFrom(orderDir.Length);

			//	::
			tagRadio.Checked		= (tagOnly == true);
			positionRadio.Checked	= (tagOnly == false);

			//	::
			if (orderAct.Length > 0)
			{
				orderDgv.Enabled		= true;
				btn_OK.Enabled			= true;
				axisLbl.Text			= barCountAll.ToString() + " " + Main.getMsg("", "Teil(e)");
				errorMsg.Visible		= false;
				errorMsg.Text			= "";
			}
			else
			{
				// Reaching this branch means orderDir is empty too, since an empty ORDER_ACT was
				// replaced by the whole list; OK is disabled so no export starts without parts.
				orderDgv.Enabled		= false;
				btn_OK.Enabled			= false;
				errorMsg.Visible		= true;
				errorMsg.Text			= Main.getMsg("", "Keine Teil(e)");
			}
			
			m_defaults_is_running = false;
		}
		/// <summary>
		/// Stores MACHINE as BAZ or SAW with no refresh, since the clicked radio already shows the
		/// choice and mainDefaults later checks whichever radio matches the stored value.
		/// </summary>
		private void bazRadio_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "MACHINE" }, "BAZ");
		}
		private void sawRadio_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "MACHINE" }, "SAW");
		}
		/// <summary>
		/// Stores the job name after Main.strName and refreshes the main tab, which writes the
		/// stored value back into jobTb and rebuilds fullLbl from TARGET and JOB.
		/// </summary>
		private void jobTb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			string act = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "JOB" }, ref act);

			if (m_defaults_is_running == true) { return; }
			string nam = jobTb.Text;
			nam = Main.strName(nam);
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "JOB" }, nam);
			//	::
			this.mainDefaults();
		}

		/// <summary>
		/// The trimmed text is written back to the box so it matches what is stored under LABEL.
		/// </summary>
		private void labelTb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			string label = labelTb.Text.Trim();
			labelTb.Text = label;
			//	::
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "LABEL" }, label);
		}

		/// <summary>
		/// path starts as the current TARGET and is handed to Main.dlFolder by reference; the
		/// chosen folder is stored and the main tab refreshed only when that call returns true.
		/// </summary>
		private void openBtn_Click(Object sender, EventArgs e)
		{
			string path = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref path);

			if (m_defaults_is_running == true) { return; }
			//	::
			if (Main.dlFolder(ref path, Main.getMsg("", "Zielordner")) == true)
			{
				Main.cfgSet(new object[] { "*SAT_EXPORT*", "TARGET" }, path);
				//	::
				this.mainDefaults();
			}
		}

		/// <summary>
		/// Fills the output tab from the build object stored under BUILD and its project, plus the
		/// MACHINE, JOB, LABEL and TARGET settings. A file pointer is opened only for a non-empty
		/// object, and both pointers are closed at the end.
		/// </summary>
		private void mainDefaults()
		{
			m_defaults_is_running = true;
	
			//	Reconstruct Cfg
			Ename buildObj = new Ename(); Main.cfgGet(new object[] { "*SAT_EXPORT*", "BUILD" }, ref buildObj);
			DtaFilePointer buildFp = new DtaFilePointer(); if (Ename.isNullOrEmpty(buildObj) == false) buildFp = DtaFilePointer.open(DtaType.kBuild, DtaFilePointer.kReadWrite, buildObj);
								
			Ename projectObj = Main.buildObjProject(buildObj);
			DtaFilePointer projectFp = new DtaFilePointer(); if (Ename.isNullOrEmpty(projectObj) == false) projectFp = DtaFilePointer.open(DtaType.kBuild, DtaFilePointer.kReadWrite, projectObj);

			string projectNam = ""; projectFp.lobjGet("NAME", ref projectNam);
			string projectBez = ""; projectFp.lobjGet("LABEL", ref projectBez);
			projectBez = Main.bezGet(projectBez);
			string projectOffer = ""; projectFp.lobjGet("OFFER", ref projectOffer);
			string buildNam = ""; string buildBez = "";
			// When the build is the project itself, the lot fields stay blank so the project's
			// name and label are not shown a second time.
			if (buildObj.Equals(projectObj) == true)
			{
				buildNam = "";
				buildBez = "";
			}
			else
			{
				buildFp.lobjGet("NAME", ref buildNam);
				buildFp.lobjGet("LABEL", ref buildBez);
				buildBez = Main.bezGet(buildBez);
			}

			//	::
			projectLbl.Text			= projectNam;
			projectLabelLbl.Text	= projectBez;
			//***
			offerLbl.Text			= projectOffer;
			//***
			lotLbl.Text				= buildNam;
			lotLabelLbl.Text		= buildBez;

			//	cfg

			//*SAT_EXPORT* / MACHINE
			//*SAT_EXPORT* / JOB
			//*SAT_EXPORT* / LABEL
			//*SAT_EXPORT* / TARGET
			string machineVal = ""; Main.cfgGet(new object[] { "*SAT_EXPORT*", "MACHINE" }, ref machineVal);
			string jobVal = ""; Main.cfgGet(new object[] { "*SAT_EXPORT*", "JOB" }, ref jobVal);
			string labelVal = ""; Main.cfgGet(new object[] { "*SAT_EXPORT*", "LABEL" }, ref labelVal);
			string pathVal = ""; Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref pathVal);
			// The parts are joined with no separator added, so TARGET must end in one: TARGET
			// "D:\nc\" and JOB "J1" give "D:\nc\J1.ncw".
			string fullVal = pathVal + jobVal + ".ncw";

			//	::
			sawRadio.Checked		= (machineVal == "SAW");
			// A MACHINE value other than SAW or BAZ, including an empty one, leaves both radios
			// unchecked.
			bazRadio.Checked		= (machineVal == "BAZ");
			//***
			jobTb.Text				= jobVal;
			labelTb.Text			= labelVal;
			//***
			targetLbl.Text			= pathVal;
			fullLbl.Text			= fullVal;

			//	::
			DtaFilePointer.close(ref projectFp);
			DtaFilePointer.close(ref buildFp);

			m_defaults_is_running = false;
		}
		/// <summary>
		/// Rebuilds the edit flags for the current drawing unit before reading, with mm as base
		/// unit and inch or metre as display unit, matching what optionDefaults sets. The value is
		/// stored only when getVal succeeds and differs from BARLENGTH, so leaving an unchanged
		/// field writes nothing.
		/// </summary>
		private void barlengthTb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			lUnit unit = lUnit.MM; unit = Main.acadUnitGet();
			//	::
			double act = 0;
			double val = 0;
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "BARLENGTH" }, ref act);
			if (unit == lUnit.INCH)
			{
				//	edit properties
				cplEditProp ep		= new cplEditProp();
				ep.type				= cplTextBox.type.kFloat;
				ep.prec				= 2;
				ep.dispUnits		= lUnit.INCH;
				ep.baseUnits		= lUnit.MM;
				barlengthTb.setEditFlags(ep);
				barlengthTb.setFormat(lFormat.DECIMAL);
				if (barlengthTb.getVal(ref val) == true)
				{
					if (val != act)
					{
						Main.cfgSet(new object[] { "*SAT_EXPORT*", "BARLENGTH" }, val);
					}
				}
			}
			else
			{
				//	edit properties
				cplEditProp ep		= new cplEditProp();
				ep.type				= cplTextBox.type.kFloat;
				ep.prec				= 2;
				ep.dispUnits		= lUnit.METER;
				ep.baseUnits		= lUnit.MM;
				barlengthTb.setEditFlags(ep);
				barlengthTb.setFormat(lFormat.DECIMAL);
				if (barlengthTb.getVal(ref val) == true)
				{
					if (val != act)
					{
						Main.cfgSet(new object[] { "*SAT_EXPORT*", "BARLENGTH" }, val);
					}
				}
			}
			//	::
		}

		/// <summary>
		/// The folder for the new file comes from the stored INI path with its file name removed,
		/// or from TARGET when no INI is set. Example: INI "D:\nc\a.ini" and typed "b" store
		/// "D:\nc\b.ini". An empty name clears INI.
		/// </summary>
		private void iniTb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			string path = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "INI" }, ref path);
			//	::
			string defTarget = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref defTarget);
			string refTarget = defTarget;
			//	::
			if (path.Length > 0)
			{
				string fileNam = System.IO.Path.GetFileName(path);
				refTarget = path.Replace(fileNam, "");
			}
			//	::
			string name = iniTb.Text;
			name = Main.strName(name);
			name = (name == "" ? name : refTarget + name + ".ini");
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "INI" }, name);
			//	::
			this.optionDefaults();
		}
		/// <summary>
		/// The file dialog starts in the same folder that iniTb_Validating would use. Only the
		/// first returned path is stored, and an empty result changes nothing.
		/// </summary>
		private void iniGetBtn_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			string path = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "INI" }, ref path);
			//	::
			string defTarget = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref defTarget);
			string refTarget = defTarget;
			//	::
			if (path.Length > 0)
			{
				string fileNam	= System.IO.Path.GetFileName(path);
				refTarget		= path.Replace(fileNam, "");
			}
			//	::
			string[] val	= Main.dlFileSelect(Main.getMsg("ATH_OBJ027", "Öffnen"), "ini", refTarget, 1984);
			if (val.Length > 0)
			{
				Main.cfgSet(new object[] { "*SAT_EXPORT*", "INI" }, val[0]);
				this.optionDefaults();
			}
		}
		/// <summary>
		/// Same folder and name scheme as iniTb_Validating, applied to TOOLDEF with the .nct
		/// extension.
		/// </summary>
		private void tooldefTb_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			string path = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, ref path);
			//	::
			string defTarget = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref defTarget);
			string refTarget = defTarget;
			//	::
			if (path.Length > 0)
			{
				string fileNam = System.IO.Path.GetFileName(path);
				refTarget = path.Replace(fileNam, "");
			}
			//	::
			string name = tooldefTb.Text;
			name = Main.strName(name);
			name = (name == "" ? name : refTarget + name + ".nct");
			Main.cfgSet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, name);
			//	::
			this.optionDefaults();
		}
		/// <summary>
		/// Same flow as iniGetBtn_Click, applied to TOOLDEF and filtered to nct files.
		/// </summary>
		private void tooldefGetBtn_Click(Object sender, EventArgs e)
		{
			if (m_defaults_is_running == true) { return; }
			//	::
			string path = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, ref path);
			//	::
			string defTarget = "";
			Main.cfgGet(new object[] { "*SAT_EXPORT*", "TARGET" }, ref defTarget);
			string refTarget = defTarget;
			//	::
			if (path.Length > 0)
			{
				string fileNam	= System.IO.Path.GetFileName(path);
				refTarget		= path.Replace(fileNam, "");
			}
			//	::
			string[] val = Main.dlFileSelect(Main.getMsg("ATH_OBJ027", "Öffnen"), "nct", refTarget, 1984);
			//	::
			if (val.Length > 0)
			{
				Main.cfgSet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, val[0]);
				this.optionDefaults();
			}
		}

		/// <summary>
		/// Refreshes the options tab. Each file field shows the bare name, with the full path in
		/// the message when cpl_file_find locates it, a "not found" message when it does not, and
		/// nothing when the setting is empty.
		/// </summary>
		private void optionDefaults()
		{
			m_defaults_is_running = true;
			//	Reconstruct Cfg

			//	::
			lUnit unit = lUnit.MM; unit = Main.acadUnitGet();
			//	::
			double barLengthVal = 0; Main.cfgGet(new object[] { "*SAT_EXPORT*", "BARLENGTH" }, ref barLengthVal);
			string iniVal="";  Main.cfgGet(new object[] { "*SAT_EXPORT*", "INI" }, ref iniVal);
			string tooldefVal=""; Main.cfgGet(new object[] { "*SAT_EXPORT*", "TOOLDEF" }, ref tooldefVal);

			//	::
			if (unit == lUnit.INCH)
			{
				//	edit properties
				cplEditProp ep		= new cplEditProp();
				ep.type				= cplTextBox.type.kFloat;
				ep.prec				= 2;
				ep.dispUnits		= lUnit.INCH;
				ep.baseUnits		= lUnit.MM;
				barlengthTb.setEditFlags(ep);
				barlengthTb.setFormat(lFormat.DECIMAL);
				// The unit flags are applied before setVal, so the stored BARLENGTH is formatted
				// under the current display unit; in the inch branch the unit label is blanked.
				barlengthTb.setVal(barLengthVal);
				//	::
				lenUnitLbl.Text = "";
			}
			else
			{
				//	edit properties
				cplEditProp ep		= new cplEditProp();
				ep.type				= cplTextBox.type.kFloat;
				ep.prec				= 2;
				ep.dispUnits		= lUnit.METER;
				ep.baseUnits		= lUnit.MM;
				barlengthTb.setEditFlags(ep);
				barlengthTb.setFormat(lFormat.DECIMAL);
				barlengthTb.setVal(barLengthVal);
			}
			//	::
			string inifnam = "";
			Main.cpl_file_find(iniVal, ref inifnam);
			// Both the stored path and the search result must be non-empty for the found case; the
			// message then shows the full stored path, with its error icon hidden.
			if (iniVal.Length > 0 && inifnam.Length > 0)
			{
				iniTb.Text				= System.IO.Path.GetFileNameWithoutExtension(iniVal);
				iniErrorMsg.Text		= iniVal;
				iniErrorMsg.error_pb.Visible    = false;
			}
			else if (iniVal.Length > 0)
			{
				string fileNam			= System.IO.Path.GetFileName(iniVal);
				string fileExt			= System.IO.Path.GetExtension(iniVal);
				// The name comes from removing the extension text from the file name, so "a.ini"
				// gives "a".
				string name				= fileNam.Replace(fileExt, "");
				iniTb.Text				= name;
				iniErrorMsg.Visible		= true;
				iniErrorMsg.error_pb.Visible    = true;
				iniErrorMsg.Text		= Main.getMsg("ATH_C3D_176", "nicht gefunden");
			}
			else
			{
				iniTb.Text				= "";
				iniErrorMsg.Visible		= false;
			}
			//	::
			string toolfnam = "";
			Main.cpl_file_find(tooldefVal, ref toolfnam);
			if (tooldefVal.Length > 0 && toolfnam.Length > 0)
			{
				tooldefTb.Text					= System.IO.Path.GetFileNameWithoutExtension(tooldefVal);
				tooldefErrorMsg.Text			= tooldefVal;
				tooldefErrorMsg.error_pb.Visible		= false;
			}
			else if (tooldefVal.Length > 0)
			{
				string fileNam			= System.IO.Path.GetFileName(tooldefVal);
				string fileExt			= System.IO.Path.GetExtension(tooldefVal);
				string name				= fileNam.Replace(fileExt, "");
				tooldefTb.Text			= name;
				tooldefErrorMsg.Visible		= true;
				tooldefErrorMsg.error_pb.Visible	= true;
				tooldefErrorMsg.Text	= Main.getMsg("ATH_C3D_176", "nicht gefunden");
			}
			else
			{
				tooldefTb.Text			= "";
				tooldefErrorMsg.Visible		= false;
			}

			//	::
			m_defaults_is_running = false;
		}
	}
}
