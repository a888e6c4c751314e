using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using ACAD_INT = System.Int32;
using CplCtrl = SolriNia.Controls;

namespace SolriNia.Dialoge {
    public partial class BuildRenumberDlg : Basics.CplForm {


        /// <summary>
        /// Builds the designer controls and marks the form as initialized. No data is loaded here;
        /// DlgInit fills the controls.
        /// </summary>
        public BuildRenumberDlg() {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets title, help topic and resource maps, configures the two text boxes, reloads the
        /// project tree and finally fills all controls from the stored configuration via
        /// ath_build_renumber_defaults.
        /// </summary>
        public override void DlgInit() {
                                    
            setFormText("ATH_DCL_ST3D_179", "Positionen");
            m_helpTopic = "ATH_ST3D_RENUMBER";
            m_bez = "ST3D_RENUMBER";
            setRscMAP();
            setHelpMAP();

            // One property object is shared by both boxes: the start box gets the dialog's format
            // and flag 65, then the flag is reset to 0 and the type set to integer before the step
            // box receives it.
            CplCtrl.cplEditProp prp = new CplCtrl.cplEditProp();
            prp.format = (lFormat)getFormat();
            prp.flag = 65;
            position_tb.setEditFlags(prp);
            prp.flag = 0;
            prp.type = CplCtrl.cplTextBox.type.kInt;
            incr_tb.setEditFlags(prp);

            // callingDlg is set before reload so the tree loads in its Renumber mode. Defaults run
            // after the reload so the panels reflect the tree's current selection.
            project_tv.callingDlg = "Renumber";
            project_tv.reload();
            ath_build_renumber_defaults();
        }

        #region typische Methoden

        /// <summary>
        /// Each entry links a control name to a resource key and a German fallback text. upd then
        /// applies the map to the form's controls under the key RSC.
        /// </summary>
        private void setRscMAP() {
            RSC_MAP.Add(new CtrlResourceItem(label3.Name, "ATH_BUILD_032", "Projekte"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_BUILD_046", "Objekte"));
            RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_BUILD_047", "Eigene"));
            RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_BUILD_038", "Gesamt"));
            RSC_MAP.Add(new CtrlResourceItem(add_btn.Name, "ATH_BUILD_002\\...", "Hinzufügen..."));
            RSC_MAP.Add(new CtrlResourceItem(import_btn.Name, "ATH_BUILD_005\\...", "Import..."));
            RSC_MAP.Add(new CtrlResourceItem(gb13.Name, "ATH_DCL_ST3D_180", "Zuordnen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl16.Name, "ATH_DCL_ST3D_181", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl18.Name, "ATH_C3D_082", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lbl21.Name, "ATH_C3D_083", "Teilauftrag/Los"));
            RSC_MAP.Add(new CtrlResourceItem(chg_txt_lbl.Name, "ATH_BUILD_011", "Geändert"));
            RSC_MAP.Add(new CtrlResourceItem(gb23.Name, "ATH_C3D_084", "Positionsnummer"));
            RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_DCL_ST3D_186", "Start"));
            RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_DCL_ST3D_187", "Zählschritt"));
            RSC_MAP.Add(new CtrlResourceItem(gb26.Name, "ATH_DCL_ST3D_188", "Positionieren"));
            RSC_MAP.Add(new CtrlResourceItem(bar_chk.Name, "ATH_BUILD_043", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem(panel_chk.Name, "ATH_BUILD_044", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(elem_chk.Name, "ATH_BUILD_045", "Elemente"));
            RSC_MAP.Add(new CtrlResourceItem(front_chk.Name, "ATH_BUILD_048", "Fassadenansichten"));
            RSC_MAP.Add(new CtrlResourceItem(new_radio.Name, "ATH_DCL_ST3D_191", "Neue"));
            RSC_MAP.Add(new CtrlResourceItem(own_radio.Name, "+ \\ATH_BUILD_047", "+ Eigene"));
            RSC_MAP.Add(new CtrlResourceItem(refs_radio.Name, "ATH_DCL_ST3D_192", "+ Zugehoerige"));
            RSC_MAP.Add(new CtrlResourceItem(all_radio.Name, "ATH_DCL_ST3D_193", "Alle"));
            RSC_MAP.Add(new CtrlResourceItem(object_btn.Name, "< \\ATH_DCL_ST3D_408", "< Objekt"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_DCL_ST3D_194", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Help texts are registered only for the OK, Cancel and Help buttons inherited from the
        /// base form.
        /// </summary>
        private void setHelpMAP() {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #endregion

        #region Control-Events

        /// <summary>
        /// Each handler only passes a fixed key to ath_build_renumber_action, so all logic lives in
        /// that one method.
        /// </summary>
        private void project_tv_AfterSelect(object sender, TreeViewEventArgs e) {
            ath_build_renumber_action("project");
        }
        private void add_btn_Click(object sender, EventArgs e) {
            ath_build_renumber_action("add");
        }
        private void import_btn_Click(object sender, EventArgs e) {
            ath_build_renumber_action("import");
        }
        private void position_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // The Modified check skips the action when focus leaves the box without an edit, so
            // the stored start value is not rewritten.
            if (((CplCtrl.cplTextBox)sender).Modified) ath_build_renumber_action("position");
        }
        private void incr_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // Same Modified check as the start box, here for the stored step.
            if (((CplCtrl.cplTextBox)sender).Modified) ath_build_renumber_action("incr");
        }
        private void pos_lst_btn_Click(object sender, EventArgs e) {
            ath_build_renumber_action("pos_lst");
        }
        private void bar_chk_CheckedChanged(object sender, EventArgs e) {
            ath_build_renumber_action("bar");
        }
        private void panel_chk_CheckedChanged(object sender, EventArgs e) {
            ath_build_renumber_action("panel");
        }
        private void elem_chk_CheckedChanged(object sender, EventArgs e) {
            ath_build_renumber_action("elem");
        }
        private void front_chk_CheckedChanged(object sender, EventArgs e) {
            ath_build_renumber_action("front");
        }
        private void new_radio_Click(object sender, EventArgs e) {
            ath_build_renumber_action("new");
        }
        private void own_radio_Click(object sender, EventArgs e) {
            ath_build_renumber_action("own");
        }
        private void refs_radio_Click(object sender, EventArgs e) {
            ath_build_renumber_action("refs");
        }
        private void all_radio_Click(object sender, EventArgs e) {
            ath_build_renumber_action("all");
        }
        private void object_btn_Click(object sender, EventArgs e) {
            ath_build_renumber_action("object");
        }

        #endregion

        #region private void ath_build_renumber_action(string key)
		/// <summary>
		/// Reads the current node, start, step and object mask from the configuration, then runs
		/// the branch for key. Most branches store a new value and call ath_build_renumber_defaults
		/// so the form matches the configuration again. An unknown key changes nothing.
		/// </summary>
		private void ath_build_renumber_action(string key) {
			// Set while defaults rewrites checkbox and radio states; without this guard every
			// rewrite would re-enter here and store values again.
			if (m_defaults_is_running) return;
	 
			ACAD_INT flag = 0;
			Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref flag);
			// An ACT value of 0 means no node is active; in that state the order file is not
			// opened.
			bool init = (flag == 0);

			// Aktuelle Auftragsdatei ermitteln
			Ename orderEn = new Ename();
			DtaFilePointer fp = new DtaFilePointer();
			Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref orderEn);
			// fp is opened only for a stored node outside the init state; otherwise it stays a
			// fresh pointer and the TYPE read below uses that.
			if (!Ename.isNullOrEmpty(orderEn) && !init) fp = DtaFilePointer.open(DtaType.kDxf, DtaFilePointer.kReadWrite, orderEn, null);

			// Bestimmen, ob ein Projekt ausgewählt ist
			string type = "";
			fp.lobjGet(new object[] { "", "TYPE" }, ref type);
			bool isProject = (!Ename.isNullOrEmpty(orderEn) && "PROJECT" == type);

			// Anfang des eingestellten Positionierungszählers bestimmen
			string posBegin = "";
			// The stored start is the fallback when the edited start text turns out empty.
			Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref posBegin);

			ACAD_INT posIncr = 0;		// Zählschritt für die Positionierung
			// The stored step seeds the value handed to incr_tb.getVal in the incr branch.
			Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, ref posIncr);

			ACAD_INT obj_flag = 0;
			// Bit mask of object kinds: 1 bars, 2 panels, 4 elements, 8 facade views, matching the
			// checkbox order.
			Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, ref obj_flag);

			if (key == "project") {
				// The tree handles the new selection first, then defaults reload everything for
				// the newly stored node.
				project_tv.action();
				ath_build_renumber_defaults();
			} else if (key == "add") {
				// The creation dialog is told its caller; tree and panels refresh only when it
				// reports success.
				BuildObjNewDlg.callingDlg = "Renumber";
				if (BuildObjNewDlg.ath_build_obj_new()) {
					project_tv.reload();
					ath_build_renumber_defaults();
				}
			} else if (key == "import") {
				// Tree and panels refresh only when the import reports success.
				if (BuildAdminDlg.ath_dwg_build_import()) {
					project_tv.reload();
					ath_build_renumber_defaults();
				}
			} else if (key == "position") {
				// The trimmed text goes through Main.strIncrement with step 0; if the result is
				// empty, the previous stored start is kept, written back to the box and stored.
				string position = position_tb.Text.Trim();
				Main.strIncrement(ref position, 0);
				if (position.Length == 0) position = posBegin;
				position_tb.Text = position;
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, position);
				ath_build_renumber_defaults();
			} else if (key == "incr") {
				// incr starts as the stored step, so if getVal leaves it unchanged the same step
				// is shown and stored again.
				ACAD_INT incr = posIncr;
				incr_tb.getVal(ref incr);
				incr_tb.setVal(incr);
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, incr);
			} else if (key == "pos_lst") {
                // Defaults are refreshed only when the position list dialog returns true.
                if (BuildRenumberListDlg.ath_build_renumber_list()) 
                    ath_build_renumber_defaults();
			} else if (key == "bar") {
				// Checking sets bit 1; unchecking subtracts 1 only if the bit is present, so the
				// mask never goes negative. Example: mask 3 unchecked gives 2.
				if (bar_chk.Checked) {
					obj_flag = 1 | obj_flag;
				}
				else {
					obj_flag = (1 == (obj_flag & 1)) ? obj_flag - 1 : obj_flag;
				}
				// The mask may never be 0: unchecking bars when only bars were set (1 to 0)
				// switches to panels (2).
				obj_flag = (obj_flag == 0) ? 2 : obj_flag;
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, obj_flag);
				ath_build_renumber_defaults();
			} else if (key == "panel") {
				// Bit 2 for panels, handled like the bar bit.
				if (panel_chk.Checked) {
					obj_flag = 2 | obj_flag;
				}
				else {
					obj_flag = (2 == (obj_flag & 2)) ? obj_flag - 2 : obj_flag;
				}
				// Unchecking the only selected kind falls back to bars: 2 becomes 0, then 1.
				obj_flag = (obj_flag == 0) ? 1 : obj_flag;
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, obj_flag);
				ath_build_renumber_defaults();
			} else if (key == "elem") {
				// Bit 4 for elements; mask 4 unchecked becomes 0, then 1.
				if (elem_chk.Checked) {
					obj_flag = 4 | obj_flag;
				}
				else {
					obj_flag = (4 == (obj_flag & 4)) ? obj_flag - 4 : obj_flag;
				}
				obj_flag = (obj_flag == 0) ? 1 : obj_flag;
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, obj_flag);
				ath_build_renumber_defaults();
			} else if (key == "front") {
				// Bit 8 for facade views; mask 8 unchecked becomes 0, then 1.
				if (front_chk.Checked) {
					obj_flag = 8 | obj_flag;
				}
				else {
					obj_flag = (8 == (obj_flag & 8)) ? obj_flag - 8 : obj_flag;
				}
				obj_flag = (obj_flag == 0) ? 1 : obj_flag;
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, obj_flag);
				ath_build_renumber_defaults();
			} else if (key == "new") {
				// Only NEW refreshes the form, because the defaults' NEW branch moves the start
				// number past positions already used in the project.
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "NEW");
				ath_build_renumber_defaults();
			} else if (key == "own") {
				// OWN, REFS and ALL only store the scope; the radio state is already correct and
				// needs no refresh.
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "OWN");
			} else if (key == "refs") {
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "REFS");
			} else if (key == "all") {
				Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, "ALL");
			} else if (key == "object") {
				// Return code 2 is left for the caller before the dialog closes.
				m_ret = 2;
				Close();
			}

			// The close condition matches a non-empty node, the precondition of the open above.
			if (!Ename.isNullOrEmpty(orderEn)) DtaFilePointer.close(ref fp);
		}
        #endregion

        #region private void ath_build_renumber_defaults()

        /// <summary>
        /// Rebuilds the whole form from the configuration and the selected node: counts own and
        /// referenced objects, classifies the node as project or group, corrects mask, scope and
        /// start, stores them back and fills labels, radios, checkboxes and buttons. Every state
        /// change it makes to the controls is shielded from the event handlers by
        /// m_defaults_is_running.
        /// </summary>
        private void ath_build_renumber_defaults() {

            // Raised first so the Checked assignments below do not trigger
            // ath_build_renumber_action; it is cleared again at the end.
            m_defaults_is_running = true;
            int ret = 0;
            Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref ret);

            bool init = (ret == 0);

            // Aktuelle Auftragsdatei ermitteln

            Ename orderEn = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref orderEn);
            // Same open rule as in the action method: only for a stored node and outside the init
            // state.
            if (!Ename.isNullOrEmpty(orderEn) && !init) fp = DtaFilePointer.open(DtaType.kDxf, DtaFilePointer.kReadWrite, orderEn, null);

            // Bestimmen, ob ein Projekt ausgewählt ist

            string type = "";
            fp.lobjGet(new object[] { "", "TYPE" }, ref type);
            bool isProject = (!Ename.isNullOrEmpty(orderEn) && "PROJECT" == type);

            Ename projectEn = new Ename();
            // The project owning the node supplies the project data labels and the list of used
            // positions.
            if (!Ename.isNullOrEmpty(orderEn)) projectEn = Main.buildObjProject(orderEn);
            // Anzahl der Objekte am aktuellen Auftrag (Gruppe) ermitteln

            Ename[] objEns = new Ename[0];
            // Own objects are the node's EL entries; with no node the count is 0.
            if (!Ename.isNullOrEmpty(orderEn)) fp.get("EL", ref objEns);
            objects_lbl.Text = objEns.Length.ToString();

            // Gesamtzahl der Objekte ermitteln

            Ename[] totalEns = new Ename[0];
            // Referenced objects drive total_lbl and the radio and OK button enabling; with no
            // node the array stays empty.
            if (!Ename.isNullOrEmpty(orderEn)) Main.buildObjRefs(orderEn, ref totalEns);
            Ename[] gruObjEns = new Ename[0];
            if (totalEns.Length > 0) gruObjEns = Main.buildRefsTotal(totalEns);

            // Bestimmen, ob die Gruppe ein Order ist

            type = "";
            fp.lobjGet(new object[] { "", "TYPE" }, ref type);
            // A node of type GROUP is treated as an order group, which restricts scope and mask
            // below.
            bool isOrder = (!Ename.isNullOrEmpty(orderEn) && "GROUP" == type);

            // Default setzen
            Main.cfgSet(new object[] { "*BUILD*", "ACT" }, ret);

            // Anfang des eingestellten Positionierungszählers bestimmen

            string posBegin = "";
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref posBegin);

            ACAD_INT posIncr = 0;		// Zählschritt für die Positionierung
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "INCR" }, ref posIncr);

            // Befehlsart: ACTION_NEW, ACTION_OWN, ACTION_ALL

            string action = "";
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "APP" }, ref action);

            ACAD_INT obj_flag = 0;
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, ref obj_flag);

            // Falls unzulässige Werte gesetzt sind, müssen sie korrigiert werden

            if (isOrder && 8 == obj_flag) {
                // A group with only facade views (8) is reset to bars, panels and elements, 1 + 2
                // + 4 = 7, and stored.
                obj_flag = 1 + 2 + 4;
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "OBJ_TYPE" }, obj_flag);
            }
            if ("NEW" == action) {
                string[] positions = new string[0];
                // For scope NEW the start is stepped by 1 through Main.strIncrement until it no
                // longer matches any position used in the project.
                if (!Ename.isNullOrEmpty(projectEn)) positions = Main.buildObjPositions(projectEn);
                while (CplArray.Contains(positions, posBegin)) {
                    Main.strIncrement(ref posBegin, 1);
                }
            }
            // Defaults an die Dlg anpassen

            if (Ename.isNullOrEmpty(orderEn)) {
                // Without a node or for a group, no scope can be chosen, so all four radios are
                // disabled.
                foreach (Control c in new Control[] { new_radio, own_radio, all_radio, refs_radio })
                    c.Enabled = false;
            } else if (isOrder) {
                foreach (Control c in new Control[] { new_radio, own_radio, all_radio, refs_radio })
                    c.Enabled = false;
            } else {
                // A node without referenced objects offers only NEW and ALL; a stored OWN or REFS
                // falls back to NEW.
                if (!Ename.isNullOrEmpty(orderEn) && 0 == totalEns.Length) {
                    own_radio.Enabled = false;
                    refs_radio.Enabled = false;
                    foreach (Control c in new Control[] { new_radio, all_radio })
                        c.Enabled = true;
                    if (CplArray.Contains(new string[] { "OWN", "REFS" }, action)) action = "NEW";
                } else if (orderEn.e0 != 0L && orderEn.e1 != 0L && 0 == objEns.Length) {
                    own_radio.Enabled = false;
                    foreach (Control c in new Control[] { new_radio, all_radio, refs_radio })
                        c.Enabled = true;
                    if (CplArray.Contains(new string[] { "OWN" }, action)) action = "REFS";
                } else {
                    foreach (Control c in new Control[] { new_radio, own_radio, all_radio, refs_radio })
                        c.Enabled = true;
                }
            }
            // The possibly corrected scope is stored so the configuration matches the radios set
            // below.
            Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "APP" }, action);


            Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, posBegin);
            // An empty node is stored as null.
            Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, Ename.isNullOrEmpty(orderEn) ? null : orderEn);

            // These assignments fire the designer-wired CheckedChanged handlers, which return at
            // once because of the guard flag.
            position_tb.Text = posBegin;
            incr_tb.setVal(posIncr);
            // The step box is always disabled here; only the start can be edited.
            incr_tb.Enabled = false;
            own_radio.Checked = isOrder;
            new_radio.Checked = ("NEW" == action);
            // The last four radio assignments decide the checked state from the stored scope.
            own_radio.Checked = ("OWN" == action);
            refs_radio.Checked = ("REFS" == action);
            all_radio.Checked = ("ALL" == action);
            // Each checkbox mirrors its bit; mask 5 checks bars and elements.
            bar_chk.Checked = (1 == (obj_flag & 1));
            panel_chk.Checked = (2 == (obj_flag & 2));
            elem_chk.Checked = (4 == (obj_flag & 4));
            front_chk.Checked = (8 == (obj_flag & 8));

            // Lets the tree apply its own defaults after the panels have been filled.
            project_tv.defaults();

            if (init) {

                // With no active node all data labels and counts are blanked, position editing and
                // OK are disabled and only adding stays possible.
                order_lbl.Text = "";
                order_label_lbl.Text = "";
                offer_lbl.Text = "";
                lot_lbl.Text = "";
                lot_label_lbl.Text = "";
                objects_lbl.Text = "";
                total_lbl.Text = "";

                foreach (Control c in new Control[] { position_tb, incr_tb, pos_lst_btn })
                    c.Enabled = false;
                chg_txt_lbl.Text = "";
                date_lbl.Text = "";
                time_lbl.Text = "";
                add_btn.Enabled = true;
                btn_OK.Enabled = false;
            } else if (isProject) {
                // For a project the order labels come from the node itself and the lot labels stay
                // blank.
                string str = "";
                fp.lobjGet("NAME", ref str);
                order_lbl.Text = str;
                str = "";
                fp.lobjGet("LABEL", ref str);
                order_label_lbl.Text = Main.bezGet(str);
                str = "";
                fp.lobjGet("OFFER", ref str);
                offer_lbl.Text = str;
                //Auftrags-/Gruppendaten setzen
                lot_lbl.Text = "";
                lot_label_lbl.Text = "";

                // The own object count is read again from the opened file here.
                fp.get("EL", ref objEns);
                objects_lbl.Text = objEns.Length.ToString();

                //Anzahl aller vom Knoten referenzierten Objekte bestimmen 
                total_lbl.Text = totalEns.Length.ToString();

                foreach (Control c in new Control[] { position_tb, pos_lst_btn })
                    c.Enabled = true;
                chg_txt_lbl.Text = Main.getMsg("ATH_BUILD_011", "Geändert");

                double dtmod = 0;
                // The CHANGE value is read twice, once for the date and once for the time; if it
                // is missing the labels keep their old text.
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string datStr = "";
                    Main.strDate(ref datStr, dtmod);
                    date_lbl.Text = datStr;
                }
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string timStr = "";
                    Main.strTime(ref timStr, dtmod);
                    time_lbl.Text = timStr;
                }
                //Ist die Aktion in dieser Form erlaubt?
                add_btn.Enabled = true;
                btn_OK.Enabled = true;
            } else if (isOrder) {
                // For a group the order data comes from the project file and the lot data from the
                // lot returned by Main.buildObjLot; both files are opened here and closed at the
                // end of the branch.
                Ename orderEe = Main.buildObjLot(orderEn);
                DtaFilePointer fpp = DtaFilePointer.open(DtaType.kDxf, DtaFilePointer.kReadWrite, projectEn, null);
                //Auftragsdaten setzen 
                string str = "";
                fpp.lobjGet("NAME", ref str);
                order_lbl.Text = str;
                str = "";
                fpp.lobjGet("LABEL", ref str);
                order_label_lbl.Text = Main.bezGet(str);
                str = "";
                fpp.lobjGet("OFFER", ref str);
                offer_lbl.Text = str;
                //Auftrags-/Gruppendaten setzen 
                str = "";
                DtaFilePointer lotFp = DtaFilePointer.open(DtaType.kDxf, DtaFilePointer.kReadWrite, orderEe, null);
                lotFp.lobjGet("NAME", ref str);
                lot_lbl.Text = str;
                str = "";
                lotFp.lobjGet("LABEL", ref str);
                lot_label_lbl.Text = Main.bezGet(str);

                //Bestimme Anzahl der Objekte an der aktuellen Gruppe 
                fp.get("EL", ref objEns);
                objects_lbl.Text = objEns.Length.ToString();

                //Anzahl aller vom Knoten referenzierten Objekte bestimmen 
                total_lbl.Text = totalEns.Length.ToString();

                foreach (Control c in new Control[] { position_tb, pos_lst_btn })
                    c.Enabled = true;
                chg_txt_lbl.Text = Main.getMsg("ATH_BUILD_011", "Geändert");

                double dtmod = 0;
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string datStr = "";
                    Main.strDate(ref datStr, dtmod);
                    date_lbl.Text = datStr;
                }
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string timStr = "";
                    Main.strTime(ref timStr, dtmod);
                    time_lbl.Text = timStr;
                }
                //Ist die Aktion in dieser Form erlaubt?
                add_btn.Enabled = false;
                // Adding is not allowed on a group, and OK is enabled only when the group
                // references at least one object.
                btn_OK.Enabled = (totalEns.Length > 0);
                DtaFilePointer.close(ref fpp);
                DtaFilePointer.close(ref lotFp);
            } else {
                // For any other node the order data comes from the project file and the lot data
                // from the node itself.
                DtaFilePointer fpp = DtaFilePointer.open(DtaType.kDxf, DtaFilePointer.kReadWrite, projectEn, null);
                //Auftragsdaten setzen 
                string str = "";
                fpp.lobjGet("NAME", ref str);
                order_lbl.Text = str;
                str = "";
                fpp.lobjGet("LABEL", ref str);
                order_label_lbl.Text = Main.bezGet(str);
                str = "";
                fpp.lobjGet("OFFER", ref str);
                offer_lbl.Text = str;

                //Auftrags-/Gruppendaten setzen 

                str = "";
                fp.lobjGet("NAME", ref str);
                lot_lbl.Text = str;
                str = "";
                fp.lobjGet("LABEL", ref str);
                lot_label_lbl.Text = Main.bezGet(str);

                //Bestimme Anzahl der Objekte an der aktuellen Gruppe 
                fp.get("EL", ref objEns);
                objects_lbl.Text = objEns.Length.ToString();

                //Anzahl aller vom Knoten referenzierten Objekte bestimmen 
                total_lbl.Text = totalEns.Length.ToString();

                foreach (Control c in new Control[] { position_tb, pos_lst_btn })
                    c.Enabled = true;
                chg_txt_lbl.Text = Main.getMsg("ATH_BUILD_011", "Geändert");

                double dtmod = 0;
                // Unlike the branches above, date and time are cleared when CHANGE is missing.
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string datStr = "";
                    Main.strDate(ref datStr, dtmod);
                    date_lbl.Text = datStr;
                } else date_lbl.Text = "";
                if (fp.lobjGet(new object[] { "", "CHANGE" }, ref dtmod)) {
                    string timStr = "";
                    Main.strTime(ref timStr, dtmod);
                    time_lbl.Text = timStr;
                } else time_lbl.Text = "";
                //Ist die Aktion in dieser Form erlaubt?
                add_btn.Enabled = true;
                btn_OK.Enabled = true;
                DtaFilePointer.close(ref fpp);
            }
            if (isOrder) {
                // A group shows the warning icon with a message; all other nodes hide the icon and
                // clear the text.
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Main.getMsg("ATH_BUILD_052", "Gruppe");
            } else {
                error_pb.Visible = false;
                msg_lbl.Text = "";
            }
            // fp is closed under the same condition used when it was opened.
            if (!Ename.isNullOrEmpty(orderEn)) DtaFilePointer.close(ref fp);
            // Clearing the flag lets real user events reach ath_build_renumber_action again.
            m_defaults_is_running = false;
            return;
        }
        #endregion
    }
}
