/*
 * A modal dialog lets the user pick projects from the drawing's build tree and queue them for
 * import. All state lives in the "*BUILD*" config, not in the controls. Each UI event goes through
 * ath_build_import_action, which reads the config, changes it, and calls ath_build_import_defaults
 * to rebuild every label, list row and button state from it. The base-class flag
 * m_defaults_is_running is set for the whole redraw, so events raised by the redraw are dropped.
 * ath_build_import_menu clears the import entry before showing the dialog, and the OK result is
 * read from m_ret.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Compression;
using System.Security.Cryptography;

using Windows = System.Windows;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// Dialog that builds the list of projects to import from the current drawing. All state lives
	/// in the "*BUILD*" config: ACT/OBJ for the project active in the tree, and IMPORT/OBJ plus
	/// IMPORT/ACT for the import list and its selected row.
	/// </summary>
	public class BuildImportDlg: SolriNia.Basics.CplForm
	{
		/// <summary>
		/// Group box holding the caption and value labels of the active tree object's properties.
		/// </summary>
		private System.Windows.Forms.GroupBox gb7;

		/// <summary>
		/// Labels come in caption/value pairs. The lblNN captions get their text from RSC_MAP in
		/// setRscMAP, and ath_build_import_defaults fills or clears the value labels.
		/// </summary>
		private System.Windows.Forms.Label name_txt_lbl;
		private System.Windows.Forms.Label name_lbl;
		private System.Windows.Forms.Label lbl11;
		private System.Windows.Forms.Label label_lbl;
		private System.Windows.Forms.Label offer_txt_lbl;
		private System.Windows.Forms.Label offer_lbl;
		private System.Windows.Forms.Label lbl14;
		private System.Windows.Forms.Label create_lbl;
		private System.Windows.Forms.Label lbl15;
		private System.Windows.Forms.Label date_lbl;
		private System.Windows.Forms.Label time_lbl;
		private System.Windows.Forms.Label lbl17;
		private System.Windows.Forms.Label architect_lbl;
		private System.Windows.Forms.Label lbl19;
		private System.Windows.Forms.Label manufacturer_lbl;
		private System.Windows.Forms.Label lbl21;
		private System.Windows.Forms.Label person_lbl;
		private System.Windows.Forms.Label lbl23;
		private System.Windows.Forms.Label phase_lbl;
		private System.Windows.Forms.Label lbl25;
		private System.Windows.Forms.Label build_lbl;
		private System.Windows.Forms.Label lbl27;
		private System.Windows.Forms.Label location_lbl;
		private System.Windows.Forms.Label lbl29;
		private System.Windows.Forms.Label floor_lbl;

		private System.Windows.Forms.Label dwg_lbl;
		private System.Windows.Forms.Button select_btn;
		private System.Windows.Forms.Button select_all_btn;
		private System.Windows.Forms.Label lbl5;
		/// <summary>
		/// Rows are built in the same order as IMPORT/OBJ, so a row index is also an index into
		/// that stored array; the "rem" branch depends on this.
		/// </summary>
		private System.Windows.Forms.ListBox import_lb;
		private System.Windows.Forms.Button rem_btn;

		/// <summary>
		/// Tree of build objects. Selecting a node feeds ACT/OBJ through project_tv.action(), and
		/// its MapInv keys supply the objects for "select all".
		/// </summary>
		private SolriNia.Controls.CplBuildTreeView project_tv;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The constructor only builds controls. Config-driven content is loaded later in DlgInit.
		/// </summary>
		public BuildImportDlg()
		{
			InitializeComponent();
			// Set only after InitializeComponent, so the base form sees a fully built control set.
			m_isInitialized = true;
		}

		/// <summary>
		/// The resource and help maps are filled before the tree reloads, and defaults run last so
		/// the panels reflect the reloaded tree.
		/// </summary>
		public override void DlgInit()
		{
			// The first argument is a resource key and the second is the German fallback text; the
			// same pairing appears in every map entry below.
			setFormText("ATH_BUILD_020", "Projektimport");

			m_helpTopic = "ath_build_import";

			m_bez = "BUILD_IMPORT";

			setRscMAP();
			setHelpMAP();

			// The tree is reloaded before the first redraw, because ath_build_import_defaults
			// calls project_tv.defaults() and reads the tree's file id.
			project_tv.reload();

			ath_build_import_defaults();
		}

		
		/// <summary>
		/// Each entry ties a control name to a message key and fallback text, and upd("RSC",
		/// Controls) then applies the whole map to the form's controls in one pass.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(select_btn.Name, "ATH_BUILD_021", "Wählen"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(select_all_btn.Name, "ATH_BUILD_022", "Alle wählen"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl5.Name, "ATH_BUILD_005", "Import"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(rem_btn.Name, "ATH_BUILD_003", "Entfernen"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb7.Name, "ATH_BUILD_006", "Eigenschaften"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl11.Name, "ATH_BUILD_007", "Bezeichnung"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl14.Name, "ATH_BUILD_010", "Erstellt"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl15.Name, "ATH_BUILD_011", "Geändert"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl17.Name, "ATH_BUILD_012", "Architekt"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl19.Name, "ATH_BUILD_013", "Hersteller"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl21.Name, "ATH_BUILD_014", "Sachbearbeiter"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl23.Name, "ATH_BUILD_015", "Bauphase"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl25.Name, "ATH_BUILD_016", "Baukennung"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl27.Name, "ATH_BUILD_017", "Lage"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl29.Name, "ATH_BUILD_018", "Etage"));

			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

			upd("RSC", this.Controls);
		}

		/// <summary>
		/// Only the three standard dialog buttons get help entries; no upd call is made for this
		/// map here.
		/// </summary>
		private void setHelpMAP()
		{ 
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
			HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
		}

		/// <summary>
		/// All five event handlers pass a fixed key to the shared dispatcher, which chooses the
		/// branch by string comparison.
		/// </summary>
		private void project_tv_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ath_build_import_action("project");
		}

		private void select_btn_Click(object sender, System.EventArgs e)
		{
			ath_build_import_action("select");
		}

		private void select_all_btn_Click(object sender, System.EventArgs e)
		{
			ath_build_import_action("select_all");
		}

		private void import_lb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ath_build_import_action("import");
		}

		private void rem_btn_Click(object sender, System.EventArgs e)
		{
			ath_build_import_action("rem");
		}

		/// <summary>
		/// Single dispatcher for all UI events. Every branch that changes the import list writes it
		/// back to the config and then calls ath_build_import_defaults to redraw from it.
		/// </summary>
		private void ath_build_import_action(string key)
		{
			// ath_build_import_defaults sets import_lb.SelectedIndex and calls
			// project_tv.defaults(), which can raise the events routed here. Without this guard
			// the redraw would re-enter and overwrite IMPORT/ACT while it is being rebuilt.
			if(m_defaults_is_running)
				return;


			int iAct = 0;
			// Reads the active tree index, using the same config path as the redraw.
			Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "ACT"}, ref iAct);

			Cpl_Net.Ename eBuildObj = new Cpl_Net.Ename();
			// cfgGet returns whether OBJ was read. autBuild is opened only in that case, and it is
			// closed at the end under the same condition.
			bool bBuildObj = Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "OBJ"}, ref eBuildObj);

			Cpl_Net.DtaFilePointer autBuild = new Cpl_Net.DtaFilePointer();
			if(bBuildObj)
				autBuild = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, eBuildObj, null);

			string type = "";
			autBuild.lobjGet(new object[]{"", "TYPE"}, ref type);

			bool bProject = bBuildObj && "PROJECT" == type;
			// A missing active object is treated as a sub project.
			bool bSubProject = !bBuildObj;

			// The import list and its selected row are read once before branching, so every branch
			// works from the same snapshot of the config.
			Cpl_Net.Ename[] listImp = new Cpl_Net.Ename[0];
			Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "IMPORT", "OBJ"}, ref listImp);

			int iImpAct = 0;
			Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "IMPORT", "ACT"}, ref iImpAct);

			if(key == "project")
			{
				// Let the tree update the active object in the config first, so the redraw reads
				// the new selection.
				project_tv.action();
				ath_build_import_defaults();
			}
			else if(key == "select")
			{
				// add active
				Cpl_Net.Ename[] listNew = new Cpl_Net.Ename[listImp.Length];
				// A copy is taken so the array read from the config is not changed directly.
				if(listImp != null && listImp.Length > 0)
					listImp.CopyTo(listNew, 0);

				// The active tree object is inserted at the front of the import list.
				if(bBuildObj)
					listNew = CplArray.InsertAt(listNew, 0, eBuildObj);

				// Entries are collected by library name, so only projects whose library name is
				// non-empty survive into the stored list.
				CplMap<string, Cpl_Net.Ename> mapObjOld = new CplMap<string, Cpl_Net.Ename>();

				// Each candidate is opened as BUILD data only long enough to read its library
				// name, then closed before the next one is opened.
				foreach(Cpl_Net.Ename ee in listNew)
				{
					Cpl_Net.DtaFilePointer project = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);

					string libName = BuildAdminDlg.cpl_build_obj_libname(project);

					if(libName.Length > 0)
						mapObjOld.Add(libName, ee);

					Cpl_Net.DtaFilePointer.close(ref project);
				}

				listNew = null;
				// When no entry survives, null is stored rather than an empty array.
				if(mapObjOld.Values.Count > 0)
				{
					listNew = new Cpl_Net.Ename[mapObjOld.Values.Count];
					mapObjOld.Values.CopyTo(listNew, 0);
				}

				// Writing the list before the redraw matters, because ath_build_import_defaults
				// reads the list back from the config rather than taking it as an argument.
				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "OBJ"}, listNew);

				ath_build_import_defaults();
			}
			else if(key == "select_all")
			{
				// add all
				Cpl_Net.Ename[] listNew = new Cpl_Net.Ename[listImp.Length];
				if(listImp != null && listImp.Length > 0)
					listImp.CopyTo(listNew, 0);

				// The keys of the tree's MapInv are the objects the tree currently shows. They are
				// copied out so the loop below works on a plain array.
				Cpl_Net.Ename[] listAdd = new Cpl_Net.Ename[project_tv.MapInv.Keys.Count];
				if(project_tv.MapInv.Keys.Count > 0)
					project_tv.MapInv.Keys.CopyTo(listAdd, 0);

				// Every object known to the tree is added to the import list.
				foreach(Cpl_Net.Ename ee in listAdd)
					listNew = cpl.lst_cons_uniq(ee, listNew);

				CplMap<string, Cpl_Net.Ename> mapObjOld = new CplMap<string, Cpl_Net.Ename>();

				// Same library-name filter as in "select". Objects with an empty library name are
				// dropped here as well.
				foreach(Cpl_Net.Ename ee in listNew)
				{
					Cpl_Net.DtaFilePointer project = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);

					string libName = BuildAdminDlg.cpl_build_obj_libname(project);

					if(libName.Length > 0)
						mapObjOld.Add(libName, ee);

					Cpl_Net.DtaFilePointer.close(ref project);
				}

				listNew = null;
				if(mapObjOld.Values.Count > 0)
				{
					listNew = new Cpl_Net.Ename[mapObjOld.Values.Count];
					mapObjOld.Values.CopyTo(listNew, 0);
				}

				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "OBJ"}, listNew);

				ath_build_import_defaults();
			}
			else if(key == "import")
			{
				// Only the row index is stored. The list itself is not changed here.
				int iAct2 = import_lb.SelectedIndex;
				// SelectedIndex is stored as is; no redraw follows, because the list contents have
				// not changed.
				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "ACT"}, iAct2);
			}
			else if(key == "rem")
			{
				Cpl_Net.Ename objActive = new Cpl_Net.Ename();

				// If IMPORT/ACT is past the end of the list, a fresh Ename is passed to Remove
				// instead of an indexed entry.
				if(listImp.Length > iImpAct)
					objActive = listImp[iImpAct];

				// The entry at the stored row is removed from the snapshot read above, not from
				// the list box items.
				Cpl_Net.Ename[] listNew = CplArray.Remove(listImp, objActive);

				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "OBJ"}, listNew);
				// The selection moves back one row, clamped at zero. For example, removing row 3
				// selects row 2, and removing row 0 stays on row 0.
				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "ACT"}, Math.Max(0, iImpAct - 1));

				ath_build_import_defaults();
			}

			if(bBuildObj)
				Cpl_Net.DtaFilePointer.close(ref autBuild);
		}

		/// <summary>
		/// Redraws every control from the config. It holds m_defaults_is_running for its whole run
		/// so that the events it triggers are ignored.
		/// </summary>
		private void ath_build_import_defaults()
		{
			// The flag is raised before any control is touched, so the SelectedIndex assignment
			// and project_tv.defaults() below cannot re-enter the dispatcher.
			m_defaults_is_running = true;

			// CONFIG

			int iAct = 0;
			Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "ACT"}, ref iAct);

			// ACT of 0 means nothing is active, so the property panel is cleared.
			bool forceNew = (iAct == 0);

			Cpl_Net.Ename[] listImp = new Cpl_Net.Ename[0];
			// The import list drives both the list box and the OK/remove button states further
			// down.
			Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "IMPORT", "OBJ"}, ref listImp);
			// The value read above is written back to ACT.
			Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "ACT"}, iAct);

			// PROPERTY

			string name = "";
			string label = "";
			string offer = "";

			Cpl_Net.Ename eBuildObj = null;

			Cpl_Net.DtaFilePointer autBuild = new Cpl_Net.DtaFilePointer();
			Cpl_Net.DtaFilePointer autProject = new Cpl_Net.DtaFilePointer();

			// eBuildObj starts as null, so when OBJ cannot be read, the null is what later calls
			// such as buildObjProject receive.
			bool bBuildObj = Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "OBJ"}, ref eBuildObj);

			bool bProject = false;

			if(forceNew)
			{
				name = "";
				eBuildObj = null;
			}
			else
			{
				if(bBuildObj)
					autBuild = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, eBuildObj, null);

				string type = "";
				autBuild.lobjGet(new object[]{"", "TYPE"}, ref type);

				bProject = bBuildObj && "PROJECT" == type;
				// Without an active object, the "nothing active" path is taken even when ACT is
				// non-zero.
				forceNew = !bBuildObj;

				autBuild.lobjGet("NAME", ref name);
				autBuild.lobjGet("LABEL", ref label);
				autBuild.lobjGet("OFFER", ref offer);

				// Looks up the project that the active object belongs to. The handle is opened and
				// closed only when both parts are non-zero.
				Cpl_Net.Ename eProject = Cpl_Net.Main.buildObjProject(eBuildObj);

				// A project handle counts as valid only when both e0 and e1 are non-zero.
				bool bProjectObj = eProject != null && eProject.e0 != 0L && eProject.e1 != 0L;

				if(bProjectObj)
				{
					autProject = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, eProject, null);
					Cpl_Net.DtaFilePointer.close(ref autProject);
				}
			}

			// The tree is refreshed while the running flag is still set, so any AfterSelect it
			// raises is ignored.
			project_tv.defaults();

			if(forceNew)
			{
				// Clearing removes the designer placeholders ("XXX", "create", "date", "time") as
				// well as values left from an earlier selection.
				Windows.Forms.Label[] listCLear = new Windows.Forms.Label[]
				{
					name_lbl, 
					name_txt_lbl,
					offer_lbl, 
					offer_txt_lbl,
					label_lbl,
					create_lbl, 
					date_lbl, 
					time_lbl};

				foreach(Windows.Forms.Label lbl in listCLear)
					lbl.Text = "";

				Windows.Forms.Label[] listClear2 = new Windows.Forms.Label[]
				{
					architect_lbl,
					manufacturer_lbl,
					person_lbl,
					phase_lbl,
					build_lbl,
					location_lbl,
					floor_lbl};

				foreach(Windows.Forms.Label lbl in listClear2)
					lbl.Text = "";

				// With nothing active there is nothing to add singly.
				select_btn.Enabled = false;

				// activate only if not all objects are selected

				Cpl_Net.Ename[] listObj = new Cpl_Net.Ename[0];
				// m_fileID is a nullable static of the tree. Without it listObj stays empty, so
				// "select all" is enabled whenever anything is imported: with 0 imports it is
				// disabled, and with 2 it is enabled.
				if(SolriNia.Controls.CplBuildTreeView.m_fileID != null)
					listObj = Cpl_Net.Main.dwgDictDir(SolriNia.Controls.CplBuildTreeView.m_fileID.Value, "BUILD_PROJECT");

				// "Select all" stays enabled while the drawing's BUILD_PROJECT directory count
				// differs from the import count. For example, 5 projects with 5 imported disables
				// it, and 5 with 3 imported enables it.
				select_all_btn.Enabled = listObj.Length != listImp.Length;
			}
			else
			{
				// The name caption distinguishes a main order from a sub order, using the PROJECT
				// type test from above.
				if(bProject)
					name_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_023", "Auftrag");
				else
					name_txt_lbl.Text = Cpl_Net.Main.getMsg("ATH_BUILD_033", "Teilauftrag");

				// The offer caption and value are shown only for objects of type PROJECT.
				offer_txt_lbl.Text = (bProject ? Cpl_Net.Main.getMsg("ATH_BUILD_009", "Angebot") : "");

				autBuild.lobjGet("OFFER", ref offer);
				offer_lbl.Text = (bProject ? offer : "");

				name = "";
				autBuild.lobjGet("NAME", ref name);
				name_lbl.Text = name;

				label = "";
				autBuild.lobjGet("LABEL", ref label);
				// LABEL is passed through bezGet with "-1" as its second argument before display.
				label_lbl.Text = Cpl_Net.Main.bezGet(label, "-1");

				double date = 0.0;
				// CREATE is read as a double and formatted by strDate. If formatting fails,
				// create_lbl keeps whatever text it had before.
				autBuild.lobjGet(new object[]{"", "CREATE"}, ref date);
				string strDate = "";
				if(Cpl_Net.Main.strDate(ref strDate, date))
					create_lbl.Text = strDate;

				double date2 = 0.0;
				autBuild.lobjGet(new object[]{"", "CHANGE"}, ref date2);
				string strDate2 = "";
				if(Cpl_Net.Main.strDate(ref strDate2, date2))
					date_lbl.Text = strDate2;

				double time = 0.0;
				// Date and time are both taken from the same CHANGE value, formatted once as a
				// date and once as a time.
				autBuild.lobjGet(new object[]{"", "CHANGE"}, ref time);
				string strTime = "";
				if(Cpl_Net.Main.strTime(ref strTime, time))
					time_lbl.Text = strTime;

				string strArchitect = "";
				// The remaining properties are read per key for eBuildObj through buildDataGet,
				// each into a fresh empty string, so a missing value shows as an empty label.
				Cpl_Net.Main.buildDataGet(eBuildObj, "ARCHITECT", ref strArchitect);
				architect_lbl.Text = strArchitect;

				string strManufacturer = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "MANUFACTURER", ref strManufacturer);
				manufacturer_lbl.Text = strManufacturer;

				string strPerson = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "PERSONINCHARGE", ref strPerson);
				person_lbl.Text = strPerson;

				string strPhase = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "PHASE", ref strPhase);
				phase_lbl.Text = strPhase;

				string strBuild = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "BUILD_ID", ref strBuild);
				build_lbl.Text = strBuild;

				string strLocation = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "LOCATION", ref strLocation);
				location_lbl.Text = strLocation;

				string strFloor = "";
				Cpl_Net.Main.buildDataGet(eBuildObj, "FLOOR", ref strFloor);
				floor_lbl.Text = strFloor;

				// enable if not already selected

				select_btn.Enabled = bProject && !CplArray.Contains(listImp, eBuildObj);

				// activate only if not all sub projects are selected

				Cpl_Net.Ename[] listObj = new Cpl_Net.Ename[0];
				if(SolriNia.Controls.CplBuildTreeView.m_fileID != null)
					listObj = Cpl_Net.Main.dwgDictDir(SolriNia.Controls.CplBuildTreeView.m_fileID.Value, "BUILD_PROJECT");

				// Same rule as in the nothing-active branch: compare the drawing's BUILD_PROJECT
				// directory count with the import count.
				select_all_btn.Enabled = !(listObj.Length == listImp.Length);
			}

			// A non-empty list enables removal and OK; an empty one disables both, so OK can only
			// be pressed with at least one project queued.
			if(listImp.Length > 0)
			{
				int iImpAct = 0;
				Cpl_Net.Main.cfgGet(new object[]{"*BUILD*", "IMPORT", "ACT"}, ref iImpAct);

				// A stored index beyond the list falls back to 0. For example, ACT 4 with 3
				// entries becomes 0, and the corrected value is written back.
				iImpAct = (iImpAct < listImp.Length ? iImpAct : 0);

				Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT", "ACT"}, iImpAct);

				// Items are cleared and rebuilt each time, which keeps row i matched to
				// listImp[i].
				import_lb.Items.Clear();

				foreach(Cpl_Net.Ename ee in listImp)
				{
					// Each imported object is opened only to read NAME and OFFER for its row, then
					// closed again.
					Cpl_Net.DtaFilePointer project = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.BUILD, Cpl_Net.DtaFilePointer.kReadWrite, ee, null);

					name = "";
					project.lobjGet("NAME", ref name);

					offer = "";
					project.lobjGet("OFFER", ref offer);

					// Name and offer are joined with a tab in one list row.
					import_lb.Items.Add(name + "\t" + offer);

					Cpl_Net.DtaFilePointer.close(ref project);
				}

				// Assigning SelectedIndex raises SelectedIndexChanged. The running flag keeps that
				// from writing IMPORT/ACT again.
				import_lb.SelectedIndex = (iImpAct < import_lb.Items.Count ? iImpAct : 0);

				// Removal is enabled for any non-empty list, whether or not a row counts as
				// selected.
				rem_btn.Enabled = true;
				import_lb.Enabled = true;

				// OK is available only while at least one project is queued for import.
				btn_OK.Enabled = true;
			}
			else
			{
				// The list is cleared even when it is already empty, so stale rows from before a
				// "rem" of the last entry do not remain.
				import_lb.Items.Clear();

				import_lb.Enabled = false;
				rem_btn.Enabled = false;

				btn_OK.Enabled = false;
			}

			// Mirrors the open at the start of the non-forceNew branch; with forceNew set from ACT
			// == 0, autBuild was never opened and bBuildObj alone decides the close.
			if(bBuildObj)
				Cpl_Net.DtaFilePointer.close(ref autBuild);

			// Cleared last, so events triggered anywhere in this method, including those from
			// project_tv.defaults(), are ignored.
			m_defaults_is_running = false;
		}

		/// <summary>
		/// Static entry point. Returns true only when the dialog ends with m_ret == 1.
		/// </summary>
		public static bool ath_build_import_menu()
		{
			// The dialog is created per call. Its state carries over only through the config,
			// which is why the import entry is reset before showing it.
			BuildImportDlg dlg = new BuildImportDlg();
			dlg.m_helpTopic = "ath_build";

			// 99 is the starting value, so closing without a result setting m_ret returns false.
			dlg.m_ret = 99;

			// Clears any import list left from an earlier run, so each dialog starts empty.
			Cpl_Net.Main.cfgSet(new object[]{"*BUILD*", "IMPORT"}, null);
			// ShowDialog blocks until the form closes. DlgInit and the event handlers all run
			// inside this call.
			dlg.ShowDialog();

			// Any value other than 1, including the untouched 99, is reported as not confirmed.
			return (dlg.m_ret == 1 ? true : false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are disposed here; open DtaFilePointer handles are closed
			// inside the methods that opened them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildImportDlg));
			this.gb7 = new System.Windows.Forms.GroupBox();
			this.name_txt_lbl = new System.Windows.Forms.Label();
			this.name_lbl = new System.Windows.Forms.Label();
			this.lbl11 = new System.Windows.Forms.Label();
			this.label_lbl = new System.Windows.Forms.Label();
			this.offer_txt_lbl = new System.Windows.Forms.Label();
			this.offer_lbl = new System.Windows.Forms.Label();
			this.lbl14 = new System.Windows.Forms.Label();
			this.create_lbl = new System.Windows.Forms.Label();
			this.lbl15 = new System.Windows.Forms.Label();
			this.date_lbl = new System.Windows.Forms.Label();
			this.time_lbl = new System.Windows.Forms.Label();
			this.lbl17 = new System.Windows.Forms.Label();
			this.architect_lbl = new System.Windows.Forms.Label();
			this.lbl19 = new System.Windows.Forms.Label();
			this.manufacturer_lbl = new System.Windows.Forms.Label();
			this.lbl21 = new System.Windows.Forms.Label();
			this.person_lbl = new System.Windows.Forms.Label();
			this.lbl23 = new System.Windows.Forms.Label();
			this.phase_lbl = new System.Windows.Forms.Label();
			this.lbl25 = new System.Windows.Forms.Label();
			this.build_lbl = new System.Windows.Forms.Label();
			this.lbl27 = new System.Windows.Forms.Label();
			this.location_lbl = new System.Windows.Forms.Label();
			this.lbl29 = new System.Windows.Forms.Label();
			this.floor_lbl = new System.Windows.Forms.Label();
			this.dwg_lbl = new System.Windows.Forms.Label();
			this.select_btn = new System.Windows.Forms.Button();
			this.select_all_btn = new System.Windows.Forms.Button();
			this.lbl5 = new System.Windows.Forms.Label();
			this.import_lb = new System.Windows.Forms.ListBox();
			this.rem_btn = new System.Windows.Forms.Button();
			this.project_tv = new SolriNia.Controls.CplBuildTreeView();
			this.panel4.SuspendLayout();
			this.gb7.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(548, 321);
			this.panel4.TabIndex = 0;
			// 
			// gb7
			// 
			this.gb7.Controls.Add(this.name_txt_lbl);
			this.gb7.Controls.Add(this.name_lbl);
			this.gb7.Controls.Add(this.lbl11);
			this.gb7.Controls.Add(this.label_lbl);
			this.gb7.Controls.Add(this.offer_txt_lbl);
			this.gb7.Controls.Add(this.offer_lbl);
			this.gb7.Controls.Add(this.lbl14);
			this.gb7.Controls.Add(this.create_lbl);
			this.gb7.Controls.Add(this.lbl15);
			this.gb7.Controls.Add(this.date_lbl);
			this.gb7.Controls.Add(this.time_lbl);
			this.gb7.Controls.Add(this.lbl17);
			this.gb7.Controls.Add(this.architect_lbl);
			this.gb7.Controls.Add(this.lbl19);
			this.gb7.Controls.Add(this.manufacturer_lbl);
			this.gb7.Controls.Add(this.lbl21);
			this.gb7.Controls.Add(this.person_lbl);
			this.gb7.Controls.Add(this.lbl23);
			this.gb7.Controls.Add(this.phase_lbl);
			this.gb7.Controls.Add(this.lbl25);
			this.gb7.Controls.Add(this.build_lbl);
			this.gb7.Controls.Add(this.lbl27);
			this.gb7.Controls.Add(this.location_lbl);
			this.gb7.Controls.Add(this.lbl29);
			this.gb7.Controls.Add(this.floor_lbl);
			this.gb7.Location = new System.Drawing.Point(406, 31);
			this.gb7.Name = "gb7";
			this.gb7.Size = new System.Drawing.Size(371, 281);
			this.gb7.TabIndex = 8;
			this.gb7.TabStop = false;
			this.gb7.Text = "Eigenschaften";
			// 
			// name_txt_lbl
			// 
			this.name_txt_lbl.AutoSize = true;
			this.name_txt_lbl.Location = new System.Drawing.Point(10, 20);
			this.name_txt_lbl.Name = "name_txt_lbl";
			this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
			this.name_txt_lbl.TabIndex = 0;
			this.name_txt_lbl.Text = "Auftrag";
			// 
			// name_lbl
			// 
			this.name_lbl.AutoSize = true;
			this.name_lbl.Location = new System.Drawing.Point(116, 20);
			this.name_lbl.Name = "name_lbl";
			this.name_lbl.Size = new System.Drawing.Size(28, 13);
			this.name_lbl.TabIndex = 1;
			this.name_lbl.Text = "XXX";
			// 
			// lbl11
			// 
			this.lbl11.AutoSize = true;
			this.lbl11.Location = new System.Drawing.Point(10, 40);
			this.lbl11.Name = "lbl11";
			this.lbl11.Size = new System.Drawing.Size(69, 13);
			this.lbl11.TabIndex = 2;
			this.lbl11.Text = "Bezeichnung";
			// 
			// label_lbl
			// 
			this.label_lbl.AutoSize = true;
			this.label_lbl.Location = new System.Drawing.Point(116, 40);
			this.label_lbl.Name = "label_lbl";
			this.label_lbl.Size = new System.Drawing.Size(28, 13);
			this.label_lbl.TabIndex = 3;
			this.label_lbl.Text = "XXX";
			// 
			// offer_txt_lbl
			// 
			this.offer_txt_lbl.AutoSize = true;
			this.offer_txt_lbl.Location = new System.Drawing.Point(10, 60);
			this.offer_txt_lbl.Name = "offer_txt_lbl";
			this.offer_txt_lbl.Size = new System.Drawing.Size(47, 13);
			this.offer_txt_lbl.TabIndex = 4;
			this.offer_txt_lbl.Text = "Angebot";
			// 
			// offer_lbl
			// 
			this.offer_lbl.AutoSize = true;
			this.offer_lbl.Location = new System.Drawing.Point(116, 60);
			this.offer_lbl.Name = "offer_lbl";
			this.offer_lbl.Size = new System.Drawing.Size(28, 13);
			this.offer_lbl.TabIndex = 5;
			this.offer_lbl.Text = "XXX";
			// 
			// lbl14
			// 
			this.lbl14.AutoSize = true;
			this.lbl14.Location = new System.Drawing.Point(10, 80);
			this.lbl14.Name = "lbl14";
			this.lbl14.Size = new System.Drawing.Size(38, 13);
			this.lbl14.TabIndex = 6;
			this.lbl14.Text = "Erstellt";
			// 
			// create_lbl
			// 
			this.create_lbl.AutoSize = true;
			this.create_lbl.Location = new System.Drawing.Point(116, 80);
			this.create_lbl.Name = "create_lbl";
			this.create_lbl.Size = new System.Drawing.Size(37, 13);
			this.create_lbl.TabIndex = 7;
			this.create_lbl.Text = "create";
			// 
			// lbl15
			// 
			this.lbl15.AutoSize = true;
			this.lbl15.Location = new System.Drawing.Point(198, 80);
			this.lbl15.Name = "lbl15";
			this.lbl15.Size = new System.Drawing.Size(51, 13);
			this.lbl15.TabIndex = 8;
			this.lbl15.Text = "Geändert";
			// 
			// date_lbl
			// 
			this.date_lbl.AutoSize = true;
			this.date_lbl.Location = new System.Drawing.Point(258, 80);
			this.date_lbl.Name = "date_lbl";
			this.date_lbl.Size = new System.Drawing.Size(28, 13);
			this.date_lbl.TabIndex = 9;
			this.date_lbl.Text = "date";
			// 
			// time_lbl
			// 
			this.time_lbl.AutoSize = true;
			this.time_lbl.Location = new System.Drawing.Point(318, 80);
			this.time_lbl.Name = "time_lbl";
			this.time_lbl.Size = new System.Drawing.Size(26, 13);
			this.time_lbl.TabIndex = 10;
			this.time_lbl.Text = "time";
			// 
			// lbl17
			// 
			this.lbl17.AutoSize = true;
			this.lbl17.Location = new System.Drawing.Point(10, 110);
			this.lbl17.Name = "lbl17";
			this.lbl17.Size = new System.Drawing.Size(49, 13);
			this.lbl17.TabIndex = 11;
			this.lbl17.Text = "Architekt";
			// 
			// architect_lbl
			// 
			this.architect_lbl.AutoSize = true;
			this.architect_lbl.Location = new System.Drawing.Point(116, 110);
			this.architect_lbl.Name = "architect_lbl";
			this.architect_lbl.Size = new System.Drawing.Size(28, 13);
			this.architect_lbl.TabIndex = 12;
			this.architect_lbl.Text = "XXX";
			// 
			// lbl19
			// 
			this.lbl19.AutoSize = true;
			this.lbl19.Location = new System.Drawing.Point(10, 130);
			this.lbl19.Name = "lbl19";
			this.lbl19.Size = new System.Drawing.Size(51, 13);
			this.lbl19.TabIndex = 13;
			this.lbl19.Text = "Hersteller";
			// 
			// manufacturer_lbl
			// 
			this.manufacturer_lbl.AutoSize = true;
			this.manufacturer_lbl.Location = new System.Drawing.Point(116, 130);
			this.manufacturer_lbl.Name = "manufacturer_lbl";
			this.manufacturer_lbl.Size = new System.Drawing.Size(28, 13);
			this.manufacturer_lbl.TabIndex = 14;
			this.manufacturer_lbl.Text = "XXX";
			// 
			// lbl21
			// 
			this.lbl21.AutoSize = true;
			this.lbl21.Location = new System.Drawing.Point(10, 160);
			this.lbl21.Name = "lbl21";
			this.lbl21.Size = new System.Drawing.Size(79, 13);
			this.lbl21.TabIndex = 15;
			this.lbl21.Text = "Sachbearbeiter";
			// 
			// person_lbl
			// 
			this.person_lbl.AutoSize = true;
			this.person_lbl.Location = new System.Drawing.Point(116, 160);
			this.person_lbl.Name = "person_lbl";
			this.person_lbl.Size = new System.Drawing.Size(28, 13);
			this.person_lbl.TabIndex = 16;
			this.person_lbl.Text = "XXX";
			// 
			// lbl23
			// 
			this.lbl23.AutoSize = true;
			this.lbl23.Location = new System.Drawing.Point(10, 190);
			this.lbl23.Name = "lbl23";
			this.lbl23.Size = new System.Drawing.Size(55, 13);
			this.lbl23.TabIndex = 17;
			this.lbl23.Text = "Bauphase";
			// 
			// phase_lbl
			// 
			this.phase_lbl.AutoSize = true;
			this.phase_lbl.Location = new System.Drawing.Point(116, 190);
			this.phase_lbl.Name = "phase_lbl";
			this.phase_lbl.Size = new System.Drawing.Size(28, 13);
			this.phase_lbl.TabIndex = 18;
			this.phase_lbl.Text = "XXX";
			// 
			// lbl25
			// 
			this.lbl25.AutoSize = true;
			this.lbl25.Location = new System.Drawing.Point(10, 210);
			this.lbl25.Name = "lbl25";
			this.lbl25.Size = new System.Drawing.Size(68, 13);
			this.lbl25.TabIndex = 19;
			this.lbl25.Text = "Baukennung";
			// 
			// build_lbl
			// 
			this.build_lbl.AutoSize = true;
			this.build_lbl.Location = new System.Drawing.Point(116, 210);
			this.build_lbl.Name = "build_lbl";
			this.build_lbl.Size = new System.Drawing.Size(28, 13);
			this.build_lbl.TabIndex = 20;
			this.build_lbl.Text = "XXX";
			// 
			// lbl27
			// 
			this.lbl27.AutoSize = true;
			this.lbl27.Location = new System.Drawing.Point(10, 230);
			this.lbl27.Name = "lbl27";
			this.lbl27.Size = new System.Drawing.Size(31, 13);
			this.lbl27.TabIndex = 21;
			this.lbl27.Text = "Lage";
			// 
			// location_lbl
			// 
			this.location_lbl.AutoSize = true;
			this.location_lbl.Location = new System.Drawing.Point(116, 230);
			this.location_lbl.Name = "location_lbl";
			this.location_lbl.Size = new System.Drawing.Size(28, 13);
			this.location_lbl.TabIndex = 22;
			this.location_lbl.Text = "XXX";
			// 
			// lbl29
			// 
			this.lbl29.AutoSize = true;
			this.lbl29.Location = new System.Drawing.Point(10, 250);
			this.lbl29.Name = "lbl29";
			this.lbl29.Size = new System.Drawing.Size(35, 13);
			this.lbl29.TabIndex = 23;
			this.lbl29.Text = "Etage";
			// 
			// floor_lbl
			// 
			this.floor_lbl.AutoSize = true;
			this.floor_lbl.Location = new System.Drawing.Point(116, 250);
			this.floor_lbl.Name = "floor_lbl";
			this.floor_lbl.Size = new System.Drawing.Size(28, 13);
			this.floor_lbl.TabIndex = 24;
			this.floor_lbl.Text = "XXX";
			// 
			// dwg_lbl
			// 
			this.dwg_lbl.AutoSize = true;
			this.dwg_lbl.Location = new System.Drawing.Point(12, 12);
			this.dwg_lbl.Name = "dwg_lbl";
			this.dwg_lbl.Size = new System.Drawing.Size(27, 13);
			this.dwg_lbl.TabIndex = 9;
			this.dwg_lbl.Text = "dwg";
			// 
			// select_btn
			// 
			this.select_btn.Location = new System.Drawing.Point(12, 318);
			this.select_btn.Name = "select_btn";
			this.select_btn.Size = new System.Drawing.Size(120, 23);
			this.select_btn.TabIndex = 11;
			this.select_btn.Text = "Wählen";
			this.select_btn.Click += new System.EventHandler(this.select_btn_Click);
			// 
			// select_all_btn
			// 
			this.select_all_btn.Location = new System.Drawing.Point(138, 318);
			this.select_all_btn.Name = "select_all_btn";
			this.select_all_btn.Size = new System.Drawing.Size(120, 23);
			this.select_all_btn.TabIndex = 12;
			this.select_all_btn.Text = "Alle wählen";
			this.select_all_btn.Click += new System.EventHandler(this.select_all_btn_Click);
			// 
			// lbl5
			// 
			this.lbl5.AutoSize = true;
			this.lbl5.Location = new System.Drawing.Point(264, 12);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(36, 13);
			this.lbl5.TabIndex = 13;
			this.lbl5.Text = "Import";
			// 
			// import_lb
			// 
			this.import_lb.Location = new System.Drawing.Point(264, 31);
			this.import_lb.Name = "import_lb";
			this.import_lb.Size = new System.Drawing.Size(136, 277);
			this.import_lb.TabIndex = 14;
			this.import_lb.SelectedIndexChanged += new System.EventHandler(this.import_lb_SelectedIndexChanged);
			// 
			// rem_btn
			// 
			this.rem_btn.Location = new System.Drawing.Point(272, 318);
			this.rem_btn.Name = "rem_btn";
			this.rem_btn.Size = new System.Drawing.Size(120, 23);
			this.rem_btn.TabIndex = 15;
			this.rem_btn.Text = "Entfernen";
			this.rem_btn.Click += new System.EventHandler(this.rem_btn_Click);
			// 
			// project_tv
			// 
			this.project_tv.HideSelection = false;
			this.project_tv.Location = new System.Drawing.Point(12, 31);
			this.project_tv.Name = "project_tv";
			this.project_tv.Size = new System.Drawing.Size(246, 277);
			this.project_tv.TabIndex = 16;
			this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
			// 
			// BuildImportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(785, 353);
			this.Controls.Add(this.project_tv);
			this.Controls.Add(this.gb7);
			this.Controls.Add(this.dwg_lbl);
			this.Controls.Add(this.select_btn);
			this.Controls.Add(this.select_all_btn);
			this.Controls.Add(this.lbl5);
			this.Controls.Add(this.import_lb);
			this.Controls.Add(this.rem_btn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AthBuildImportDlg";
			this.Text = "Projektimport";
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.rem_btn, 0);
			this.Controls.SetChildIndex(this.import_lb, 0);
			this.Controls.SetChildIndex(this.lbl5, 0);
			this.Controls.SetChildIndex(this.select_all_btn, 0);
			this.Controls.SetChildIndex(this.select_btn, 0);
			this.Controls.SetChildIndex(this.dwg_lbl, 0);
			this.Controls.SetChildIndex(this.gb7, 0);
			this.Controls.SetChildIndex(this.project_tv, 0);
			this.panel4.ResumeLayout(false);
			this.gb7.ResumeLayout(false);
			this.gb7.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
