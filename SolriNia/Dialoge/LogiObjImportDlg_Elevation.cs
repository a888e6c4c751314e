/*
 * Shows a dialog for choosing which imported LogiKal project object to insert and which of its
 * elevations to use, along with the arrangement and view options. All choices are stored through
 * Main.cfgSet: OBJECT, ELEV and ARRANGE under "*LOGI_ELEM_IMPORT*", and VIEW under "*LOGI_ELEM*".
 * Each control event calls ath_logi_elem_import_action with a key. That method writes the
 * configuration, and for the object and elevation keys it calls ath_logi_elem_import_defaults,
 * which reads the configuration back and rebuilds every list and radio button from it. While that
 * rebuild runs, m_defaults_is_running makes the action method ignore the change events it raises.
 * ath_logi_object_elevation_usable sorts each elevation into one of three lists (usable, already
 * inserted, not insertable); the same data is read from the dictionary on every refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    //
    // Importdialog für LogiKal-Projekte (Elementauswahl)
    //
    public class LogiObjImportDlg_Elevation : CplForm
    {
        //
        // Control Instanzen
        //

        private Label lbl_object;
        /// <summary>
        /// Row i matches element i of ath_logi_object_usable(true). That list is rebuilt on every
        /// refresh and in every action call, so list rows only line up with it while the dictionary
        /// order stays the same.
        /// </summary>
        private ListBox lb_object;

        private Label lbl_elevation;
        /// <summary>
        /// MultiExtended selection. Row i always shows element i of the ascending code-3 elevation
        /// list, and the action method relies on that to turn row indices into elevation numbers.
        /// </summary>
        private ListBox lb_elevation;

        private Label lbl_used;
        /// <summary>
        /// Shows the code-2 elevations (already inserted). Selecting a row runs the "used" key,
        /// which returns at once.
        /// </summary>
        private ListBox lb_used;

        private Label lbl_unusable;
        /// <summary>
        /// Shows the code-1 elevations (not insertable). Like lb_used, it is display only; its
        /// "unusable" key does nothing.
        /// </summary>
        private ListBox lb_unusable;

        /// <summary>
        /// Closes the dialog with m_ret = 2 instead of the normal OK/Cancel path.
        /// </summary>
        private Button btn_import;

        private GroupBox gb9;
        /// <summary>
        /// The constructor turns its image off, and DlgInit loads its defaults after the dialog's
        /// own defaults. Its child texts are mapped by literal names in setRscMAP.
        /// </summary>
        private SolriNia.Controls.AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;

        private GroupBox gb7;
        /// <summary>
        /// Writes "VER" to ARRANGE. ath_logi_elem_import_defaults checks it again only if the
        /// stored string matches exactly.
        /// </summary>
        private RadioButton radio_ver;
        /// <summary>
        /// Writes "HOR" to ARRANGE on Click.
        /// </summary>
        private RadioButton radio_hor;
        /// <summary>
        /// Writes "SINGLE" to ARRANGE; this is also the value used when nothing is stored yet.
        /// </summary>
        private RadioButton radio_single;

        private GroupBox gb8;
        /// <summary>
        /// Wired to CheckedChanged, not Click. Its handler writes VIEW = 1 every time the checked
        /// state flips, whichever way it flips.
        /// </summary>
        private RadioButton radio_view1;
        /// <summary>
        /// Also wired to CheckedChanged. It writes VIEW = 0; the defaults routine selects it for
        /// any stored view other than 1.
        /// </summary>
        private RadioButton radio_view0;

        //
        // Felder der Klasse
        //

        // Ausführung einer Programmaktion
        private bool m_action_is_running = false;

        // Liste der erforderlichen Designer-Eigenschaften
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // standard construktor

        #region Initialisierung

        //
        // Konstruktor
        //
        public LogiObjImportDlg_Elevation(IntPtr hWndParent)
        {
            // Creates the controls. It must run before anything below touches a control field.
            InitializeComponent();
            // Inherited flag, set once the controls exist.
            m_isInitialized = true;

            // Set here, before DlgInit calls defaults() on the same control.
            athLogiElemSettingCtrl1.do_image = false;
        }

        //
        // Dialog initialisieren und dabei Ctrl-Texte laden
        //
        public override void DlgInit()
        {
            // Titel laden und setzen
            setFormText("ATH_LOGI_137", "Import LogiKal-Projekt");

            // Hilfe
            m_helpFile = "ATH_LOGI";
            // Combined with m_helpFile, this selects the help page for this dialog.
            m_helpTopic = "ath_logi_elem_import";

            // Textmaps festlegen (fügt auch ToolTip-Texte von den Ctrls hinzu)
            m_bez = "LOGI_OBJ_IMPORT";
            // Fills RSC_MAP and ends with upd("RSC", Controls), so all visible texts are replaced
            // from resources at this point.
            setRscMAP();
            // Only the three standard buttons get help texts.
            setHelpMAP();

            // Defaults setzen und Programm initialisieren
            ath_logi_elem_import_defaults();
            // Runs after the dialog's own defaults have filled the lists, so it works on controls
            // that are already populated.
            athLogiElemSettingCtrl1.defaults();
        }

        //
        // Map für Sprache - Anzuwendende Ressourcen (normaler Text) festlegen
        //
        private void setRscMAP()
        {
            //                     Bez.        Static ID    Default
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            // Each entry pairs a control name with a resource ID and a German fallback text.
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // The labels of the four lists take their texts from these IDs, replacing the designer
            // texts.
            RSC_MAP.Add(new CtrlResourceItem(lbl_object.Name, "ATH_LOGI_138", "Importierte Projekte"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_elevation.Name, "ATH_LOGI_CS_001", "Fertigungsposition"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_used.Name, "ATH_LOGI_139", "Bereits eingefügt"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_unusable.Name, "ATH_LOGI_120", "Einfügen nicht möglich"));
            RSC_MAP.Add(new CtrlResourceItem(btn_import.Name, "ATH_LOGI_121", "Weiteres Projekt importieren"));

            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_LOGI_122", "Anordnung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_single.Name, "ATH_LOGI_123", "Einzeln"));
            RSC_MAP.Add(new CtrlResourceItem(radio_hor.Name, "ATH_LOGI_124", "Reihe horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(radio_ver.Name, "ATH_LOGI_125", "Reihe vertikal"));

            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));

            RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_LOGI_126", "Einstellungen"));

            // These entries address children of the embedded settings control by literal name
            // strings, not through a field here. Renaming those children means editing these
            // strings too.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
            // Reuses the resource ID of the gb8 caption, so both show the same text.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));

            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
            // Shares ATH_LOGI_085 with the element label check box below.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
            //Bez.          ID            Default
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));

            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
            // Same resource ID as the dimension check box above.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_frame_label", "ATH_LOGI_116", "Einsätze"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_BIM_005", "Füllungen"));

            // Alle Controltexte aktualisieren
            upd("RSC", Controls);
        }

        //
        // Map für Sprache - Anzuwendende Ressourcen (Hilfe) festlegen
        //
        private void setHelpMAP()
        {
            //                 Bez.       ID             Default
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            // OK and Cancel get texts describing how drawing changes are kept or discarded.
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            // Help button text; the topic it opens is set in DlgInit.
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #endregion

        #region Callback

        /// <summary>
        /// There is no local guard. When ath_logi_elem_import_defaults sets SelectedIndex, the
        /// action method itself returns because m_defaults_is_running is set.
        /// </summary>
        private void lb_object_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("object");
        }

        /// <summary>
        /// m_action_is_running is true while the action method reapplies the selection with
        /// SetSelected. This check stops each of those calls from starting the action again.
        /// </summary>
        private void lb_elevation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_action_is_running)
                ath_logi_elem_import_action("elevation");
        }

        /// <summary>
        /// Routed for symmetry only; the action branch returns without effect.
        /// </summary>
        private void lb_used_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("used");
        }

        /// <summary>
        /// Same as lb_used: the "unusable" key ends the action without effect.
        /// </summary>
        private void lb_unusable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("unusable");
        }

        /// <summary>
        /// Triggers the "import" branch, which sets m_ret and closes the dialog.
        /// </summary>
        private void btn_import_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("import");
        }

        /// <summary>
        /// The Click event fires only on user clicks. Checked changes made by the defaults routine
        /// do not reach this handler.
        /// </summary>
        private void radio_single_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("single");
        }

        /// <summary>
        /// Stores "HOR"; the radio group shows the new state itself, so no refresh follows.
        /// </summary>
        private void radio_hor_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("hor");
        }

        /// <summary>
        /// Stores "VER" without reloading the lists.
        /// </summary>
        private void radio_ver_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("ver");
        }

        /// <summary>
        /// Because the event is CheckedChanged, this also runs when view1 is checked and view0
        /// becomes unchecked.
        /// </summary>
        private void radio_view0_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("view0");
        }

        /// <summary>
        /// Runs on every checked-state change of radio_view1, including the automatic uncheck
        /// caused by checking view0.
        /// </summary>
        private void radio_view1_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("view1");
        }

        #endregion

        #region Private

        //
        // Programmaktionen
        //
        private void ath_logi_elem_import_action(string key)
        {
            // Aktion ignorieren falls "default"-Routine der Felder im Hintergrund läuft
            if (m_defaults_is_running) return;

            // PROZEDUR:

            // Benutzbare LogiKal-Objekte feststellen
            Ename[] object_enames = ath_logi_object_usable(true);

            // Aktuell gewaehltes LogiKal-Objekt zu Programmbehandlung festlegen (Defaulteinstellung des Ladens)
            Ename object_ename = new Ename();
            // Reads the last stored object. If it is not among the current usable objects, the
            // first usable one is taken instead. If there are none, the stored value is kept.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
            if (!CplArray.Contains(object_enames, object_ename) && object_enames.Length > 0) object_ename = object_enames[0];

            // Alle Fertigungspositionen des LogiKal-Objektes die benutzbar sind
            int[] elevation_list = ath_logi_object_elevation_usable(object_ename, 3);

            // Objekt aendern
            if (key == "object")
            {
                // Geaenderten Index des LogiKal-Objektes
                int object_index = -1;
                // The value is -1 when the list has no selection, for example after Items.Clear.
                object_index = lb_object.SelectedIndex;

                // Geaenderte Entitaet des LogiKal-Project-Objektes
                Ename object_ename_new = new Ename();
                // Maps the row to the entity by position in object_enames. With -1 an empty Ename
                // is stored, and the defaults routine then falls back to the first usable object.
                if (object_index != -1) object_ename_new = object_enames[object_index];

                // Objekt-Konfiguration
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, object_ename_new);
                // Resets the stored elevation choice so the new object does not inherit numbers
                // from the previous one. An empty choice makes the defaults routine select all
                // usable elevations.
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, null);

                // Defaulteinstellungen laden
                ath_logi_elem_import_defaults();
            }

            // Element / Fertigungsposition aendern
            else if (key == "elevation")
            {
                // Ausgewaehlte benutzbare Elemente/Fertigungspositionen des ausgewaehlten LogiKal-Projektes
                int[] lb_sel = new int[lb_elevation.SelectedIndices.Count];
                // Snapshot of the selected row indices. The reselect loop below walks this copy
                // instead of the live collection.
                lb_elevation.SelectedIndices.CopyTo(lb_sel, 0);

                // Zu importierende Elemente/Fertigungspositionen feststellen
                int[] elevation_to_import = new int[0];
                // Turns rows into elevation numbers through elevation_list, which is the same
                // code-3 list that filled lb_elevation. Example: elevation_list {2,5,9} with rows
                // {0,2} selected gives {2,9}.
                foreach (int i in lb_sel) elevation_to_import = CplArray.Append(elevation_to_import, elevation_list[i]);
                Array.Sort(elevation_to_import);

                // Aktion ausfuehren lassen und Element-Auswahlindizes in Programmschablone abspeichern
                m_action_is_running = true;
                // SetSelected raises SelectedIndexChanged on each call. The flag set just before
                // makes lb_elevation_SelectedIndexChanged skip the action so it does not re-enter.
                foreach (int i in lb_sel) lb_elevation.SetSelected(i, true);
                m_action_is_running = false;

                // Elemente/Fertigungspositionen zu Programmbehandlung abspeichern
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, elevation_to_import);

                // Defaulteinstellungen laden
                ath_logi_elem_import_defaults();
            }

            // Benutzte Elemente
            else if (key == "used")
            {
                // Returns before the defaults reload; the list is display only.
                return;
            }

            // Unbenutzbare Elemente
            else if (key == "unusable")
            {
                // Same as "used": nothing is stored and nothing is refreshed.
                return;
            }

            // Import eines weiteren Objektes durchführen
            else if (key == "import")
            {
                // Dialog in spezielles Format verwandeln
                m_ret = 2;

                // Dialog beenden
                this.Close();
            }

            // Anordnung - Einzeln
            else if (key == "single")
            {
                // Only the configuration changes. The lists are not rebuilt, because the
                // arrangement does not affect them.
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "SINGLE");
            }

            // Anordnung - Reihe horizontal
            else if (key == "hor")
            {
                // Row arrangement along the horizontal, stored as "HOR".
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "HOR");
            }

            // Anordnung - Reihe vertikal
            else if (key == "ver")
            {
                // Stored as "VER"; ath_logi_elem_import_defaults maps it back to radio_ver.
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "VER");
            }

            // Ansicht = Innenansicht
            else if (key == "view0")
            {
                // Unlike the other settings here, VIEW is kept under "*LOGI_ELEM*" rather than
                // "*LOGI_ELEM_IMPORT*".
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 0);
            }

            // Ansicht = Aussenansicht
            else if (key == "view1")
            {
                // Value 1 is outer view; the defaults routine treats every other stored value as
                // inner view.
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 1);
            }
        }

        //
        // Defaulteinstellungen laden
        //
        private void ath_logi_elem_import_defaults()
        {
            // Defaulteinstellungsroutine wird ausgefuehrt
            m_defaults_is_running = true;

            // PROZEDUR:

            // Nutzbare LogiKal-Objekte feststellen
            Ename[] object_enames = ath_logi_object_usable(true);

            // Programm-Registrierung
            Ename object_ename = new Ename();
            // ret_obj says whether an object is known. It is true if a stored value exists or a
            // fallback object is taken below. It controls opening the data, enabling the object
            // list and enabling OK.
            bool ret_obj = Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
            if (!CplArray.Contains(object_enames, object_ename) && object_enames.Length > 0)
            {
                // Falls back to the first usable object when the stored one is gone or was never
                // set. The fallback also counts as a resolved object.
                object_ename = object_enames[0];
                ret_obj = true;
            }

            // Definition Hauptobjektsdaten
            DtaFilePointer c_fptr_object = new DtaFilePointer();
            // Without a resolved object, the lobjGet calls further down run on this
            // default-constructed pointer, and the pointer is not closed at the end.
            if (ret_obj) c_fptr_object = DtaFilePointer.open(DtaType.DICT, DtaFilePointer.kReadWrite, object_ename, null);

            // Nutzbare Elemente ermitteln
            int[] used_elevation_list = ath_logi_object_elevation_usable(object_ename, 3);

            // Programm-Registrierung Fertigungs-/Element-Zustände (der nutzbaren LogiKal-Projekt-Elementen)
            int[] registered_elevation = new int[0];
            // Starts empty; the stored selection may include elevations that have become inserted
            // or invalid since it was saved.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, ref registered_elevation);

            // Definition der Fertigungs-/Element-Zustände
            int[] used_list = ath_logi_object_elevation_usable(object_ename, 2);
            // Codes 3, 2 and 1 give non-overlapping lists of elevations; see
            // ath_logi_object_elevation_usable.
            int[] unusable_list = ath_logi_object_elevation_usable(object_ename, 1);

            // Programm-Registrierung Einsetz-Anordnung
            string arrange = "SINGLE";
            // "SINGLE" is kept when no arrangement is stored.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, ref arrange);

            // Programm-Registrierung Ansicht
            int view = 0;
            // View 0 (inner) is kept when nothing is stored.
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);

            // Auf ungenutzte Elemente zurechtrücken falls noetig
            for (int i = registered_elevation.Length - 1; i >= 0; i--)
            {
                // Walks backwards so that RemoveAt does not shift entries still to be checked.
                // Example: stored {2,5,9} and usable {2,9} gives {2,9}.
                if (!CplArray.Contains(used_elevation_list, registered_elevation[i]))
                    registered_elevation = CplArray.RemoveAt(registered_elevation, i);
            }

            // Falls Elementfertigungsposition leer alle nutzbaren neu anzeigen
            registered_elevation = (registered_elevation.Length == 0) ? used_elevation_list : registered_elevation;

            // Objekt-Konfiguration
            Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, object_ename);
            // Writes the resolved object and the pruned selection back, so the next action call
            // reads consistent values. An empty selection is stored as null.
            Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, (registered_elevation.Length > 0) ? registered_elevation : null);

            //
            // Programm erstellen
            //

            // Benutzbare LogiKal-Projekt-Objekte
            lb_object.Items.Clear();
            // Row index of the resolved object in the new list, or -1 when it is not listed.
            int available = -1;
            for (int i = 0; i < object_enames.Length; i++)
            {
                lb_object.Items.Add(LogiOfferRestoreDlg.ath_logi_object_txt(object_enames[i]));
                // Matches the resolved object to its row by Ename equality.
                if (object_ename.Equals(object_enames[i])) available = i;
            }
            // When there are no usable objects but a stored object was found, the list stays
            // enabled with nothing selected.
            if (ret_obj)
            {
                lb_object.Enabled = true;
                // Setting the index raises SelectedIndexChanged. The action method drops that
                // event because m_defaults_is_running is still true.
                if (available != -1) lb_object.SelectedIndex = available;
            }
            else
            {
                // Without any resolved object the list cannot be used.
                lb_object.Enabled = false;
            }

            // Nutzbare Elemente / Fertigungspositionen
            int[] registered_elevation_sel = new int[0];
            // Clearing resets the selection. Rows are then added in the order of
            // used_elevation_list, so row i is elevation used_elevation_list[i].
            lb_elevation.Items.Clear();
            for (int i = 0; i < used_elevation_list.Length; i++)
            {
                int nbr = 0;
                // Reads the count, name and label of the elevation from the project data. The
                // defaults 0 and "" remain when an entry is missing.
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_elevation_list[i], "NBR" }, ref nbr);
                string elem_name = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_elevation_list[i], "NAME" }, ref elem_name);
                string label = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_elevation_list[i], "LABEL" }, ref label);
                // Row text is count, "x", tab, name, tab, label; a count of 3 gives "3x" in the
                // first column.
                lb_elevation.Items.Add(nbr.ToString() + "x" + "\t" + elem_name + "\t" + label);
                // Collects the row index to select. IndexOf returns i here unless the same number
                // appears earlier in the list.
                if (CplArray.Contains(registered_elevation, used_elevation_list[i]))
                    registered_elevation_sel = CplArray.Append(registered_elevation_sel, CplArray.IndexOf(used_elevation_list, used_elevation_list[i]));
            }
            // Selection is cleared, then rebuilt from registered_elevation_sel. The resulting
            // events reach the action method and are ignored there.
            if (used_elevation_list.Length > 0)
            {
                // Clears any selection left from the cleared items before reapplying the stored
                // choice.
                lb_elevation.SelectedItems.Clear();
                foreach (int i in registered_elevation_sel) lb_elevation.SetSelected(i, true);
                lb_elevation.Enabled = true;
            }
            else
            {
                // An empty usable list disables the list; OK is disabled below in the same case.
                lb_elevation.Enabled = false;
            }

            // Bereits benutzte Elemente / Fertigungspositionen
            lb_used.Items.Clear();
            // Lists the inserted elevations, using the same row format as lb_elevation.
            for (int i = 0; i < used_list.Length; i++)
            {
                int nbr = 0;
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_list[i], "NBR" }, ref nbr);
                string elem_name = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_list[i], "NAME" }, ref elem_name);
                string label = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", used_list[i], "LABEL" }, ref label);
                // Same row format as the usable list: count, "x", then name and label separated by
                // tabs.
                lb_used.Items.Add(nbr.ToString() + "x" + "\t" + elem_name + "\t" + label);
            }
            // Enabled only when it has rows; its selection has no effect.
            lb_used.Enabled = (used_list.Length > 0) ? true : false;

            // Unzulässige Elemente / Fertigungspositionen
            lb_unusable.Items.Clear();
            // Lists the elevations that cannot be inserted, read from the same object data.
            for (int i = 0; i < unusable_list.Length; i++)
            {
                int nbr = 0;
                c_fptr_object.lobjGet(new object[] { "ELEVATION", unusable_list[i], "NBR" }, ref nbr);
                string elem_name = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", unusable_list[i], "NAME" }, ref elem_name);
                string label = "";
                c_fptr_object.lobjGet(new object[] { "ELEVATION", unusable_list[i], "LABEL" }, ref label);
                lb_unusable.Items.Add(nbr.ToString() + "x" + "\t" + elem_name + "\t" + label);
            }
            // Disabled when every XREC elevation is valid.
            lb_unusable.Enabled = (unusable_list.Length > 0) ? true : false;

            // Anordnung
            radio_single.Checked = false;
            // All three are cleared first, so an unknown stored string leaves no arrangement
            // checked.
            radio_hor.Checked = false;
            radio_ver.Checked = false;
            // Matching is exact and case-sensitive against the values written by the radio
            // handlers.
            if (arrange == "SINGLE") radio_single.Checked = true;
            else if (arrange == "HOR") radio_hor.Checked = true;
            else if (arrange == "VER") radio_ver.Checked = true;

            // Ansicht
            radio_view0.Checked = false;
            // Changing Checked fires CheckedChanged on both view buttons. The action method
            // ignores them while m_defaults_is_running is true.
            radio_view1.Checked = false;
            if (view == 1)
            {
                // Stored value 1 selects the outer view.
                radio_view1.Checked = true;
            }
            else
            {
                // Every other value, including the default 0, selects the inner view.
                radio_view0.Checked = true;
            }

            // Einsetzen-Button benutzbar-Zustand setzen
            btn_OK.Enabled = (ret_obj && used_elevation_list.Length > 0) ? true : false;

            // Objektdaten schliessen
            if (ret_obj) DtaFilePointer.close(ref c_fptr_object);

            // Defaulteinstellungsroutine ist beendet
            m_defaults_is_running = false;
        }

        //
        // Nutzbare LogiKal-Objekte (einsetzbereit) feststellen
        //
        private Ename[] ath_logi_object_usable(bool all)
        {
            // Erzeugen eine Liste von den nutzbaren Objekten
            Ename[] c_object_usable = new Ename[0];

            // Zu erstellende Objektenitaet
            Ename obj_enameTmp = new Ename();

            // Erstellen eine Liste der im Netzwerk Eintragungen "LOGI_OFFER"
            string[] c_object_all_dname_list = Main.dictDir("LOGI_OFFER");
            // Each name listed under "LOGI_OFFER" is resolved to its dictionary entity and opened.
            // The entity is kept if at least one of its elevations passes the test below.
            foreach (string c_object_all_dname in c_object_all_dname_list)
            {
                // DIctionary-Eintragung von "LOGI_OFFER" übertragen in eine Entität
                obj_enameTmp = Main.dictObj(new string[] { "LOGI_OFFER", c_object_all_dname });

                // Datei öffnen
                DtaFilePointer c_fptr_object = DtaFilePointer.open(DtaType.DICT, DtaFilePointer.kReadWrite, obj_enameTmp, null);

                // Zugriffsberechtigung
                bool b_int = false;

                // Element-Fertigungsinfo ermitteln
                DataKey c_data_key = new DataKey();
                // Looks up the "ELEVATION" subtree, whose keys are the elevation identifiers.
                c_data_key.set("ELEVATION");
                // Entries that cannot be opened are never added to the result.
                if (c_fptr_object != null)
                {
                    // A missing ELEVATION item leaves the key list empty, so the object is not
                    // added.
                    DataItem c_data_item = c_fptr_object.get(c_data_key);
                    object[] x_el_list = new object[0];
                    if (c_data_item != null) c_data_item.getKeyList(ref x_el_list);
                    // Empty-string keys are removed before the keys are used as elevation
                    // identifiers.
                    x_el_list = CplArray.Remove(x_el_list, "");

                    // Alle Elemente/Fertigungen des LogiKal-Projektes überprüfen
                    for (int col_i = 0; col_i < x_el_list.Length; col_i++)
                    {
                        // Zeichnungsinformation für einzelne Fertigungsposition feststellen
                        bool is_row_structure_ent = false;
                        // Elevations without an XREC entry are skipped and never make the object
                        // usable.
                        bool is_bound = false;
                        Ename c_data_ename_info = new Ename();
                        // XREC holds the entity of the elevation's own info dictionary, which is
                        // opened next.
                        if (c_fptr_object.get(new object[] { "ELEVATION", x_el_list[col_i], "XREC" }, ref c_data_ename_info))
                        {
                            // Fertigungsinfo-Chunk-Datei öffnen
                            object[] x_el_info_list = new object[0];
                            // If it cannot be opened, the key list stays empty, and both flags
                            // below stay false.
                            DtaFilePointer c_fptr_info2 = DtaFilePointer.open(DtaType.DICT, DtaFilePointer.kReadWrite, c_data_ename_info, null);
                            if (c_fptr_info2 != null)
                            {
                                // A null key reads the root item, whose keys name the chunks
                                // stored for this elevation.
                                DataItem c_data_item2 = c_fptr_info2.get(null);
                                if (c_data_item2 != null) c_data_item2.getKeyList(ref x_el_info_list);
                                x_el_info_list = CplArray.Remove(x_el_info_list, "");
                            }
                            // XML marks a structured elevation and BLOB a bound one. Both are
                            // presence checks on the root keys.
                            is_row_structure_ent = CplArray.Contains(x_el_info_list, "XML");
                            is_bound = CplArray.Contains(x_el_info_list, "BLOB");

                            //
                            // Sind im Netzwerk Original-Objekte vorhanden?
                            //

                            // Liste der eingefügten Elemente/Fertigungspositionen aufstellen (ohne ungültige Einträge)
                            Ename[] c_data_ename_list = new Ename[0];
                            // INSERT lists entities placed from this elevation. Entries whose
                            // objectType lookup fails are removed, walking backwards so indices
                            // stay valid.
                            c_fptr_object.get(new object[] { "ELEVATION", x_el_list[col_i], "INSERT" }, ref c_data_ename_list);
                            for (int k = c_data_ename_list.Length - 1; k >= 0; k--)
                            {
                                string ent_name = "";
                                // The lookup result in ent_name is not used; only success or
                                // failure counts.
                                if (!Main.objectType(c_data_ename_list[k], ref ent_name)) c_data_ename_list = CplArray.RemoveAt(c_data_ename_list, k);
                            }

                            // Werden im Netzwerk die eingefügten Objekte dargestellt
                            bool is_exist = (c_data_ename_list.Length > 0) ? true : false;

                            // Definition Begrenzungsbox der Fertigungspositionsansicht holen
                            VertexArray c_data_bound = new VertexArray();
                            // After this, the object is usable if any elevation has XML and all is
                            // true. Otherwise an elevation needs XML, BLOB, non-empty bounds and
                            // no remaining insert. b_int stays true once set. Both calls here pass
                            // true.
                            if (c_fptr_info2 != null) c_fptr_info2.get("BOUNDS", ref c_data_bound);

                            // Datei wird geschlossen
                            DtaFilePointer.close(ref c_fptr_info2);

                            // Ist es benutzbar
                            b_int = b_int || (all && is_row_structure_ent) || (is_row_structure_ent && is_bound != false && c_data_bound.len() > 0 && !is_exist);
                        }
                    }

                    // Benutzbarkeitszustand abspeichern
                    if (b_int) c_object_usable = CplArray.Append(c_object_usable, obj_enameTmp);
                }
                // Each dictionary opened in this loop is closed before the next name is handled.
                DtaFilePointer.close(ref c_fptr_object);
            }

            // Zurückgabewert
            return c_object_usable;
        }

        //
        // Nutzbare Elemente/Fertigungspositionen (einsetzbereit) des ausgewaehltes LogiKal-Objektes feststellen
        //
        private int[] ath_logi_object_elevation_usable(Ename obj_ename, int code)
        {
            // Erzeugen Liste der nutzbaren Elemente/Fertigungspositionen
            int[] elev_usable = new int[0];

            // Falls es das LogiKal-Objekt nicht gibt
            if (obj_ename == null) return null;

            // Datei oeffnen
            DtaFilePointer c_fptr_object = DtaFilePointer.open(DtaType.DICT, DtaFilePointer.kReadWrite, obj_ename, null);
            // Returns an empty list when the object cannot be opened; a null object returns null
            // just above.
            if (c_fptr_object == null) return elev_usable;

            // Element-Fertigungsinfo ermitteln
            DataItem c_data_item = c_fptr_object.get("ELEVATION");
            object[] x_el_list = new object[0];
            // A missing ELEVATION item leaves the key list empty, so the result is empty.
            if (c_data_item != null) c_data_item.getKeyList(ref x_el_list);
            // Empty-string keys are dropped before the keys are cast to int when they are
            // collected.
            x_el_list = CplArray.Remove(x_el_list, "");

            // Alle Elemente/Fertigungen des LogiKal-Projektes überprüfen
            for (int col_i = 0; col_i < x_el_list.Length; col_i++)
            {
                // Zeichnungsinformation für einzelne Fertigungsposition feststellen
                bool is_row_structure_ent = false;
                bool is_bound = false;
                Ename c_data_ename_info = new Ename();
                // Elevations without XREC fall into no list at all, not even the code-1 list.
                if (c_fptr_object.get(new object[] { "ELEVATION", x_el_list[col_i], "XREC" }, ref c_data_ename_info))
                {
                    // Fertigungsinfo-Chunk-Datei öffnen
                    object[] x_el_info_list = new object[0];
                    // If the info dictionary cannot be opened, both flags stay false, and the
                    // elevation counts as not insertable under code 1.
                    DtaFilePointer c_fptr_info2 = DtaFilePointer.open(DtaType.DICT, DtaFilePointer.kReadWrite, c_data_ename_info, null);
                    if (c_fptr_info2 != null)
                    {
                        DataItem c_data_item2 = c_fptr_info2.get(null);
                        if (c_data_item2 != null) c_data_item2.getKeyList(ref x_el_info_list);
                        // Removes empty-string keys from the chunk names before the XML and BLOB
                        // checks.
                        x_el_info_list = CplArray.Remove(x_el_info_list, "");
                    }
                    is_row_structure_ent = CplArray.Contains(x_el_info_list, "XML");
                    // BLOB presence is the second validity condition, next to XML presence.
                    is_bound = CplArray.Contains(x_el_info_list, "BLOB");

                    // Definition Begrenzungsbox der Fertigungspositionsansicht holen
                    VertexArray c_data_bound = new VertexArray();
                    // Bounds stay empty when the info dictionary is missing or has no BOUNDS;
                    // len() == 0 then marks the elevation invalid.
                    if (c_fptr_info2 != null) c_fptr_info2.get("BOUNDS", ref c_data_bound);

                    // Datei wird geschlossen
                    DtaFilePointer.close(ref c_fptr_info2);

                    //
                    // Sind im Netzwerk Original-Objekte vorhanden?
                    //

                    // Liste der eingefügten Elemente/Fertigungspositionen aufstellen (ohne ungültige Einträge)
                    Ename[] c_data_ename_list = new Ename[0];
                    // Same INSERT pruning as in ath_logi_object_usable. is_exist is true when at
                    // least one inserted entity still resolves.
                    c_fptr_object.get(new object[] { "ELEVATION", x_el_list[col_i], "INSERT" }, ref c_data_ename_list);
                    for (int k = c_data_ename_list.Length - 1; k >= 0; k--)
                    {
                        string ent_name = "";
                        // Entities whose type lookup fails are removed, walking from the end so
                        // indices stay valid.
                        if (!Main.objectType(c_data_ename_list[k], ref ent_name)) c_data_ename_list = CplArray.RemoveAt(c_data_ename_list, k);
                    }

                    // Werden im Netzwerk die eingefügten Objekte dargestellt
                    bool is_exist = (c_data_ename_list.Length > 0) ? true : false;

                    // Ist es benutzbar, benutzte, unzulässiege Elemente feststellen
                    if (code == 3)
                    {
                        // Benutzbare Elemente zusammentragen
                        if ((is_row_structure_ent && is_bound != false && c_data_bound.len() > 0) && !is_exist)
                            elev_usable = CplArray.InsertAt(elev_usable, 0, (int)x_el_list[col_i]);
                    }

                    // Benutzte Elemente zusammentragen
                    else if (code == 2)
                    {
                        // A valid elevation has XML, BLOB and non-empty bounds. Code 3 takes valid
                        // elevations without a live insert, code 2 valid ones with one, and code 1
                        // every invalid one, so the three lists never share an elevation.
                        if ((is_row_structure_ent && is_bound != false && c_data_bound.len() > 0) && is_exist)
                            elev_usable = CplArray.InsertAt(elev_usable, 0, (int)x_el_list[col_i]);
                    }

                    // Unzulässige Elemente zusammentragen
                    else if (code == 1)
                    {
                        // Invalid elevations are listed whatever their insert state.
                        if (!is_row_structure_ent || is_bound == false || c_data_bound.len() == 0)
                            elev_usable = CplArray.InsertAt(elev_usable, 0, (int)x_el_list[col_i]);
                    }

                    // Alle Zeichneleme zusammentragen
                    else
                    {
                        // Any other code returns every elevation that has XREC. Keys must be boxed
                        // ints, or the cast throws.
                        elev_usable = CplArray.InsertAt(elev_usable, 0, (int)x_el_list[col_i]);
                    }
                }
            }

            // Datei schliessen
            DtaFilePointer.close(ref c_fptr_object);

            // Zurückgabewert
            Array.Sort(elev_usable);
            // InsertAt(0) builds the list in reverse, and the sort before this return makes it
            // ascending. Keys 2, 5, 9 become {9,5,2} and then {2,5,9}. Row order in lb_elevation
            // depends on this.
            return elev_usable;
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Die Methode DISPOSE überschreibt die gleichnamige Methode der Basisklasse, um angegebene Ressourcen zu bereinigen.   
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // TRUE falls verwaltete Ressourcen entsorgt werden sollen
            if (disposing && (components != null)) 
            { 
                // Only the designer container is disposed here; the base class handles the rest.
                components.Dispose();
            } 
        
            // Basismethode aufrufen
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
        /// nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiObjImportDlg_Elevation));
            this.lbl_object = new System.Windows.Forms.Label();
            this.lb_object = new System.Windows.Forms.ListBox();
            this.lbl_elevation = new System.Windows.Forms.Label();
            this.lb_elevation = new System.Windows.Forms.ListBox();
            this.lbl_used = new System.Windows.Forms.Label();
            this.lb_used = new System.Windows.Forms.ListBox();
            this.lbl_unusable = new System.Windows.Forms.Label();
            this.lb_unusable = new System.Windows.Forms.ListBox();
            this.btn_import = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.athLogiElemSettingCtrl1 = new SolriNia.Controls.AthLogiElemElevationSettingCtrl();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.radio_ver = new System.Windows.Forms.RadioButton();
            this.radio_hor = new System.Windows.Forms.RadioButton();
            this.radio_single = new System.Windows.Forms.RadioButton();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(578, 551);
            this.panel4.TabIndex = 0;
            // 
            // lbl_object
            // 
            this.lbl_object.AutoSize = true;
            this.lbl_object.Location = new System.Drawing.Point(9, 16);
            this.lbl_object.Name = "lbl_object";
            this.lbl_object.Size = new System.Drawing.Size(98, 13);
            this.lbl_object.TabIndex = 1;
            this.lbl_object.Text = "Importierte Projekte";
            // 
            // lb_object
            // 
            this.lb_object.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_object.FormattingEnabled = true;
            this.lb_object.Location = new System.Drawing.Point(9, 34);
            this.lb_object.Name = "lb_object";
            this.lb_object.Size = new System.Drawing.Size(380, 95);
            this.lb_object.TabIndex = 2;
            this.lb_object.SelectedIndexChanged += new System.EventHandler(this.lb_object_SelectedIndexChanged);
            // 
            // lbl_elevation
            // 
            this.lbl_elevation.AutoSize = true;
            this.lbl_elevation.Location = new System.Drawing.Point(9, 138);
            this.lbl_elevation.Name = "lbl_elevation";
            this.lbl_elevation.Size = new System.Drawing.Size(92, 13);
            this.lbl_elevation.TabIndex = 3;
            this.lbl_elevation.Text = "Fertigungsposition";
            // 
            // lb_elevation
            // 
            this.lb_elevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_elevation.FormattingEnabled = true;
            this.lb_elevation.Location = new System.Drawing.Point(9, 156);
            this.lb_elevation.Name = "lb_elevation";
            this.lb_elevation.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_elevation.Size = new System.Drawing.Size(380, 95);
            this.lb_elevation.TabIndex = 4;
            this.lb_elevation.SelectedIndexChanged += new System.EventHandler(this.lb_elevation_SelectedIndexChanged);
            // 
            // lbl_used
            // 
            this.lbl_used.AutoSize = true;
            this.lbl_used.Location = new System.Drawing.Point(9, 265);
            this.lbl_used.Name = "lbl_used";
            this.lbl_used.Size = new System.Drawing.Size(86, 13);
            this.lbl_used.TabIndex = 5;
            this.lbl_used.Text = "Bereits eingefügt";
            // 
            // lb_used
            // 
            this.lb_used.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_used.FormattingEnabled = true;
            this.lb_used.Location = new System.Drawing.Point(9, 283);
            this.lb_used.Name = "lb_used";
            this.lb_used.Size = new System.Drawing.Size(380, 95);
            this.lb_used.TabIndex = 6;
            this.lb_used.SelectedIndexChanged += new System.EventHandler(this.lb_used_SelectedIndexChanged);
            // 
            // lbl_unusable
            // 
            this.lbl_unusable.AutoSize = true;
            this.lbl_unusable.Location = new System.Drawing.Point(6, 392);
            this.lbl_unusable.Name = "lbl_unusable";
            this.lbl_unusable.Size = new System.Drawing.Size(114, 13);
            this.lbl_unusable.TabIndex = 7;
            this.lbl_unusable.Text = "Einfügen nicht möglich";
            // 
            // lb_unusable
            // 
            this.lb_unusable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_unusable.FormattingEnabled = true;
            this.lb_unusable.Location = new System.Drawing.Point(6, 410);
            this.lb_unusable.Name = "lb_unusable";
            this.lb_unusable.Size = new System.Drawing.Size(383, 95);
            this.lb_unusable.TabIndex = 8;
            this.lb_unusable.SelectedIndexChanged += new System.EventHandler(this.lb_unusable_SelectedIndexChanged);
            // 
            // btn_import
            // 
            this.btn_import.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_import.Location = new System.Drawing.Point(6, 518);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(383, 23);
            this.btn_import.TabIndex = 9;
            this.btn_import.Text = "Weiteres Projekt importieren";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // gb9
            // 
            this.gb9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb9.Controls.Add(this.athLogiElemSettingCtrl1);
            this.gb9.Location = new System.Drawing.Point(400, 114);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(408, 427);
            this.gb9.TabIndex = 10;
            this.gb9.TabStop = false;
            this.gb9.Text = "Einstellungen";
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(8, 17);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(394, 404);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            // 
            // gb7
            // 
            this.gb7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb7.Controls.Add(this.radio_ver);
            this.gb7.Controls.Add(this.radio_hor);
            this.gb7.Controls.Add(this.radio_single);
            this.gb7.Location = new System.Drawing.Point(400, 12);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(408, 45);
            this.gb7.TabIndex = 11;
            this.gb7.TabStop = false;
            this.gb7.Text = "Anordnung";
            // 
            // radio_ver
            // 
            this.radio_ver.AutoSize = true;
            this.radio_ver.Location = new System.Drawing.Point(278, 19);
            this.radio_ver.Name = "radio_ver";
            this.radio_ver.Size = new System.Drawing.Size(90, 17);
            this.radio_ver.TabIndex = 2;
            this.radio_ver.TabStop = true;
            this.radio_ver.Text = "Reihe vertikal";
            this.radio_ver.UseVisualStyleBackColor = true;
            this.radio_ver.Click += new System.EventHandler(this.radio_ver_Click);
            // 
            // radio_hor
            // 
            this.radio_hor.AutoSize = true;
            this.radio_hor.Location = new System.Drawing.Point(130, 19);
            this.radio_hor.Name = "radio_hor";
            this.radio_hor.Size = new System.Drawing.Size(101, 17);
            this.radio_hor.TabIndex = 1;
            this.radio_hor.TabStop = true;
            this.radio_hor.Text = "Reihe horizontal";
            this.radio_hor.UseVisualStyleBackColor = true;
            this.radio_hor.Click += new System.EventHandler(this.radio_hor_Click);
            // 
            // radio_single
            // 
            this.radio_single.AutoSize = true;
            this.radio_single.Location = new System.Drawing.Point(24, 19);
            this.radio_single.Name = "radio_single";
            this.radio_single.Size = new System.Drawing.Size(59, 17);
            this.radio_single.TabIndex = 0;
            this.radio_single.TabStop = true;
            this.radio_single.Text = "Einzeln";
            this.radio_single.UseVisualStyleBackColor = true;
            this.radio_single.Click += new System.EventHandler(this.radio_single_Click);
            // 
            // gb8
            // 
            this.gb8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb8.Controls.Add(this.radio_view1);
            this.gb8.Controls.Add(this.radio_view0);
            this.gb8.Location = new System.Drawing.Point(400, 63);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(408, 45);
            this.gb8.TabIndex = 12;
            this.gb8.TabStop = false;
            this.gb8.Text = "Ansicht";
            // 
            // radio_view1
            // 
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(212, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.CheckedChanged += new System.EventHandler(this.radio_view1_Click);
            // 
            // radio_view0
            // 
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(24, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.CheckedChanged += new System.EventHandler(this.radio_view0_Click);
            // 
            // LogiObjImportDlg_Elevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 587);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb7);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.lbl_unusable);
            this.Controls.Add(this.lb_unusable);
            this.Controls.Add(this.lbl_used);
            this.Controls.Add(this.lb_used);
            this.Controls.Add(this.lbl_elevation);
            this.Controls.Add(this.lb_elevation);
            this.Controls.Add(this.lbl_object);
            this.Controls.Add(this.lb_object);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(836, 625);
            this.Name = "LogiObjImportDlg_Elevation";
            this.Text = "Import LogiKal-Projekt ";
            this.Controls.SetChildIndex(this.lb_object, 0);
            this.Controls.SetChildIndex(this.lbl_object, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lb_elevation, 0);
            this.Controls.SetChildIndex(this.lbl_elevation, 0);
            this.Controls.SetChildIndex(this.lb_used, 0);
            this.Controls.SetChildIndex(this.lbl_used, 0);
            this.Controls.SetChildIndex(this.lb_unusable, 0);
            this.Controls.SetChildIndex(this.lbl_unusable, 0);
            this.Controls.SetChildIndex(this.btn_import, 0);
            this.Controls.SetChildIndex(this.gb9, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb8, 0);
            this.panel4.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
