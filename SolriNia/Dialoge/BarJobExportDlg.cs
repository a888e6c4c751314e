/*
 * Edits bar job export settings and hands back a scope choice through m_ret. Every value lives in
 * the Cpl_Net config store, the dialog's own keys under "*JOB_EXPORT*" and unit and distances
 * under "JOB","BAR". Each control event passes a string key to one of three action methods. These
 * read the config, write the one changed value and usually call the matching defaults method,
 * which refills that side of the dialog from config. Both defaults methods raise
 * m_defaults_is_running while they fill controls, and every action method returns at once while it
 * is set, so filling controls never writes back. DlgInit must run after construction to choose the
 * first tab and fill it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// m_ret is set only by the three scope controls: 5 for the whole drawing, and 6 for the area
    /// radio or the select button. Each of them also closes the dialog at once, while every other
    /// control only changes config and leaves the dialog open.
    /// </summary>
    public class BarJobExportDlg : SolriNia.Basics.CplForm
    {
        #region Initialisierung

        /// <summary>
        /// Holds the scope choice and the component list. It is enabled while the export tab is
        /// filled and disabled while the options tab is filled.
        /// </summary>
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton radio_all;
        private System.Windows.Forms.Label lbl_msg;
        /// <summary>
        /// Shown together with lbl_msg only while BT holds no keys.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_error;
        /// <summary>
        /// Rows are rebuilt in BT_LST key order, and a row index is used directly as a key index.
        /// MultiExtended selection lets several components be picked at once.
        /// </summary>
        private System.Windows.Forms.ListBox lb_bt_lst;
        private System.Windows.Forms.Label lbl_bt_lst;
        /// <summary>
        /// Shows the number of AXL entries followed by a localised word.
        /// </summary>
        private System.Windows.Forms.Label lbl_axis;
        private System.Windows.Forms.Button btn_select;
        private System.Windows.Forms.RadioButton radio_area;
        /// <summary>
        /// Tab page 0 is export and page 1 is options. The visible tab is stored as MODE on each
        /// switch.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_export;
        private System.Windows.Forms.GroupBox gb5;
        /// <summary>
        /// Display only: the stored FILE plus the lower-case target as extension. Nothing reads it
        /// back.
        /// </summary>
        private System.Windows.Forms.Label lbl_full;
        private System.Windows.Forms.Button btn_open;
        /// <summary>
        /// Shows the bare name, with no directory or extension. The directory comes from the stored
        /// FILE when the box is validated.
        /// </summary>
        private SolriNia.Controls.cplTextBox tb_file;
        private System.Windows.Forms.Label lbl_file;
        private SolriNia.Controls.cplTextBox tb_label;
        private System.Windows.Forms.Label lbl_label;
        private SolriNia.Controls.cplTextBox tb_job;
        private System.Windows.Forms.Label lbl_job;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.RadioButton radio_saw;
        private System.Windows.Forms.RadioButton radio_baz;
        private System.Windows.Forms.GroupBox gb3;
        /// <summary>
        /// Also ends up checked when TARGET is empty, because the defaults treat every value other
        /// than "XML" as NCW.
        /// </summary>
        private System.Windows.Forms.RadioButton radio_ncw;
        private System.Windows.Forms.RadioButton radio_xml;
        private System.Windows.Forms.TabPage tab_options;
        private System.Windows.Forms.GroupBox gb7;
        private SolriNia.Controls.cplTextBox tb_secextr;
        private System.Windows.Forms.Label lbl_secextr;
        private SolriNia.Controls.cplTextBox tb_secintr;
        private System.Windows.Forms.Label lbl_secintr;
        private SolriNia.Controls.cplTextBox tb_secsurf;
        private System.Windows.Forms.Label lbl_secsurf;
        private System.Windows.Forms.GroupBox gb6;
        /// <summary>
        /// A drop-down list, so only the built items can be chosen. Its index maps to a unit code
        /// through the units array in both options methods.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_unit;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarJobExportDlg" /> class.
        /// </summary>
        public BarJobExportDlg()
        {
            //
            // Das Form InitializeComponent
            //
            InitializeComponent();

            // Set after InitializeComponent returns, so it is true only once all controls exist.
            m_isInitialized = true;
        }

        /// <summary>
        /// Diese Funktion initialisiert die Dialogbox.
        /// </summary>
        public override void DlgInit()
        {
            // Grundeinstellungen
            setFormText("ATH_JOB_001", "Auswertung Stab");
            m_helpTopic = "ath_bar_job_export";
            m_bez = "BAR_JOB_EXPORT";

            // Interne Resourcen ermitteln
            setRscMAP();
            // Externe Hilfe setzen
            setHelpMAP();

            // Vorgabe setzen
            string mode = "";
            // MODE selects the starting tab. Setting SelectedTab can itself raise
            // SelectedIndexChanged and run the same defaults through ath_bar_job_export_action0,
            // so the explicit call after it may repeat that work.
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "MODE" }, ref mode);
            // MODE is compared exactly, so a value such as "export" in lower case falls to the
            // last branch and is rewritten as "EXPORT".
            if (mode == "EXPORT")
            {
                TabCtrl.SelectedTab = tab_export;
                ath_bar_job_export_defaults();
            }
            else if (mode == "OPTIONS")
            {
                TabCtrl.SelectedTab = tab_options;
                ath_bar_job_options_defaults();
            }
            else
            {
                // An unknown or empty MODE is normalised to EXPORT. The tab control already starts
                // on index 0, the export tab.
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "MODE" }, "EXPORT");
                ath_bar_job_export_defaults();
            }
        }

        /// <summary>
        /// Pointer auf Resource und deren Zuordnung auf die Control-Objekte
        /// </summary>
        private void setRscMAP()
        {
            // Each entry ties a control's Name to a resource key and a German fallback text. The
            // names are the designer Name strings, so a control renamed in InitializeComponent
            // must be renamed here too.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_213", "Auswerten"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_CS_JOB_001", "Objekte"));
            RSC_MAP.Add(new CtrlResourceItem(radio_area.Name, "ATH_JOB_010", "Bereich"));
            RSC_MAP.Add(new CtrlResourceItem(radio_all.Name, "ATH_JOB_009", "Ganze Zeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_select.Name, "ATH_JOB_011\\ <", "Bereich wählen <"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_bt_lst.Name, "ATH_DCL_ST3D_214", "Bauteil"));
            RSC_MAP.Add(new CtrlResourceItem(tab_export.Name, "ATH_JOB_002", "Ausgabe"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_JOB_013", "Format"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_JOB_014", "Auflage"));
            RSC_MAP.Add(new CtrlResourceItem(radio_baz.Name, "ATH_JOB_015", "BAZ"));
            RSC_MAP.Add(new CtrlResourceItem(radio_saw.Name, "ATH_JOB_016", "Säge"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_JOB_017", "Job"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_job.Name, "ATH_JOB_018", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_label.Name, "ATH_JOB_019", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_file.Name, "ATH_JOB_020", "Datei"));
            RSC_MAP.Add(new CtrlResourceItem(tab_options.Name, "ATH_JOB_003", "Optionen"));
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_JOB_004", "Einheit"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_JOB_005", "Sicherheitsabstand"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_secsurf.Name, "ATH_JOB_006", "Außen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_secintr.Name, "ATH_JOB_007", "Innen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_secextr.Name, "ATH_JOB_008", "Zusatzlauf"));
            // Runs once, after every entry has been added, so an entry added after this line would
            // not be applied.
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Pointer auf Resource und deren Zuordnung auf die Control-Objekte
        /// </summary>
        private void setHelpMAP()
        {
            // Only the three dialog buttons get help entries. Unlike setRscMAP, no upd call
            // follows here.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #endregion Initialisierung

        #region Action-Funktionen

        /// <summary>
        /// Liest den gewählten Tabulator zurück.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any tab other than these two is ignored and leaves MODE unchanged.
            if (TabCtrl.SelectedTab == tab_export)
                ath_bar_job_export_action0("export");
            else if (TabCtrl.SelectedTab == tab_options)
                ath_bar_job_export_action0("options");
        }

        /// <summary>
        /// Liest die gewählte Option der gesamten Zeichnung aus.
        /// </summary>
        private void radio_all_Click(object sender, EventArgs e)
        {
            // Wired to Click rather than CheckedChanged, so setting Checked in
            // ath_bar_job_export_defaults does not close the dialog. Only a user action reaches
            // this.
            ath_bar_job_export_action("all");
        }

        /// <summary>
        /// Liest die gewählte Option des Bereiches aus.
        /// </summary>
        private void radio_area_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("area");
        }

        /// <summary>
        /// Selecting an area closes the dialog with the same code as choosing the area option.
        /// </summary>
        private void btn_select_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("select");
        }

        /// <summary>
        /// Fires for user changes and for SetSelected calls in both defaults methods. The guard in
        /// ath_bar_job_export_action absorbs the latter.
        /// </summary>
        private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_bar_job_export_action("bt_lst");
        }

        /// <summary>
        /// The format choice is stored as TARGET, which drives the save dialog filter and the
        /// extension in lbl_full.
        /// </summary>
        private void radio_xml_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("xml");
        }

        private void radio_ncw_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("ncw");
        }

        /// <summary>
        /// The machine choice is stored as MACHINE and has no other effect in this dialog.
        /// </summary>
        private void radio_baz_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("baz");
        }

        private void radio_saw_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("saw");
        }

        /// <summary>
        /// Validating runs when focus leaves the box. e.Cancel is never set, so focus always moves
        /// on, and the value is stored even if unchanged.
        /// </summary>
        private void tb_job_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_export_action("job");
        }

        private void tb_label_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_export_action("label");
        }

        /// <summary>
        /// The file name is stored with the directory of the previous FILE.
        /// </summary>
        private void tb_file_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_export_action("file");
        }

        private void btn_open_Click(object sender, EventArgs e)
        {
            ath_bar_job_export_action("open");
        }

        /// <summary>
        /// Also raised when ath_bar_job_options_defaults sets SelectedIndex. The guard in
        /// ath_bar_job_options_action makes that a no-op.
        /// </summary>
        private void cb_unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_bar_job_options_action("unit");
        }

        /// <summary>
        /// Each distance box re-reads its value and stores it in "JOB","BAR".
        /// </summary>
        private void tb_secsurf_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_options_action("secsurf");
        }

        private void tb_secintr_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_options_action("secintr");
        }

        private void tb_secextr_Validating(object sender, CancelEventArgs e)
        {
            ath_bar_job_options_action("secextr");
        }

        /// <summary>
        /// Handles tab switches. The chosen tab is stored as MODE so that DlgInit reopens the
        /// dialog on the same tab next time.
        /// </summary>
        private void ath_bar_job_export_action0(string key)
        {
            // The defaults routines set Checked, SelectedIndex and SetSelected, and those raise
            // the very events routed here. Without this guard, filling the controls would write
            // config back and rebuild the page while it is still being built.
            if (
                m_defaults_is_running
                ) return;

            // Writing MODE before the rebuild means the stored mode matches the visible tab even
            // if the rebuild finds nothing to show.
            if (key == "export")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "MODE" }, "EXPORT");
                ath_bar_job_export_defaults();
            }
            else if (key == "options")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "MODE" }, "OPTIONS");
                ath_bar_job_options_defaults();
            }
        }

        /// <summary>
        /// Handles every control on the export side. Each call first reads the current config so
        /// that each branch works from stored values rather than from control text.
        /// </summary>
        private void ath_bar_job_export_action(string key)
        {
            // Same re-entry guard as in ath_bar_job_export_action0. It also keeps the list box's
            // SelectedIndexChanged from rewriting BT while ath_bar_job_options_defaults clears the
            // selection.
            if (
                m_defaults_is_running
                ) return;
               
            string trg = "";
            // TARGET is used here only to build the save dialog filter for "open".
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "TARGET" }, ref trg);

            string file0 = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "FILE" }, ref file0);

            // FILE is kept without extension, and the target format supplies it for display. Here
            // "file" is the bare name, e.g. "C:\jobs\part1" gives "part1".
            string file = "";
            string ext = "";
            // The directory is dropped here. file is used as a fallback name and as the length to
            // cut off when rebuilding the directory.
            file = System.IO.Path.GetFileName(file0);
            ext = file0.Length > 0 ? System.IO.Path.GetExtension(file0) : "";
            file = (file0.Length > 0 && ext.Length > 0) ? file.Replace(ext, "") : file;

            string job0 = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "JOB" }, ref job0);

            string label = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "LABEL" }, ref label);

            // May be null when no component list is stored. Every use below checks for that first.
            DataItem bt_lst = Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "BT_LST" });

            string[] bt_key = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "BT" }, ref bt_key);

            // These keys close the dialog and leave m_ret as the only result for the caller.
            // "area" and "select" both return 6, so the caller cannot tell them apart.
            if (key == "all")
            {
                // The dialog closes with no config write, so the scope choice reaches the caller
                // only through m_ret.
                m_ret = 5;
                Close();
            }
            else if (key == "area")
            {
                m_ret = 6;
                Close();
            }
            else if (key == "select")
            {
                m_ret = 6;
                Close();
            }
            else if (key == "bt_lst")
            {
                // With nothing selected, bt_key2 stays null and that null is what gets stored as
                // BT.
                string[] bt_key2 = null;
                // SelectedIndices is copied into an array, because the list is cleared and rebuilt
                // by the defaults call below.
                int[] index = new int[lb_bt_lst.SelectedIndices.Count];
                lb_bt_lst.SelectedIndices.CopyTo(index, 0);

                // List rows are built in ath_bar_job_export_defaults in the same key order. A
                // selected row index is therefore used directly as an index into this key list,
                // and both must come from the same BT_LST for this to hold.
                object[] keys = new object[0];
                // With no BT_LST the key list stays empty. The list box then has no rows, so index
                // is empty too.
                if (bt_lst != null)
                    bt_lst.getKeyList(ref keys);

                // Inserting at position 0 stores the keys in reverse order of the selected
                // indices.
                foreach (int i in index)
                    bt_key2 = CplArray.InsertAt(bt_key2, 0, (string)keys[i]);

                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "BT" }, bt_key2);

                // Rebuilding refreshes the warning and OK state, which depend on whether BT is
                // empty.
                ath_bar_job_export_defaults();
            }
            else if (key == "xml")
            {
                // The rebuild updates lbl_full so that it shows the new extension at once.
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "TARGET" }, "XML");
                ath_bar_job_export_defaults();
            }
            else if (key == "ncw")
            {
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "TARGET" }, "NCW");
                ath_bar_job_export_defaults();
            }
            else if (key == "baz")
            {
                // The machine choice only stores a value. No other control depends on it, so the
                // page is not rebuilt.
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "MACHINE" }, "BAZ");
            }
            else if (key == "saw")
            {
                // MACHINE only ever receives "BAZ" or "SAW" from this dialog.
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "MACHINE" }, "SAW");
            }
            else if (key == "job")
            {
                // The trimmed text is written back so that the box shows exactly what was stored.
                string tmp = tb_job.Text.Trim();
                // Setting Text inside Validating does not raise Validating again for this box.
                tb_job.Text = tmp;
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "JOB" }, tmp); 
            }
            else if (key == "label")
            {
                string tmp = tb_label.Text.Trim();
                tb_label.Text = tmp;
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "LABEL" }, tmp); 
            }
            else if (key == "file")
            {
                // An empty entry falls back to the stored name, so the file name cannot be cleared
                // from this box.
                string fname = tb_file.Text.Trim();
                fname = fname.Length > 0 ? fname : file;
                // The box is set before the directory is added, so it keeps showing only the bare
                // name.
                tb_file.Text = fname;

                // A bare name typed here is put into the directory of the stored FILE. The
                // directory is the full path minus the old name's length, which keeps the trailing
                // separator. Example: "C:\jobs\part1" with "part1" gives "C:\jobs\", and typing
                // "part2" stores "C:\jobs\part2".
                if (file0.Length > 0 && System.IO.Path.GetFullPath(file0).Length > 0 && fname.Length > 0)
                {
                    string abs_path = 
                        System.IO.Path.GetFullPath(file0).Substring(0, System.IO.Path.GetFullPath(file0).Length - file.Length);

                    fname = abs_path + fname;
                }

                // When no FILE was stored yet, the typed name is stored as it is, with no
                // directory.
                Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "FILE" }, fname);

                ath_bar_job_export_defaults();
            }
            else if (key == "open")
            {
                // The picked path is stored with its extension removed, because the target format
                // adds the extension again when shown.
                SaveFileDialog fDialog = new SaveFileDialog();

                fDialog.Title = Main.getMsg("ATH_JOB_022", "Job speichern");
                // FILE has no extension, so the dialog starts with the bare stored name, e.g.
                // "part1" for "C:\jobs\part1". No initial directory is set.
                fDialog.FileName = System.IO.Path.GetFileName(file0);

                // The target name in lower case becomes the filter, e.g. "NCW" gives
                // "*.ncw|*.ncw". With no target set, all files are offered.
                string TF = "Alle Dateien (*.*)|*.*";
                if (trg.Length > 0)
                    TF = "*." + trg.ToLower() + "|*." + trg.ToLower();

                fDialog.Filter = TF;

                // Blocks until the user closes the save dialog. Cancel leaves FILE unchanged and
                // skips the rebuild.
                DialogResult result = fDialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // Only an OK result with a name stores anything.
                    if (fDialog.FileName != "")
                    {
                        string file_path = "";

                        file = fDialog.FileName;
                        ext = 
                            file.Length > 0 ? 
                            System.IO.Path.GetExtension(file) : "";
                        file_path = 
                            file.Length > 0 ? 
                                (ext.Length > 0 ? file.Replace(ext, "") : file) 
                            : file;

                        // Example: picking "C:\jobs\part2.ncw" stores "C:\jobs\part2", and the
                        // defaults then show "part2" in the box.
                        Cpl_Net.Main.cfgSet(new object[] { "*JOB_EXPORT*", "FILE" }, file_path);

                        ath_bar_job_export_defaults();
                    }
                }
            }     
        }

        /// <summary>
        /// Fills the export tab and the component list from config. Every control change here is
        /// done under m_defaults_is_running so that no handler writes back.
        /// </summary>
        private void ath_bar_job_export_defaults()
        {
            // Set before any control is touched, because the first Checked or SetSelected call
            // below can already raise an event.
            m_defaults_is_running = true;
            
            string trg = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "TARGET" }, ref trg);

            string file0 = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "FILE" }, ref file0);

            string file = "";
            string ext = "";
            file = System.IO.Path.GetFileName(file0);
            ext = file0.Length > 0 ? System.IO.Path.GetExtension(file0) : "";
            // Unlike the export action, the extension is stripped here whenever one is found.
            file = (ext.Length > 0) ? file.Replace(ext, "") : file;

            string job0 = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "JOB" }, ref job0);

            string label = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "LABEL" }, ref label);

            bool area = false;
            // AREA chooses the scope radio and enables the select button only in area mode.
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "AREA" }, ref area);

            DataItem bt_lst = Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "BT_LST" });

            string[] bt_key = new string[0];
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "BT" }, ref bt_key);

            Cpl_Net.Ename[] axis = new Cpl_Net.Ename[0];
            // AXL is only counted for lbl_axis. Its entries are not shown.
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "AXL" }, ref axis);
                                           
            string mach = "";
            Cpl_Net.Main.cfgGet(new object[] { "*JOB_EXPORT*", "MACHINE" }, ref mach);

            // ath_bar_job_options_defaults disables gb1, so it must be re-enabled when returning
            // to this tab.
            gb1.Enabled = true;
            // Clearing first means the rows always match the current BT_LST order, which the
            // bt_lst action relies on.
            lb_bt_lst.Items.Clear();
            object[] keys = new object[0];
            if (bt_lst != null)
                bt_lst.getKeyList(ref keys);

            // A row is selected again when its key is in BT. Keys in BT that no longer appear in
            // BT_LST are silently dropped from the display.
            int[] selected = new int[0];
            for (int i = 0; i < keys.Length; i++)
            {
                string val = "";
                // This is reached only when keys is non-empty, which needs bt_lst to be non-null.
                bt_lst.get((string)keys[i], ref val);

                // Each row shows the key, a tab, then the stored value.
                lb_bt_lst.Items.Add((string)keys[i] + " \t" + val);
                if (CplArray.Contains(bt_key, (string)keys[i]))
                    selected = CplArray.Append(selected, i);
            }

            // Each SetSelected call raises SelectedIndexChanged, which the guard set above turns
            // into a no-op.
            foreach (int i in selected)
                lb_bt_lst.SetSelected(i, true);

            // Any target other than "XML", including empty, shows NCW checked.
            if (trg == "XML")
                radio_xml.Checked = true;
            else
                radio_ncw.Checked = true;

            tb_job.Text = job0;
            tb_label.Text = label;
            // The box gets the bare name without directory or extension, while lbl_full gets the
            // whole stored path.
            tb_file.Text = file;
            lbl_full.Text = file0;
            // The full path label appends the lower-case target as extension, e.g. "C:\jobs\part1"
            // with "XML" gives "C:\jobs\part1.xml".
            if (file0.Length > 0 && trg.Length > 0)
                lbl_full.Text += "." + trg.ToLower();

            // The radio is set from config here. A user click on it closes the dialog instead of
            // storing AREA.
            if (area)
            {
                radio_area.Checked = true;
                btn_select.Enabled = true;
            }
            else
            {
                radio_all.Checked = true;
                btn_select.Enabled = false;
            }

            // Shows the count of AXL entries, not of listed components.
            lbl_axis.Text = axis.Length.ToString() + " " + Main.getMsg("ATH_OBJ_108", "Objekt(e)");
            // The warning follows the stored BT, not the list rows. A BT that holds only keys
            // missing from BT_LST hides the warning but shows no selected rows.
            if (bt_key.Length == 0)
            {
                pb_error.Visible = true;
                pb_error.Image = SolriNia.Properties.Resources.attention;
                pb_error.BackColor = System.Drawing.Color.Transparent;
                pb_error.BorderStyle = System.Windows.Forms.BorderStyle.None;
                lbl_msg.Text = Main.getMsg("ATH_OBJ_109", "Keine auswertbaren Bauteile");
                lb_bt_lst.Enabled = true;
            }
            else
            {
                pb_error.Visible = false;
                lbl_msg.Text = "";
                lb_bt_lst.Enabled = true;
            }

            // Any machine value other than "BAZ", including empty, shows the saw option.
            if (mach == "BAZ")
                radio_baz.Checked = true;
            else
                radio_saw.Checked = true;

            // Export can only be confirmed once at least one component key is in BT.
            btn_OK.Enabled = (bt_key.Length > 0);
            // Cleared only at the end, so every event raised while filling is absorbed.
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Handles the options tab. Unit and distances live under "JOB","BAR", apart from the
        /// dialog's own "*JOB_EXPORT*" settings.
        /// </summary>
        private void ath_bar_job_options_action(string key)
        {
            if (
                m_defaults_is_running
                ) return;
               
            int unit = 4;
            // unit starts as 4 before the lookup. It is the unit the distance boxes are currently
            // shown in and drives prop below.
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "UNIT" }, ref unit);

            // Combo index maps to a unit code through this array, and the order must match the
            // item order built in ath_bar_job_options_defaults.
            int[] units = new int[] { 
                4, 
                1
            };

            double secsurf = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECSURF" }, ref secsurf);

            double secintr = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECINTR" }, ref secintr);

            double secextr = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECEXTR" }, ref secextr);

            // Built from the unit stored before this event, so a distance is read under the unit
            // it was shown in. Unit 1 uses precision 4 and format 4; every other unit uses
            // precision 1, display unit 4 and format 2. The base unit is always 4.
            SolriNia.Controls.cplEditProp prop = new Controls.cplEditProp();
            // prop is rebuilt on each call from the stored UNIT rather than kept in a field, so it
            // always follows the config.
            prop.type = SolriNia.Controls.cplTextBox.type.kFloat;
            prop.flag = 69;
            prop.prec = unit == 1 ? 4 : 1;
            prop.baseUnits = (Cpl_Net.lUnit)4;
            prop.dispUnits = (Cpl_Net.lUnit)(unit == 1 ? 1 : 4);

            // Only one key is handled per call. Values read for the other distances are not
            // written.
            if (key == "unit")
            {
                int index = cb_unit.SelectedIndex;
                // Index -1 means no selection, for example right after the items are cleared, and
                // it is ignored.
                if (index != -1 && index < units.Length)
                {
                    // Example: choosing index 1 stores unit 1. The rebuild then shows the
                    // distances with precision 4 and format 4.
                    int unit2 = units[index];
                    Cpl_Net.Main.cfgSet(new object[] { "JOB", "BAR", "UNIT" }, unit2);
                    // The distance boxes are rebuilt so that they redisplay in the new unit.
                    ath_bar_job_options_defaults();
                }
            }
            else if (key == "secsurf")
            {
                double val = 0.0;
                // The value is read before new flags are applied, so it is taken in the format the
                // box currently shows.
                tb_secsurf.getVal(ref val);
                tb_secsurf.setEditFlags(prop);
                tb_secsurf.setFormat(unit == 1 ?
                    (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);
                // The value stored is the one read before the new flags were applied.
                Cpl_Net.Main.cfgSet(new object[] { "JOB", "BAR", "SECSURF" }, val);            
            }
            else if (key == "secintr")
            {
                double val = 0.0;
                tb_secintr.getVal(ref val);
                tb_secintr.setEditFlags(prop);
                tb_secintr.setFormat(unit == 1 ?
                    (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);
                Cpl_Net.Main.cfgSet(new object[] { "JOB", "BAR", "SECINTR" }, val);            
            }
            else if (key == "secextr")
            {
                double val = 0.0;
                tb_secextr.getVal(ref val);
                tb_secextr.setEditFlags(prop);
                tb_secextr.setFormat(unit == 1 ?
                    (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);
                Cpl_Net.Main.cfgSet(new object[] { "JOB", "BAR", "SECEXTR" }, val);            
            }   
        }

        /// <summary>
        /// Fills the options tab. It must mirror the prop settings of ath_bar_job_options_action,
        /// or values would be shown in one unit and read back in another.
        /// </summary>
        private void ath_bar_job_options_defaults()
        {
            // Set first, because clearing the list selection and the combo below raises events.
            m_defaults_is_running = true;
            int unit = 4;
            // The unit read here decides the combo selection and the edit flags of all three
            // distance boxes.
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "UNIT" }, ref unit);

            int[] units = new int[] { 
                4, 
                1
            };

            double secsurf = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECSURF" }, ref secsurf);

            double secintr = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECINTR" }, ref secintr);

            double secextr = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "JOB", "BAR", "SECEXTR" }, ref secextr);

            // The component area does not apply on this tab. The selection is cleared under the
            // guard, so the stored BT list is left untouched.
            gb1.Enabled = false;
            for (int i = 0; i < lb_bt_lst.Items.Count; i++)
                lb_bt_lst.SetSelected(i, false);

            // Items are rebuilt on each call, so the combo order always matches the units array.
            cb_unit.Items.Clear();
            int index0 = -1;
            for (int i = 0; i < units.Length; i++)
            {
                // acadUnits() is indexed by unit code, so the items are the names for codes 4 and
                // 1 in that order. Example: a stored UNIT 1 gives index0 1, the second item.
                cb_unit.Items.Add(Cpl_Net.Main.acadUnits()[units[i]]);
                if (units[i] == unit)
                    index0 = i;
            }

            // A stored unit that is not in the array leaves the combo without a selection.
            if (index0 != -1)
                cb_unit.SelectedIndex = index0;

            SolriNia.Controls.cplEditProp prop = new Controls.cplEditProp();
            prop.type = SolriNia.Controls.cplTextBox.type.kFloat;
            prop.flag = 69;
            prop.prec = unit == 1 ? 4 : 1;
            prop.baseUnits = (Cpl_Net.lUnit)4;
            prop.dispUnits = (Cpl_Net.lUnit)(unit == 1 ? 1 : 4);

            // All three distance boxes get the same prop and format, so they always share one
            // unit.
            tb_secsurf.setEditFlags(prop);
            tb_secsurf.setFormat(unit == 1 ?
                (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);

            tb_secintr.setEditFlags(prop);
            tb_secintr.setFormat(unit == 1 ?
                (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);

            tb_secextr.setEditFlags(prop);
            tb_secextr.setFormat(unit == 1 ?
                (Cpl_Net.lFormat)4 : (Cpl_Net.lFormat)2);

            // Values are set after the flags and format so that they are shown in the chosen unit.
            tb_secsurf.setVal(secsurf);
            tb_secintr.setVal(secintr);
            tb_secextr.setVal(secextr);
            // Cleared after the last setVal, so none of the changes above reach the action
            // methods.
            m_defaults_is_running = false;
        }
        #endregion Action-Funktionen

        #region Dialogbox-Funktionen
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here. The controls are left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarJobExportDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.lbl_msg = new System.Windows.Forms.Label();
            this.pb_error = new System.Windows.Forms.PictureBox();
            this.lb_bt_lst = new System.Windows.Forms.ListBox();
            this.lbl_bt_lst = new System.Windows.Forms.Label();
            this.lbl_axis = new System.Windows.Forms.Label();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.btn_select = new System.Windows.Forms.Button();
            this.radio_area = new System.Windows.Forms.RadioButton();
            this.radio_all = new System.Windows.Forms.RadioButton();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_export = new System.Windows.Forms.TabPage();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.lbl_full = new System.Windows.Forms.Label();
            this.btn_open = new System.Windows.Forms.Button();
            this.tb_file = new SolriNia.Controls.cplTextBox();
            this.lbl_file = new System.Windows.Forms.Label();
            this.tb_label = new SolriNia.Controls.cplTextBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.tb_job = new SolriNia.Controls.cplTextBox();
            this.lbl_job = new System.Windows.Forms.Label();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.radio_saw = new System.Windows.Forms.RadioButton();
            this.radio_baz = new System.Windows.Forms.RadioButton();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.radio_ncw = new System.Windows.Forms.RadioButton();
            this.radio_xml = new System.Windows.Forms.RadioButton();
            this.tab_options = new System.Windows.Forms.TabPage();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.tb_secextr = new SolriNia.Controls.cplTextBox();
            this.lbl_secextr = new System.Windows.Forms.Label();
            this.tb_secintr = new SolriNia.Controls.cplTextBox();
            this.lbl_secintr = new System.Windows.Forms.Label();
            this.tb_secsurf = new SolriNia.Controls.cplTextBox();
            this.lbl_secsurf = new System.Windows.Forms.Label();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.cb_unit = new System.Windows.Forms.ComboBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).BeginInit();
            this.gb2.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_export.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.tab_options.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(436, 342);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.lbl_msg);
            this.gb1.Controls.Add(this.pb_error);
            this.gb1.Controls.Add(this.lb_bt_lst);
            this.gb1.Controls.Add(this.lbl_bt_lst);
            this.gb1.Controls.Add(this.lbl_axis);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Location = new System.Drawing.Point(12, 30);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(310, 303);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Auswerten";
            // 
            // lbl_msg
            // 
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new System.Drawing.Point(36, 277);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new System.Drawing.Size(142, 13);
            this.lbl_msg.TabIndex = 4;
            this.lbl_msg.Text = "Keine auswertbaren Bauteile";
            // 
            // pb_error
            // 
            this.pb_error.Image = global::SolriNia.Properties.Resources.attention;
            this.pb_error.Location = new System.Drawing.Point(16, 276);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new System.Drawing.Size(14, 14);
            this.pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 4;
            this.pb_error.TabStop = false;
            // 
            // lb_bt_lst
            // 
            this.lb_bt_lst.FormattingEnabled = true;
            this.lb_bt_lst.Location = new System.Drawing.Point(16, 149);
            this.lb_bt_lst.Name = "lb_bt_lst";
            this.lb_bt_lst.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_bt_lst.Size = new System.Drawing.Size(278, 121);
            this.lb_bt_lst.TabIndex = 3;
            this.lb_bt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_bt_lst_SelectedIndexChanged);
            // 
            // lbl_bt_lst
            // 
            this.lbl_bt_lst.AutoSize = true;
            this.lbl_bt_lst.Location = new System.Drawing.Point(16, 133);
            this.lbl_bt_lst.Name = "lbl_bt_lst";
            this.lbl_bt_lst.Size = new System.Drawing.Size(39, 13);
            this.lbl_bt_lst.TabIndex = 2;
            this.lbl_bt_lst.Text = "Bauteil";
            // 
            // lbl_axis
            // 
            this.lbl_axis.AutoSize = true;
            this.lbl_axis.Location = new System.Drawing.Point(16, 97);
            this.lbl_axis.Name = "lbl_axis";
            this.lbl_axis.Size = new System.Drawing.Size(62, 13);
            this.lbl_axis.TabIndex = 1;
            this.lbl_axis.Text = "0 Objekt (e)";
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.btn_select);
            this.gb2.Controls.Add(this.radio_area);
            this.gb2.Controls.Add(this.radio_all);
            this.gb2.Location = new System.Drawing.Point(16, 20);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(278, 74);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Objekte";
            // 
            // btn_select
            // 
            this.btn_select.Location = new System.Drawing.Point(146, 40);
            this.btn_select.Name = "btn_select";
            this.btn_select.Size = new System.Drawing.Size(120, 23);
            this.btn_select.TabIndex = 2;
            this.btn_select.Text = "Bereich wählen <";
            this.btn_select.UseVisualStyleBackColor = true;
            this.btn_select.Click += new System.EventHandler(this.btn_select_Click);
            // 
            // radio_area
            // 
            this.radio_area.AutoSize = true;
            this.radio_area.Location = new System.Drawing.Point(12, 43);
            this.radio_area.Name = "radio_area";
            this.radio_area.Size = new System.Drawing.Size(61, 17);
            this.radio_area.TabIndex = 1;
            this.radio_area.TabStop = true;
            this.radio_area.Text = "Bereich";
            this.radio_area.UseVisualStyleBackColor = true;
            this.radio_area.Click += new System.EventHandler(this.radio_area_Click);
            // 
            // radio_all
            // 
            this.radio_all.AutoSize = true;
            this.radio_all.Location = new System.Drawing.Point(12, 19);
            this.radio_all.Name = "radio_all";
            this.radio_all.Size = new System.Drawing.Size(110, 17);
            this.radio_all.TabIndex = 0;
            this.radio_all.TabStop = true;
            this.radio_all.Text = "Ganze Zeichnung";
            this.radio_all.UseVisualStyleBackColor = true;
            this.radio_all.Click += new System.EventHandler(this.radio_all_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Controls.Add(this.tab_export);
            this.TabCtrl.Controls.Add(this.tab_options);
            this.TabCtrl.Location = new System.Drawing.Point(329, 12);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(337, 321);
            this.TabCtrl.TabIndex = 2;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_export
            // 
            this.tab_export.Controls.Add(this.gb5);
            this.tab_export.Controls.Add(this.gb4);
            this.tab_export.Controls.Add(this.gb3);
            this.tab_export.Location = new System.Drawing.Point(4, 22);
            this.tab_export.Name = "tab_export";
            this.tab_export.Padding = new System.Windows.Forms.Padding(3);
            this.tab_export.Size = new System.Drawing.Size(329, 295);
            this.tab_export.TabIndex = 0;
            this.tab_export.Text = "Ausgabe";
            this.tab_export.UseVisualStyleBackColor = true;
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.lbl_full);
            this.gb5.Controls.Add(this.btn_open);
            this.gb5.Controls.Add(this.tb_file);
            this.gb5.Controls.Add(this.lbl_file);
            this.gb5.Controls.Add(this.tb_label);
            this.gb5.Controls.Add(this.lbl_label);
            this.gb5.Controls.Add(this.tb_job);
            this.gb5.Controls.Add(this.lbl_job);
            this.gb5.Location = new System.Drawing.Point(14, 135);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(304, 135);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Job";
            // 
            // lbl_full
            // 
            this.lbl_full.AutoSize = true;
            this.lbl_full.Location = new System.Drawing.Point(16, 106);
            this.lbl_full.Name = "lbl_full";
            this.lbl_full.Size = new System.Drawing.Size(35, 13);
            this.lbl_full.TabIndex = 7;
            this.lbl_full.Text = "label7";
            // 
            // btn_open
            // 
            this.btn_open.Location = new System.Drawing.Point(250, 74);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(36, 23);
            this.btn_open.TabIndex = 6;
            this.btn_open.Text = "...";
            this.btn_open.UseVisualStyleBackColor = true;
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // tb_file
            // 
            this.tb_file.Location = new System.Drawing.Point(100, 77);
            this.tb_file.Name = "tb_file";
            this.tb_file.Size = new System.Drawing.Size(144, 20);
            this.tb_file.TabIndex = 5;
            this.tb_file.Validating += new System.ComponentModel.CancelEventHandler(this.tb_file_Validating);
            // 
            // lbl_file
            // 
            this.lbl_file.AutoSize = true;
            this.lbl_file.Location = new System.Drawing.Point(16, 80);
            this.lbl_file.Name = "lbl_file";
            this.lbl_file.Size = new System.Drawing.Size(32, 13);
            this.lbl_file.TabIndex = 4;
            this.lbl_file.Text = "Datei";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(100, 51);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(144, 20);
            this.tb_label.TabIndex = 3;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(16, 54);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 2;
            this.lbl_label.Text = "Bezeichnung";
            // 
            // tb_job
            // 
            this.tb_job.Location = new System.Drawing.Point(100, 25);
            this.tb_job.Name = "tb_job";
            this.tb_job.Size = new System.Drawing.Size(144, 20);
            this.tb_job.TabIndex = 1;
            this.tb_job.Validating += new System.ComponentModel.CancelEventHandler(this.tb_job_Validating);
            // 
            // lbl_job
            // 
            this.lbl_job.AutoSize = true;
            this.lbl_job.Location = new System.Drawing.Point(16, 28);
            this.lbl_job.Name = "lbl_job";
            this.lbl_job.Size = new System.Drawing.Size(35, 13);
            this.lbl_job.TabIndex = 0;
            this.lbl_job.Text = "Name";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.radio_saw);
            this.gb4.Controls.Add(this.radio_baz);
            this.gb4.Location = new System.Drawing.Point(14, 76);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(304, 47);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Auflage";
            // 
            // radio_saw
            // 
            this.radio_saw.AutoSize = true;
            this.radio_saw.Location = new System.Drawing.Point(165, 19);
            this.radio_saw.Name = "radio_saw";
            this.radio_saw.Size = new System.Drawing.Size(50, 17);
            this.radio_saw.TabIndex = 1;
            this.radio_saw.TabStop = true;
            this.radio_saw.Text = "Säge";
            this.radio_saw.UseVisualStyleBackColor = true;
            this.radio_saw.Click += new System.EventHandler(this.radio_saw_Click);
            // 
            // radio_baz
            // 
            this.radio_baz.AutoSize = true;
            this.radio_baz.Location = new System.Drawing.Point(16, 19);
            this.radio_baz.Name = "radio_baz";
            this.radio_baz.Size = new System.Drawing.Size(46, 17);
            this.radio_baz.TabIndex = 0;
            this.radio_baz.TabStop = true;
            this.radio_baz.Text = "BAZ";
            this.radio_baz.UseVisualStyleBackColor = true;
            this.radio_baz.Click += new System.EventHandler(this.radio_baz_Click);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.radio_ncw);
            this.gb3.Controls.Add(this.radio_xml);
            this.gb3.Location = new System.Drawing.Point(14, 16);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(304, 47);
            this.gb3.TabIndex = 0;
            this.gb3.TabStop = false;
            this.gb3.Text = "Format";
            // 
            // radio_ncw
            // 
            this.radio_ncw.AutoSize = true;
            this.radio_ncw.Location = new System.Drawing.Point(169, 19);
            this.radio_ncw.Name = "radio_ncw";
            this.radio_ncw.Size = new System.Drawing.Size(51, 17);
            this.radio_ncw.TabIndex = 1;
            this.radio_ncw.TabStop = true;
            this.radio_ncw.Text = "NCW";
            this.radio_ncw.UseVisualStyleBackColor = true;
            this.radio_ncw.Click += new System.EventHandler(this.radio_ncw_Click);
            // 
            // radio_xml
            // 
            this.radio_xml.AutoSize = true;
            this.radio_xml.Location = new System.Drawing.Point(19, 20);
            this.radio_xml.Name = "radio_xml";
            this.radio_xml.Size = new System.Drawing.Size(47, 17);
            this.radio_xml.TabIndex = 0;
            this.radio_xml.TabStop = true;
            this.radio_xml.Text = "XML";
            this.radio_xml.UseVisualStyleBackColor = true;
            this.radio_xml.Click += new System.EventHandler(this.radio_xml_Click);
            // 
            // tab_options
            // 
            this.tab_options.Controls.Add(this.gb7);
            this.tab_options.Controls.Add(this.gb6);
            this.tab_options.Location = new System.Drawing.Point(4, 22);
            this.tab_options.Name = "tab_options";
            this.tab_options.Padding = new System.Windows.Forms.Padding(3);
            this.tab_options.Size = new System.Drawing.Size(329, 295);
            this.tab_options.TabIndex = 1;
            this.tab_options.Text = "Optionen";
            this.tab_options.UseVisualStyleBackColor = true;
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.tb_secextr);
            this.gb7.Controls.Add(this.lbl_secextr);
            this.gb7.Controls.Add(this.tb_secintr);
            this.gb7.Controls.Add(this.lbl_secintr);
            this.gb7.Controls.Add(this.tb_secsurf);
            this.gb7.Controls.Add(this.lbl_secsurf);
            this.gb7.Location = new System.Drawing.Point(14, 69);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(304, 104);
            this.gb7.TabIndex = 1;
            this.gb7.TabStop = false;
            this.gb7.Text = "Sicherheitsabstand";
            // 
            // tb_secextr
            // 
            this.tb_secextr.Location = new System.Drawing.Point(123, 71);
            this.tb_secextr.Name = "tb_secextr";
            this.tb_secextr.Size = new System.Drawing.Size(120, 20);
            this.tb_secextr.TabIndex = 5;
            this.tb_secextr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_secextr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_secextr_Validating);
            // 
            // lbl_secextr
            // 
            this.lbl_secextr.AutoSize = true;
            this.lbl_secextr.Location = new System.Drawing.Point(20, 74);
            this.lbl_secextr.Name = "lbl_secextr";
            this.lbl_secextr.Size = new System.Drawing.Size(56, 13);
            this.lbl_secextr.TabIndex = 4;
            this.lbl_secextr.Text = "Zusatzlauf";
            // 
            // tb_secintr
            // 
            this.tb_secintr.Location = new System.Drawing.Point(123, 45);
            this.tb_secintr.Name = "tb_secintr";
            this.tb_secintr.Size = new System.Drawing.Size(120, 20);
            this.tb_secintr.TabIndex = 3;
            this.tb_secintr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_secintr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_secintr_Validating);
            // 
            // lbl_secintr
            // 
            this.lbl_secintr.AutoSize = true;
            this.lbl_secintr.Location = new System.Drawing.Point(20, 48);
            this.lbl_secintr.Name = "lbl_secintr";
            this.lbl_secintr.Size = new System.Drawing.Size(34, 13);
            this.lbl_secintr.TabIndex = 2;
            this.lbl_secintr.Text = "Innen";
            // 
            // tb_secsurf
            // 
            this.tb_secsurf.Location = new System.Drawing.Point(123, 19);
            this.tb_secsurf.Name = "tb_secsurf";
            this.tb_secsurf.Size = new System.Drawing.Size(120, 20);
            this.tb_secsurf.TabIndex = 1;
            this.tb_secsurf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_secsurf.Validating += new System.ComponentModel.CancelEventHandler(this.tb_secsurf_Validating);
            // 
            // lbl_secsurf
            // 
            this.lbl_secsurf.AutoSize = true;
            this.lbl_secsurf.Location = new System.Drawing.Point(16, 24);
            this.lbl_secsurf.Name = "lbl_secsurf";
            this.lbl_secsurf.Size = new System.Drawing.Size(38, 13);
            this.lbl_secsurf.TabIndex = 0;
            this.lbl_secsurf.Text = "Außen";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.cb_unit);
            this.gb6.Location = new System.Drawing.Point(14, 16);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(304, 47);
            this.gb6.TabIndex = 0;
            this.gb6.TabStop = false;
            this.gb6.Text = "Einheit";
            // 
            // cb_unit
            // 
            this.cb_unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_unit.FormattingEnabled = true;
            this.cb_unit.Location = new System.Drawing.Point(121, 16);
            this.cb_unit.Name = "cb_unit";
            this.cb_unit.Size = new System.Drawing.Size(122, 21);
            this.cb_unit.TabIndex = 0;
            this.cb_unit.SelectedIndexChanged += new System.EventHandler(this.cb_unit_SelectedIndexChanged);
            // 
            // AthBarJobExportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 374);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(727, 400);
            this.Name = "AthBarJobExportDlg";
            this.Text = "Auswertung Stab";
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_error)).EndInit();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.tab_export.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.tab_options.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Dialogbox-Funktionen
    }
}
