/*
 * Loads the physical properties of the current material, lets the user view and edit them in
 * metric, British imperial or US imperial units, and stores them when OK is clicked. DlgInit reads
 * the material name from the configuration stack, fills m_matProp through m_matMgr, builds the
 * two-column omega grid and then calls ath_mat_sys_phys_defaults to show everything. Apart from
 * OK, each control event handler passes a fixed string key to ath_mat_sys_phys_action. That method
 * updates m_matProp, which always holds metric values, and usually redraws the controls through
 * ath_mat_sys_phys_defaults. Both methods share m_defaults_is_running, unit_radio and expand, and
 * the factor tables must stay aligned with the key and text box arrays in both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Inherits btn_OK, btn_Cancel, btn_Help, panel4, RSC_MAP, HLP_MAP, m_helpTopic, m_bez,
    /// m_isInitialized, m_defaults_is_running, setFormText and upd from Basics.CplForm.
    /// </summary>
    public class MatSysPhysDlg : Basics.CplForm
    {
        /// <summary>
        /// Display unit: 0 metric, 1 British imperial, 2 US imperial. It indexes nothing directly
        /// but selects the factor table.
        /// </summary>
        int unit_radio = 0;
        /// <summary>
        /// True while the omega table is shown expanded.
        /// </summary>
        bool expand = false;
        /// <summary>
        /// Cleared by the first OnPaint, so the layout from updateSize is applied once from
        /// painting and not on every repaint.
        /// </summary>
        bool isFirstPaint = true;
        /// <summary>
        /// The same manager instance reads the properties in DlgInit and writes them back in
        /// btn_OK_Click.
        /// </summary>
        Cpl_Net.MatMgr m_matMgr = new Cpl_Net.MatMgr();
        /// <summary>
        /// Working copy of the material properties. Values are kept in metric units regardless of
        /// the displayed unit.
        /// </summary>
        Cpl_Net.MatProp m_matProp = new Cpl_Net.MatProp();

        private System.Windows.Forms.Label lbl_dichte;
        /// <summary>
        /// Each value text box commits its content on Leave, through its own key in
        /// ath_mat_sys_phys_action.
        /// </summary>
        private Controls.cplTextBox tb_dichte;
        private System.Windows.Forms.Label lbl_unit_dichte;
        private System.Windows.Forms.Label lbl_emodul;
        private Controls.cplTextBox tb_emodul;
        private System.Windows.Forms.Label lbl_unit_emodul;
        private System.Windows.Forms.Label lbl_poisson;
        private Controls.cplTextBox tb_poisson;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbl_streck;
        private Controls.cplTextBox tb_streck;
        private System.Windows.Forms.Label lbl_unit_streck;
        private System.Windows.Forms.Label lbl_bruch;
        private Controls.cplTextBox tb_bruch;
        private System.Windows.Forms.Label lbl_unit_bruch;
        private System.Windows.Forms.Label lbl_wleit;
        private Controls.cplTextBox tb_wleit;
        private System.Windows.Forms.Label lbl_unit_wleit;
        private System.Windows.Forms.Label lbl_linaus;
        private Controls.cplTextBox tb_linaus;
        private System.Windows.Forms.Label lbl_unit_linaus;
        private System.Windows.Forms.Label lbl_wkap;
        private Controls.cplTextBox tb_wkap;
        private System.Windows.Forms.Label lbl_unit_wkap;
        private System.Windows.Forms.Label lbl_wueber;
        private Controls.cplTextBox tb_wueber;
        private System.Windows.Forms.Label lbl_unit_wueber;

        private System.Windows.Forms.GroupBox gb_values;
        private System.Windows.Forms.GroupBox gb_unit;
        private System.Windows.Forms.RadioButton radio_inches_british;
        private System.Windows.Forms.RadioButton radio_decimal;
        private System.Windows.Forms.RadioButton radio_inches_us;
        /// <summary>
        /// Combines the omega check box (table present or not), the toggle button (show or hide the
        /// table) and an inner group box that holds dgv.
        /// </summary>
        private Controls.CplModalPopup_Check athModalPopup_Check1;
        /// <summary>
        /// One row per omega entry: column 0 is the 1-based row number, column 1 is the value that
        /// is edited.
        /// </summary>
        Controls.CplDataGridView dgv;
        private System.Windows.Forms.Label lbl_omega;
        /// <summary>
        /// Shows the material name and is refreshed by every ath_mat_sys_phys_defaults call.
        /// </summary>
        private Controls.CplMatLongLabel mat_bez_lbl;
        /// <summary>
        /// Editor-Element.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region initialization
        public MatSysPhysDlg()
        {
            InitializeComponent();
            // Set only after InitializeComponent has created every control.
            m_isInitialized = true;
        }

        /// <summary>
        /// Order matters here: m_matProp must be loaded and the grid columns created before
        /// ath_mat_sys_phys_defaults reads and displays them.
        /// </summary>
        public override void DlgInit()
        {
            // Starting with an empty array rather than null lets the Length check below run
            // without a null test.
            string[] list = new string[0];
            // The first entry of the material stack names the current material. It is empty when
            // the stack is empty.
            Cpl_Net.Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref list);

            string mat_name = "";
            if (list.Length > 0) mat_name = list[0];

            // If the name resolves to no path, m_matProp keeps the values of a freshly constructed
            // MatProp.
            string[] mat_path = m_matMgr.matPath(mat_name);
            if (mat_path != null && mat_path.Length > 0)
            {
                // Properties come from the first path entry whose propGet succeeds. Later entries
                // are ignored after that.
                for (int i = 0; i < mat_path.Length; i++)
                    if (m_matMgr.propGet(mat_path[i], ref m_matProp)) break;
            }

            // The grid gets two columns: an integer row number and the omega value with two
            // decimals.
            dgv.Clear();

            // One CplColumnProp instance serves both columns. Its type, flag and prec are set
            // again before the second InsertColumn.
            Controls.CplColumnProp prop = new Controls.CplColumnProp();
            prop.type = SolriNia.Controls.CplDataGridView.DataType.kInt;
            prop.flag = (int)SolriNia.Controls.CplDataGridView.kNumFlag.kDefault;
            prop.prec = 0;
            // The row-number column gets a fixed width of 50 and shows integers without decimals.
            dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_DCL_MAT_157", "Nr."), 50, SolriNia.Controls.CplDataGridView.ColumnType.kTextbox, null, prop);
            prop.type = SolriNia.Controls.CplDataGridView.DataType.kFloat;
            prop.flag = (int)SolriNia.Controls.CplDataGridView.kNumFlag.kTwoPrecision;
            prop.prec = 2;
            dgv.InsertColumn(Cpl_Net.Main.getMsg("ATH_DCL_MAT_158", "Wert"), new object[] { DataGridViewAutoSizeColumnMode.Fill, 70, 50 }, SolriNia.Controls.CplDataGridView.ColumnType.kTextbox, null, prop);

            // form text
            setFormText("ATH_DCL_MAT_050", "Physikalische Materialeigenschaften");
            m_helpTopic = "ath_mat_sys_phys";
            // Matches the form Text "MAT_SYS_PHYS" that InitializeComponent sets.
            m_bez = "MAT_SYS_PHYS";

            // pass resource map
            setRscMAP();

            // pass help map
            setHelpMAP();

            // defaults
            ath_mat_sys_phys_defaults();
        }
        /// <summary>
        /// Each entry pairs a control name with a message key and a fallback text. upd then
        /// receives the whole map together with the form's controls.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            #region radio buttons
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(gb_unit.Name, "ATH_DCL_MAT_152", "Einheit"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(radio_decimal.Name, "ATH_DCL_MAT_153", "metrisch"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(radio_inches_british.Name, "ATH_DCL_MAT_154", "Britisch - imperial"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(radio_inches_us.Name, "ATH_DCL_MAT_159", "US - imperial"));
            #endregion

            #region values
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(gb_values.Name, "ATH_DCL_MAT_155", "Kennzahlen"));

            // row 1
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_dichte.Name, "ATH_DCL_MAT_051", "Dichte"));
            // The unit label texts listed here are overwritten afterwards, because DlgInit runs
            // ath_mat_sys_phys_defaults after this map and that method sets all eight unit labels
            // for the selected unit.
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_dichte.Name, "ATH_DCL_MAT_060", "kg/cbm"));

            // row 2
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_emodul.Name, "ATH_DCL_MAT_052", "E-Modul"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_emodul.Name, "ATH_DCL_MAT_061", "GN/qm"));

            // row 3
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_poisson.Name, "ATH_DCL_MAT_053", "Poissonsche Zahl"));

            // row 4
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_streck.Name, "ATH_DCL_MAT_054", "Streckgrenze"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_streck.Name, "ATH_DCL_MAT_062", "MN/qm"));

            // row 5
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_bruch.Name, "ATH_DCL_MAT_055", "Bruchfestigkeit"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_bruch.Name, "ATH_DCL_MAT_063", "MN/qm"));

            // row 6
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_wleit.Name, "ATH_DCL_MAT_056", "Wärmeleitfähigkeit"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_wleit.Name, "ATH_DCL_MAT_064", "W/(m*K)"));

            // row 7
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_linaus.Name, "ATH_DCL_MAT_057", "Lin. Ausdehnungskoeffizient"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_linaus.Name, "ATH_DCL_MAT_065", "10^-6/K"));

            // row 8
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_wkap.Name, "ATH_DCL_MAT_058", "Spez. Wärmekapazität"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_wkap.Name, "ATH_DCL_MAT_066", "kJ/(kg*K)"));

            // row 9
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_wueber.Name, "ATH_DCL_MAT_059", "Wärmeübergangskoeffizient"));
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_unit_wueber.Name, "ATH_DCL_MAT_067", "W/(qm*K)"));

            // row 10
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem(lbl_omega.Name, "ATH_DCL_MAT_156", "Omega"));
            // "btn_omega" is not a control Name. It is the Tag that InitializeComponent gives to
            // the omega popup's internal button.
            RSC_MAP.Add(new Basics.CplForm.CtrlResourceItem("btn_omega", "ATH_CS_MAT_001", "Tabelle"));
            #endregion

            upd("RSC", Controls);
        }
        /// <summary>
        /// Only the three buttons from the base form get help texts. The value fields have none.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new Basics.CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new Basics.CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion

        #region UI events
        /// <summary>
        /// Each handler forwards a fixed key, and that key must match one of the string comparisons
        /// in ath_mat_sys_phys_action exactly.
        /// </summary>
        private void radio_decimal_Click(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("decimal");
        }
        private void radio_inches_british_Click(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("imperial_british");
        }
        private void radio_inches_us_Click(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("imperial_us");
        }
        /// <summary>
        /// Leave fires when focus moves to another control, so a field is parsed and stored once
        /// per visit, not on every keystroke.
        /// </summary>
        private void tb_dichte_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("dichte");
        }
        private void tb_emodul_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("e-modul");
        }
        private void tb_poisson_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("poisson");
        }
        private void tb_streck_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("streck");
        }
        private void tb_bruch_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("bruch");
        }
        private void tb_wleit_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("wleit");
        }
        private void tb_linaus_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("linaus");
        }
        private void tb_wkap_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("wkap");
        }
        private void tb_wueber_Leave(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("wueber");
        }
        /// <summary>
        /// Also fires when ath_mat_sys_phys_defaults sets Checked from the omega length. The guard
        /// at the top of the action method discards those calls.
        /// </summary>
        private void athModalPopup_Check1_InternalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("is_omega");
        }
        private void athModalPopup_Check1_InternalButton_Click(object sender, EventArgs e)
        {
            ath_mat_sys_phys_action("omega");
        }
        /// <summary>
        /// Fires after an edit in either grid column, but the action method always reads column 1
        /// of the current row.
        /// </summary>
        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ath_mat_sys_phys_action("omega_edit");
        }
        #endregion

        // Factors that convert stored metric values to the displayed unit, shared by the input
        // (ath_mat_sys_phys_action) and the display (ath_mat_sys_phys_defaults). They are indexed
        // in the same order as the value keys and text boxes, so all must keep the same order and
        // length. Displayed value = metric * factor. For example, a US density of 1000 kg/m³ *
        // 0.000578038 shows as 0.578038.
        static readonly double[] decimalToBritish = new double[] { 1.0, 1.0, 1.0, 1.0, 1.0, 1.040025, 1.0, 0.429915, 0.31699 };
        /// <summary>
        /// The last four US factors are the British ones divided by 1.8, in step with the labels
        /// changing from C to °F. Index 2, Poisson's ratio, is 1.0 in both tables, so it shows the
        /// same number in every unit.
        /// </summary>
        static readonly double[] decimalToUs     = new double[] { 0.000578038, 145.040, 1.0, 0.14504, 0.14504, 1.040025 / 1.8, 1.0 / 1.8, 0.429915 / 1.8, 0.31699 / 1.8 };

        /// <summary>
        /// Dispatches on key. The three unit keys only change unit_radio and redraw, the nine value
        /// keys parse and store one field, and the three omega keys edit or show the omega table.
        /// Keys are mutually exclusive, so at most one branch does work per call.
        /// </summary>
        void ath_mat_sys_phys_action(string key)
        {
            // Setting radio buttons and the omega check box inside ath_mat_sys_phys_defaults
            // raises their Click and CheckedChanged events, which call back into this method. This
            // guard stops that re-entry, so a refresh never counts as a user action.
            if (m_defaults_is_running) return;

            // Einheit änderung
            if (key == "decimal")
            {
                // A unit change never touches m_matProp. Only the display is recomputed from the
                // stored metric values.
                unit_radio = 0;
                ath_mat_sys_phys_defaults();
            }
            else if (key == "imperial_british")
            {
                unit_radio = 1;
                ath_mat_sys_phys_defaults();
            }
            else if (key == "imperial_us")
            {
                unit_radio = 2;
                ath_mat_sys_phys_defaults();
            }

            // Position i in these arrays is also the index into decimalToBritish and decimalToUs,
            // and it must match the keys and tbs arrays in ath_mat_sys_phys_defaults.
            string[] valKey = new string[] { "dichte", "e-modul", "poisson", "streck", "bruch", "wleit", "linaus", "wkap", "wueber" };
            TextBox[] valTb = new TextBox[] { tb_dichte, tb_emodul, tb_poisson, tb_streck, tb_bruch, tb_wleit, tb_linaus, tb_wkap, tb_wueber };

            // Only the nine value fields reach this branch. Unit and omega keys are handled
            // separately.
            if (Array.IndexOf(valKey, key) != -1)
            {
                string ukey = "";
                // i doubles as the factor index used in both conversions below.
                int i = Array.IndexOf(valKey, key);
                // Property keys in m_matProp.phys are the upper-case forms of valKey.
                if (i != -1) ukey = key.ToUpper();

                // Trimming both ends means input made only of spaces counts as empty.
                string val = valTb[i].Text;
                val = val.TrimStart();
                val = val.TrimEnd();

                // Double.MaxValue means "no value". It stays that way for empty input, and then
                // nothing is written to m_matProp.
                double test = Double.MaxValue;

                // Empty input is written back as empty text. The stored property keeps its
                // previous value.
                if (val != "")
                {
                    try
                    {
                        test = System.Convert.ToDouble(val);
                        // Re-formats parsed input, so the text shows the value as it will be
                        // stored.
                        val = test.ToString();
                    }
                    catch
                    {
                        // Text that does not parse is replaced by the stored metric value,
                        // converted into the current unit. The field therefore falls back to the
                        // last accepted value.
                        m_matProp.phys.get(ukey, ref test);

                        // Because test now holds a value, the code below converts it back to
                        // metric and stores it again. For example, British "abc" in the thermal
                        // conductivity field with 50 stored shows 52.00125, and 52.00125 /
                        // 1.040025 ≈ 50 is written back.
                        if (unit_radio == 1) test = decimalToBritish[i] * test;
                        else if (unit_radio == 2) test = decimalToUs[i] * test;

                        // Unlike ath_mat_sys_phys_defaults, this path does not cut the text to 4
                        // decimals.
                        val = test.ToString();
                    }
                }
                // The text box is updated before the store, so the field shows the cleaned text
                // even when nothing is stored.
                valTb[i].Text = val;

                // set value
                if (test != Double.MaxValue)
                {
                    // Converts the displayed value back to metric before storing, so m_matProp
                    // always holds metric values. For example, a US E-modulus of 29008 / 145.040 ≈
                    // 200.
                    if (unit_radio == 1) test = test / decimalToBritish[i];
                    else if (unit_radio == 2) test = test / decimalToUs[i];

                    // The key is the upper-case form, for example "E-MODUL", which is the same
                    // form ath_mat_sys_phys_defaults reads.
                    m_matProp.phys.set(ukey, test);
                }
            }
            // This is a separate if, not else-if, after the value branch. The keys never overlap,
            // so only one branch runs.
            if (key == "is_omega")
            {
                // Checking the box starts a fresh table of 251 entries, all 1.0, and replaces any
                // previous omega values.
                if (athModalPopup_Check1.InternalCheckBox.Checked == true)
                {
                    // Set before the array is replaced, so the updateSize call inside
                    // ath_mat_sys_phys_defaults opens the table.
                    expand = true;

                    // The grid is filled with the same 251 rows of 1.0 as the new omega array.
                    for (int i = 0; i < 251; i++) dgv.UpdateLine(i, new object[] { i + 1, 1.0 });

                    // The 251 here must match the grid loop above. ath_mat_sys_phys_defaults then
                    // clears dgv and refills it from this array, so the array decides what stays
                    // shown.
                    m_matProp.omega = new double[251];
                    for (int i = 0; i < m_matProp.omega.Length; i++) m_matProp.omega[i] = 1.0;
                }
                else
                {
                    // Unchecking only clears the table after the user confirms. If the user
                    // answers No, the defaults call below checks the box again, because it follows
                    // the omega length.
                    string msg = Cpl_Net.Main.getMsg("ATH_CS_MAT_002", "Tabelle wirklich entfernen");
                    // A Yes/No box with a fixed caption. Only Yes removes the table.
                    System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(msg, "ATHENA", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Cleared so the redraw below collapses the table layout.
                        expand = false;
                        // An empty array, not null, marks "no table", and the check box reads it
                        // as unchecked.
                        m_matProp.omega = new double[0];
                    }
                }

                // Re-syncs the check box, the grid and the dialog size with m_matProp.omega.
                ath_mat_sys_phys_defaults();
            }
            else if (key == "omega")
            {
                // Toggles the expanded layout. The table is shown when its group box is currently
                // hidden.
                expand = (athModalPopup_Check1.InternalGroupBox.Visible == false);
                // Only the layout changes here. No data is touched and ath_mat_sys_phys_defaults
                // is not called.
                updateSize();
            }
            else if (key == "omega_edit")
            {
                // Double.MaxValue is the "nothing read" marker, checked again before the store.
                double val = Double.MaxValue;
                // Reads the edited cell and writes it back, so the grid shows the value in its
                // column format. If the value cannot be read, val stays Double.MaxValue and omega
                // keeps its old entry.
                dgv.getVal(dgv.CurrentRow.Index, 1, ref val);
                // The value is written back even when it is Double.MaxValue, so the cell shows
                // whatever getVal left.
                dgv.setVal(dgv.CurrentRow.Index, 1, val);
                // The grid row index is used directly as the omega index, so rows and omega
                // entries must stay one-to-one.
                if (val != Double.MaxValue) m_matProp.omega[dgv.CurrentRow.Index] = val;
            }
        }
        /// <summary>
        /// Rebuilds every control from m_matProp and unit_radio: unit labels, the converted values,
        /// enabled states and the omega table. It runs under m_defaults_is_running so the control
        /// changes it makes do not trigger actions.
        /// </summary>
        void ath_mat_sys_phys_defaults()
        {
            // Set before any control is changed, so every event those changes raise is ignored
            // until the flag is cleared at the end.
            m_defaults_is_running = true;

            // Each unit branch sets all three radio buttons explicitly, so exactly one is checked
            // after a redraw.
            if (unit_radio == 0)
            {
                radio_decimal.Checked = true;
                radio_inches_british.Checked = false;
                radio_inches_us.Checked = false;

                lbl_unit_dichte.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_060", "kg/m³");
                lbl_unit_emodul.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_061", "GN/m²");
                lbl_unit_streck.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_062", "MN/m²");
                lbl_unit_bruch.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_063", "MN/m²");
                lbl_unit_wleit.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_064", "W/(m*K)");
                lbl_unit_linaus.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_065", "10^-6/K");
                lbl_unit_wkap.Text   = Cpl_Net.Main.getMsg("ATH_DCL_MAT_066", "kJ/(kg*K)");
                lbl_unit_wueber.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_067", "W/(m²*K)");
            }
            else if (unit_radio == 1)
            {
                radio_decimal.Checked = false;
                radio_inches_british.Checked = true;
                radio_inches_us.Checked = false;

                lbl_unit_dichte.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_060", "kg/m³");
                // British E-modulus and strength factors are 1.0, so the numbers match metric and
                // only the labels change to GPa and MPa.
                lbl_unit_emodul.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_160", "GPa");
                lbl_unit_streck.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_161", "MPa");
                lbl_unit_bruch.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_161", "MPa");
                lbl_unit_wleit.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_162", "BTU/(h*ft*C)");
                lbl_unit_linaus.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_163", "10^-6/C");
                lbl_unit_wkap.Text   = Cpl_Net.Main.getMsg("ATH_DCL_MAT_164", "BTU/(lb*C)");
                lbl_unit_wueber.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_165", "BTU/(h*ft²*C)");
            }
            else if (unit_radio == 2)
            {
                radio_decimal.Checked = false;
                radio_inches_british.Checked = false;
                radio_inches_us.Checked = true;

                // US mechanical values appear in ksi. For example, a stored E-modulus of 200 shows
                // as 200 * 145.040 = 29008.
                lbl_unit_dichte.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_166", "oz/in³");
                lbl_unit_emodul.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_167", "ksi");
                lbl_unit_streck.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_167", "ksi");
                lbl_unit_bruch.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_167", "ksi");
                lbl_unit_wleit.Text  = Cpl_Net.Main.getMsg("ATH_DCL_MAT_168", "BTU/(h*ft*°F)");
                lbl_unit_linaus.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_169", "10^-6/°F");
                lbl_unit_wkap.Text   = Cpl_Net.Main.getMsg("ATH_DCL_MAT_170", "BTU/(lb*°F)");
                lbl_unit_wueber.Text = Cpl_Net.Main.getMsg("ATH_DCL_MAT_171", "BTU/(h*ft²*°F)");
            }

            #region Name
            // Reading the name again keeps the label and the IS_PHYS lookups tied to the current
            // stack entry.
            string[] list = new string[0];
            // The name is read again on every refresh, so the label and the IS_PHYS lookups follow
            // the current stack entry.
            Cpl_Net.Main.cfgGet(new object[] { "*ATH_MAT*", "STACK" }, ref list);

            string mat_name = "";
            if (list.Length > 0) mat_name = list[0];

            mat_bez_lbl.updateText(mat_name, "-1");
            #endregion

            #region phys. values
            // The same order as valKey and valTb in ath_mat_sys_phys_action, and as the factor
            // tables.
            string[] keys = new string[] { "dichte", "e-modul", "poisson", "streck", "bruch", "wleit", "linaus", "wkap", "wueber" };
            TextBox[] tbs = new TextBox[] { tb_dichte, tb_emodul, tb_poisson, tb_streck, tb_bruch, tb_wleit, tb_linaus, tb_wkap, tb_wueber };

            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i].ToUpper();
                double val = Double.MaxValue;
                string msg = "";
                if (!m_matProp.phys.get(key, ref val)) m_matProp.phys.get(key, ref msg);

                // A property that is not found as a number is shown as an empty field.
                if (val != Double.MaxValue)
                {
                    // Poisson's ratio 0.3 shows as 0.3 in every unit, because its factor is 1.0 in
                    // both tables.
                    if (unit_radio == 1) val = decimalToBritish[i] * val; 
                    else if (unit_radio == 2) val = decimalToUs[i] * val;
                    // The display is cut to 4 decimals without rounding, while the stored value
                    // keeps full precision.
                    tbs[i].Text = decimalPlaces(val.ToString(), 4);
                }
                else tbs[i].Text = "";

                // Int32.MaxValue is the default when the setting is missing. Fields are editable
                // only when IS_PHYS is exactly 2.
                int isEditable = Int32.MaxValue;
                // The lookup uses the same mat_name for every field, so all nine fields are
                // enabled or disabled together.
                Cpl_Net.Main.cfgGet(new object[] { "*CPL_MAT*", "MAT", mat_name, "IS_PHYS" }, ref isEditable);
                tbs[i].Enabled = (isEditable == 2);
            }
            #endregion

            #region omega
            double[] omega = new double[0];
            // Refers to m_matProp.omega directly, which replaces the empty array above, so a null
            // omega is possible here and is handled by the checks below.
            omega = m_matProp.omega;

            // Checked exactly when an omega table with entries exists.
            athModalPopup_Check1.InternalCheckBox.Checked = (omega != null && omega.Length > 0);

            // Here a missing setting leaves 0, so the omega controls are also enabled only for
            // IS_PHYS == 2.
            int is_editable = 0;
            // The same IS_PHYS key as the value fields, read once for the check box and the
            // button.
            Cpl_Net.Main.cfgGet(new object[] { "*CPL_MAT*", "MAT", mat_name, "IS_PHYS"}, ref is_editable);

            athModalPopup_Check1.InternalCheckBox.Enabled = (is_editable == 2);
            athModalPopup_Check1.InternalButton.Enabled = (is_editable == 2);

            if (omega != null && omega.Length > 0)
            {
                // Rows are cleared before they are re-added, so repeated redraws do not duplicate
                // lines.
                dgv.Rows.Clear();
                // Row numbers start at 1 while omega indices start at 0.
                for (int i = 0; i < omega.Length; i++) dgv.AddLine(new object[] { i + 1, omega[i] });
            }
            else dgv.Rows.Clear();
            #endregion

            // The size follows expand, which the omega actions set before calling this method.
            updateSize();

            // Cleared last, after updateSize, so events from resizing are also ignored.
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Truncates, does not round, to cnt digits after the first ".". For example, "3.1415926"
        /// with cnt 4 gives "3.1415". Text without "." is returned unchanged.
        /// </summary>
        private string decimalPlaces(string val, int cnt)
        {
            string res = val;

            // Only "." is searched, so text formatted with a comma separator passes through
            // without being cut.
            int point = -1;
            point = res.IndexOf(".");
            // Nothing is cut when there are already cnt or fewer decimals. For example, "12.5" has
            // point 2 and length 4, which is not greater than 6, so it is returned as is.
            if (point != -1 && res.Length > point + cnt) res = res.Remove(point + 1 + cnt, res.Length - (point + 1 + cnt));

            return res;
        }
        /// <summary>
        /// Two fixed layouts: 398/550 with the omega table open and 293/445 with it closed. The
        /// group box and form heights must change together.
        /// </summary>
        private void updateSize()
        {
            // expand alone selects the layout. The popup state and both heights follow it.
            if (expand)
            {
                athModalPopup_Check1.Expand();
                gb_values.Height = 398;
                this.Height = 550;
            }
            else
            {
                athModalPopup_Check1.Collapse();
                gb_values.Height = 293;
                this.Height = 445;
            }
            // Refresh repaints at once. Invalidate then queues another paint.
            this.Refresh();
            this.Invalidate();
        }
        /// <summary>
        /// The size is applied again on the first paint, so that the expand state is shown once the
        /// form is visible.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // The base form paints first, and the layout adjustment follows.
            base.OnPaint(e);

            if (isFirstPaint)
            {
                // Cleared before updateSize, because the Refresh inside updateSize paints again
                // and would otherwise enter this branch a second time.
                isFirstPaint = false;
                updateSize();
            }
        }

        #region standard
        /// <summary>
        /// Stores m_matProp, which holds metric values and the current omega table. Edits only take
        /// effect through this call.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // m_matProp holds metric values and the current omega array. Nothing is stored until
            // this call.
            m_matMgr.propSet(m_matProp);
        }
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose and only when it exists. The
            // base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatSysPhysDlg));
            this.lbl_dichte = new System.Windows.Forms.Label();
            this.tb_dichte = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_dichte = new System.Windows.Forms.Label();
            this.lbl_emodul = new System.Windows.Forms.Label();
            this.tb_emodul = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_emodul = new System.Windows.Forms.Label();
            this.lbl_poisson = new System.Windows.Forms.Label();
            this.tb_poisson = new SolriNia.Controls.cplTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lbl_streck = new System.Windows.Forms.Label();
            this.tb_streck = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_streck = new System.Windows.Forms.Label();
            this.lbl_bruch = new System.Windows.Forms.Label();
            this.tb_bruch = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_bruch = new System.Windows.Forms.Label();
            this.lbl_wleit = new System.Windows.Forms.Label();
            this.tb_wleit = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_wleit = new System.Windows.Forms.Label();
            this.lbl_linaus = new System.Windows.Forms.Label();
            this.tb_linaus = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_linaus = new System.Windows.Forms.Label();
            this.lbl_wkap = new System.Windows.Forms.Label();
            this.tb_wkap = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_wkap = new System.Windows.Forms.Label();
            this.lbl_wueber = new System.Windows.Forms.Label();
            this.tb_wueber = new SolriNia.Controls.cplTextBox();
            this.lbl_unit_wueber = new System.Windows.Forms.Label();
            this.gb_values = new System.Windows.Forms.GroupBox();
            this.athModalPopup_Check1 = new SolriNia.Controls.CplModalPopup_Check();
            this.dgv = new SolriNia.Controls.CplDataGridView();
            this.lbl_omega = new System.Windows.Forms.Label();
            this.gb_unit = new System.Windows.Forms.GroupBox();
            this.radio_inches_us = new System.Windows.Forms.RadioButton();
            this.radio_inches_british = new System.Windows.Forms.RadioButton();
            this.radio_decimal = new System.Windows.Forms.RadioButton();
            this.mat_bez_lbl = new SolriNia.Controls.CplMatLongLabel();
            this.panel4.SuspendLayout();
            this.gb_values.SuspendLayout();
            this.athModalPopup_Check1.InternalGroupBox.SuspendLayout();
            this.athModalPopup_Check1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gb_unit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(256, 490);
            this.panel4.Size = new System.Drawing.Size(233, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new System.Drawing.Point(156, 0);
            // 
            // lbl_dichte
            // 
            this.lbl_dichte.AutoSize = true;
            this.lbl_dichte.Location = new System.Drawing.Point(6, 26);
            this.lbl_dichte.Name = "lbl_dichte";
            this.lbl_dichte.Size = new System.Drawing.Size(38, 13);
            this.lbl_dichte.TabIndex = 0;
            this.lbl_dichte.Text = "Dichte";
            // 
            // tb_dichte
            // 
            this.tb_dichte.Location = new System.Drawing.Point(237, 23);
            this.tb_dichte.Name = "tb_dichte";
            this.tb_dichte.Size = new System.Drawing.Size(100, 20);
            this.tb_dichte.TabIndex = 1;
            this.tb_dichte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_dichte.Leave += new System.EventHandler(this.tb_dichte_Leave);
            // 
            // lbl_unit_dichte
            // 
            this.lbl_unit_dichte.AutoSize = true;
            this.lbl_unit_dichte.Location = new System.Drawing.Point(348, 26);
            this.lbl_unit_dichte.Name = "lbl_unit_dichte";
            this.lbl_unit_dichte.Size = new System.Drawing.Size(44, 13);
            this.lbl_unit_dichte.TabIndex = 2;
            this.lbl_unit_dichte.Text = "kg/cbm";
            // 
            // lbl_emodul
            // 
            this.lbl_emodul.AutoSize = true;
            this.lbl_emodul.Location = new System.Drawing.Point(6, 52);
            this.lbl_emodul.Name = "lbl_emodul";
            this.lbl_emodul.Size = new System.Drawing.Size(46, 13);
            this.lbl_emodul.TabIndex = 3;
            this.lbl_emodul.Text = "E-Modul";
            // 
            // tb_emodul
            // 
            this.tb_emodul.Location = new System.Drawing.Point(237, 49);
            this.tb_emodul.Name = "tb_emodul";
            this.tb_emodul.Size = new System.Drawing.Size(100, 20);
            this.tb_emodul.TabIndex = 4;
            this.tb_emodul.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_emodul.Leave += new System.EventHandler(this.tb_emodul_Leave);
            // 
            // lbl_unit_emodul
            // 
            this.lbl_unit_emodul.AutoSize = true;
            this.lbl_unit_emodul.Location = new System.Drawing.Point(348, 52);
            this.lbl_unit_emodul.Name = "lbl_unit_emodul";
            this.lbl_unit_emodul.Size = new System.Drawing.Size(42, 13);
            this.lbl_unit_emodul.TabIndex = 5;
            this.lbl_unit_emodul.Text = "GN/qm";
            // 
            // lbl_poisson
            // 
            this.lbl_poisson.AutoSize = true;
            this.lbl_poisson.Location = new System.Drawing.Point(6, 78);
            this.lbl_poisson.Name = "lbl_poisson";
            this.lbl_poisson.Size = new System.Drawing.Size(91, 13);
            this.lbl_poisson.TabIndex = 6;
            this.lbl_poisson.Text = "Poissonsche Zahl";
            // 
            // tb_poisson
            // 
            this.tb_poisson.Location = new System.Drawing.Point(237, 75);
            this.tb_poisson.Name = "tb_poisson";
            this.tb_poisson.Size = new System.Drawing.Size(100, 20);
            this.tb_poisson.TabIndex = 7;
            this.tb_poisson.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_poisson.Leave += new System.EventHandler(this.tb_poisson_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(348, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 13);
            this.label7.TabIndex = 8;
            // 
            // lbl_streck
            // 
            this.lbl_streck.AutoSize = true;
            this.lbl_streck.Location = new System.Drawing.Point(6, 104);
            this.lbl_streck.Name = "lbl_streck";
            this.lbl_streck.Size = new System.Drawing.Size(70, 13);
            this.lbl_streck.TabIndex = 9;
            this.lbl_streck.Text = "Streckgrenze";
            // 
            // tb_streck
            // 
            this.tb_streck.Location = new System.Drawing.Point(237, 101);
            this.tb_streck.Name = "tb_streck";
            this.tb_streck.Size = new System.Drawing.Size(100, 20);
            this.tb_streck.TabIndex = 10;
            this.tb_streck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_streck.Leave += new System.EventHandler(this.tb_streck_Leave);
            // 
            // lbl_unit_streck
            // 
            this.lbl_unit_streck.AutoSize = true;
            this.lbl_unit_streck.Location = new System.Drawing.Point(348, 104);
            this.lbl_unit_streck.Name = "lbl_unit_streck";
            this.lbl_unit_streck.Size = new System.Drawing.Size(43, 13);
            this.lbl_unit_streck.TabIndex = 11;
            this.lbl_unit_streck.Text = "MN/qm";
            // 
            // lbl_bruch
            // 
            this.lbl_bruch.AutoSize = true;
            this.lbl_bruch.Location = new System.Drawing.Point(6, 130);
            this.lbl_bruch.Name = "lbl_bruch";
            this.lbl_bruch.Size = new System.Drawing.Size(77, 13);
            this.lbl_bruch.TabIndex = 12;
            this.lbl_bruch.Text = "Bruchfestigkeit";
            // 
            // tb_bruch
            // 
            this.tb_bruch.Location = new System.Drawing.Point(237, 127);
            this.tb_bruch.Name = "tb_bruch";
            this.tb_bruch.Size = new System.Drawing.Size(100, 20);
            this.tb_bruch.TabIndex = 13;
            this.tb_bruch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_bruch.Leave += new System.EventHandler(this.tb_bruch_Leave);
            // 
            // lbl_unit_bruch
            // 
            this.lbl_unit_bruch.AutoSize = true;
            this.lbl_unit_bruch.Location = new System.Drawing.Point(348, 130);
            this.lbl_unit_bruch.Name = "lbl_unit_bruch";
            this.lbl_unit_bruch.Size = new System.Drawing.Size(43, 13);
            this.lbl_unit_bruch.TabIndex = 14;
            this.lbl_unit_bruch.Text = "MN/qm";
            // 
            // lbl_wleit
            // 
            this.lbl_wleit.AutoSize = true;
            this.lbl_wleit.Location = new System.Drawing.Point(6, 156);
            this.lbl_wleit.Name = "lbl_wleit";
            this.lbl_wleit.Size = new System.Drawing.Size(94, 13);
            this.lbl_wleit.TabIndex = 15;
            this.lbl_wleit.Text = "Wärmeleitfähigkeit";
            // 
            // tb_wleit
            // 
            this.tb_wleit.Location = new System.Drawing.Point(237, 153);
            this.tb_wleit.Name = "tb_wleit";
            this.tb_wleit.Size = new System.Drawing.Size(100, 20);
            this.tb_wleit.TabIndex = 16;
            this.tb_wleit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_wleit.Leave += new System.EventHandler(this.tb_wleit_Leave);
            // 
            // lbl_unit_wleit
            // 
            this.lbl_unit_wleit.AutoSize = true;
            this.lbl_unit_wleit.Location = new System.Drawing.Point(348, 156);
            this.lbl_unit_wleit.Name = "lbl_unit_wleit";
            this.lbl_unit_wleit.Size = new System.Drawing.Size(48, 13);
            this.lbl_unit_wleit.TabIndex = 17;
            this.lbl_unit_wleit.Text = "W/(m*K)";
            // 
            // lbl_linaus
            // 
            this.lbl_linaus.AutoSize = true;
            this.lbl_linaus.Location = new System.Drawing.Point(6, 182);
            this.lbl_linaus.Name = "lbl_linaus";
            this.lbl_linaus.Size = new System.Drawing.Size(140, 13);
            this.lbl_linaus.TabIndex = 18;
            this.lbl_linaus.Text = "Lin. Ausdehnungskoeffizient";
            // 
            // tb_linaus
            // 
            this.tb_linaus.Location = new System.Drawing.Point(237, 179);
            this.tb_linaus.Name = "tb_linaus";
            this.tb_linaus.Size = new System.Drawing.Size(100, 20);
            this.tb_linaus.TabIndex = 19;
            this.tb_linaus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_linaus.Leave += new System.EventHandler(this.tb_linaus_Leave);
            // 
            // lbl_unit_linaus
            // 
            this.lbl_unit_linaus.AutoSize = true;
            this.lbl_unit_linaus.Location = new System.Drawing.Point(348, 182);
            this.lbl_unit_linaus.Name = "lbl_unit_linaus";
            this.lbl_unit_linaus.Size = new System.Drawing.Size(46, 13);
            this.lbl_unit_linaus.TabIndex = 20;
            this.lbl_unit_linaus.Text = "10^-6/K";
            // 
            // lbl_wkap
            // 
            this.lbl_wkap.AutoSize = true;
            this.lbl_wkap.Location = new System.Drawing.Point(6, 208);
            this.lbl_wkap.Name = "lbl_wkap";
            this.lbl_wkap.Size = new System.Drawing.Size(114, 13);
            this.lbl_wkap.TabIndex = 21;
            this.lbl_wkap.Text = "Spez. Wärmekapazität";
            // 
            // tb_wkap
            // 
            this.tb_wkap.Location = new System.Drawing.Point(237, 205);
            this.tb_wkap.Name = "tb_wkap";
            this.tb_wkap.Size = new System.Drawing.Size(100, 20);
            this.tb_wkap.TabIndex = 22;
            this.tb_wkap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_wkap.Leave += new System.EventHandler(this.tb_wkap_Leave);
            // 
            // lbl_unit_wkap
            // 
            this.lbl_unit_wkap.AutoSize = true;
            this.lbl_unit_wkap.Location = new System.Drawing.Point(348, 208);
            this.lbl_unit_wkap.Name = "lbl_unit_wkap";
            this.lbl_unit_wkap.Size = new System.Drawing.Size(52, 13);
            this.lbl_unit_wkap.TabIndex = 23;
            this.lbl_unit_wkap.Text = "kJ/(kg*K)";
            // 
            // lbl_wueber
            // 
            this.lbl_wueber.AutoSize = true;
            this.lbl_wueber.Location = new System.Drawing.Point(6, 234);
            this.lbl_wueber.Name = "lbl_wueber";
            this.lbl_wueber.Size = new System.Drawing.Size(139, 13);
            this.lbl_wueber.TabIndex = 24;
            this.lbl_wueber.Text = "Wärmeübergangskoeffizient";
            // 
            // tb_wueber
            // 
            this.tb_wueber.Location = new System.Drawing.Point(237, 231);
            this.tb_wueber.Name = "tb_wueber";
            this.tb_wueber.Size = new System.Drawing.Size(100, 20);
            this.tb_wueber.TabIndex = 25;
            this.tb_wueber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_wueber.Leave += new System.EventHandler(this.tb_wueber_Leave);
            // 
            // lbl_unit_wueber
            // 
            this.lbl_unit_wueber.AutoSize = true;
            this.lbl_unit_wueber.Location = new System.Drawing.Point(348, 234);
            this.lbl_unit_wueber.Name = "lbl_unit_wueber";
            this.lbl_unit_wueber.Size = new System.Drawing.Size(54, 13);
            this.lbl_unit_wueber.TabIndex = 26;
            this.lbl_unit_wueber.Text = "W/(qm*K)";
            // 
            // gb_values
            // 
            this.gb_values.Controls.Add(this.athModalPopup_Check1);
            this.gb_values.Controls.Add(this.lbl_omega);
            this.gb_values.Controls.Add(this.lbl_dichte);
            this.gb_values.Controls.Add(this.lbl_unit_dichte);
            this.gb_values.Controls.Add(this.lbl_wueber);
            this.gb_values.Controls.Add(this.tb_dichte);
            this.gb_values.Controls.Add(this.tb_wueber);
            this.gb_values.Controls.Add(this.lbl_unit_emodul);
            this.gb_values.Controls.Add(this.lbl_unit_wueber);
            this.gb_values.Controls.Add(this.tb_emodul);
            this.gb_values.Controls.Add(this.lbl_wkap);
            this.gb_values.Controls.Add(this.lbl_emodul);
            this.gb_values.Controls.Add(this.tb_wkap);
            this.gb_values.Controls.Add(this.label7);
            this.gb_values.Controls.Add(this.lbl_unit_wkap);
            this.gb_values.Controls.Add(this.tb_poisson);
            this.gb_values.Controls.Add(this.lbl_linaus);
            this.gb_values.Controls.Add(this.lbl_poisson);
            this.gb_values.Controls.Add(this.tb_linaus);
            this.gb_values.Controls.Add(this.lbl_unit_streck);
            this.gb_values.Controls.Add(this.lbl_unit_linaus);
            this.gb_values.Controls.Add(this.tb_streck);
            this.gb_values.Controls.Add(this.lbl_wleit);
            this.gb_values.Controls.Add(this.lbl_streck);
            this.gb_values.Controls.Add(this.tb_wleit);
            this.gb_values.Controls.Add(this.lbl_unit_bruch);
            this.gb_values.Controls.Add(this.lbl_unit_wleit);
            this.gb_values.Controls.Add(this.tb_bruch);
            this.gb_values.Controls.Add(this.lbl_bruch);
            this.gb_values.Location = new System.Drawing.Point(15, 84);
            this.gb_values.Name = "gb_values";
            this.gb_values.Size = new System.Drawing.Size(472, 398);
            this.gb_values.TabIndex = 2;
            this.gb_values.TabStop = false;
            this.gb_values.Text = "Kennzahlen";
            // 
            // athModalPopup_Check1
            // 
            this.athModalPopup_Check1.AutoSize = true;
            this.athModalPopup_Check1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athModalPopup_Check1.BackColor = System.Drawing.Color.Transparent;
            // 
            // athModalPopup_Check1.InternalButton
            // 
            this.athModalPopup_Check1.InternalButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalButton.Image = ((System.Drawing.Image)(resources.GetObject("athModalPopup_Check1.InternalButton.Image")));
            this.athModalPopup_Check1.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.athModalPopup_Check1.InternalButton.Location = new System.Drawing.Point(24, 0);
            this.athModalPopup_Check1.InternalButton.Name = "InternalButton";
            this.athModalPopup_Check1.InternalButton.Size = new System.Drawing.Size(215, 23);
            this.athModalPopup_Check1.InternalButton.TabIndex = 0;
            this.athModalPopup_Check1.InternalButton.Tag = "btn_omega";
            this.athModalPopup_Check1.InternalButton.Text = "Tabelle";
            this.athModalPopup_Check1.InternalButton.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalButton.Click += new System.EventHandler(this.athModalPopup_Check1_InternalButton_Click);
            // 
            // athModalPopup_Check1.InternalCheckBox
            // 
            this.athModalPopup_Check1.InternalCheckBox.Location = new System.Drawing.Point(3, 5);
            this.athModalPopup_Check1.InternalCheckBox.Name = "InternalCheckBox";
            this.athModalPopup_Check1.InternalCheckBox.Size = new System.Drawing.Size(15, 14);
            this.athModalPopup_Check1.InternalCheckBox.TabIndex = 2;
            this.athModalPopup_Check1.InternalCheckBox.Tag = "mode2";
            this.athModalPopup_Check1.InternalCheckBox.UseVisualStyleBackColor = true;
            this.athModalPopup_Check1.InternalCheckBox.CheckedChanged += new System.EventHandler(this.athModalPopup_Check1_InternalCheckBox_CheckedChanged);
            // 
            // athModalPopup_Check1.InternalGroupBox
            // 
            this.athModalPopup_Check1.InternalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.athModalPopup_Check1.InternalGroupBox.Controls.Add(this.dgv);
            this.athModalPopup_Check1.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
            this.athModalPopup_Check1.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.athModalPopup_Check1.InternalGroupBox.Name = "InternalGroupBox";
            this.athModalPopup_Check1.InternalGroupBox.Size = new System.Drawing.Size(244, 111);
            this.athModalPopup_Check1.InternalGroupBox.TabIndex = 1;
            this.athModalPopup_Check1.InternalGroupBox.TabStop = false;
            this.athModalPopup_Check1.InternalGroupBox.Visible = false;
            this.athModalPopup_Check1.Location = new System.Drawing.Point(214, 257);
            this.athModalPopup_Check1.Name = "athModalPopup_Check1";
            this.athModalPopup_Check1.Size = new System.Drawing.Size(251, 140);
            this.athModalPopup_Check1.TabIndex = 29;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(9, 11);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.Size = new System.Drawing.Size(227, 89);
            this.dgv.TabIndex = 6;
            this.dgv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEndEdit);
            // 
            // lbl_omega
            // 
            this.lbl_omega.AutoSize = true;
            this.lbl_omega.Location = new System.Drawing.Point(6, 261);
            this.lbl_omega.Name = "lbl_omega";
            this.lbl_omega.Size = new System.Drawing.Size(41, 13);
            this.lbl_omega.TabIndex = 28;
            this.lbl_omega.Text = "Omega";
            // 
            // gb_unit
            // 
            this.gb_unit.Controls.Add(this.radio_inches_us);
            this.gb_unit.Controls.Add(this.radio_inches_british);
            this.gb_unit.Controls.Add(this.radio_decimal);
            this.gb_unit.Location = new System.Drawing.Point(15, 34);
            this.gb_unit.Name = "gb_unit";
            this.gb_unit.Size = new System.Drawing.Size(472, 44);
            this.gb_unit.TabIndex = 1;
            this.gb_unit.TabStop = false;
            this.gb_unit.Text = "Einheit";
            // 
            // radio_inches_us
            // 
            this.radio_inches_us.AutoSize = true;
            this.radio_inches_us.Location = new System.Drawing.Point(324, 18);
            this.radio_inches_us.Name = "radio_inches_us";
            this.radio_inches_us.Size = new System.Drawing.Size(84, 17);
            this.radio_inches_us.TabIndex = 2;
            this.radio_inches_us.TabStop = true;
            this.radio_inches_us.Text = "US - imperial";
            this.radio_inches_us.UseVisualStyleBackColor = true;
            this.radio_inches_us.Click += new System.EventHandler(this.radio_inches_us_Click);
            // 
            // radio_inches_british
            // 
            this.radio_inches_british.AutoSize = true;
            this.radio_inches_british.Location = new System.Drawing.Point(169, 18);
            this.radio_inches_british.Name = "radio_inches_british";
            this.radio_inches_british.Size = new System.Drawing.Size(97, 17);
            this.radio_inches_british.TabIndex = 1;
            this.radio_inches_british.TabStop = true;
            this.radio_inches_british.Text = "British - imperial";
            this.radio_inches_british.UseVisualStyleBackColor = true;
            this.radio_inches_british.Click += new System.EventHandler(this.radio_inches_british_Click);
            // 
            // radio_decimal
            // 
            this.radio_decimal.AutoSize = true;
            this.radio_decimal.Location = new System.Drawing.Point(17, 18);
            this.radio_decimal.Name = "radio_decimal";
            this.radio_decimal.Size = new System.Drawing.Size(64, 17);
            this.radio_decimal.TabIndex = 0;
            this.radio_decimal.TabStop = true;
            this.radio_decimal.Text = "metrisch";
            this.radio_decimal.UseVisualStyleBackColor = true;
            this.radio_decimal.Click += new System.EventHandler(this.radio_decimal_Click);
            // 
            // mat_bez_lbl
            // 
            this.mat_bez_lbl.Location = new System.Drawing.Point(17, 8);
            this.mat_bez_lbl.Name = "mat_bez_lbl";
            this.mat_bez_lbl.Size = new System.Drawing.Size(470, 20);
            this.mat_bez_lbl.TabIndex = 5;
            // 
            // AthMatSysPhysDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(497, 522);
            this.Controls.Add(this.mat_bez_lbl);
            this.Controls.Add(this.gb_unit);
            this.Controls.Add(this.gb_values);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(423, 446);
            this.Name = "AthMatSysPhysDlg";
            this.Text = "MAT_SYS_PHYS";
            this.Controls.SetChildIndex(this.gb_values, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb_unit, 0);
            this.Controls.SetChildIndex(this.mat_bez_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.gb_values.ResumeLayout(false);
            this.gb_values.PerformLayout();
            this.athModalPopup_Check1.InternalGroupBox.ResumeLayout(false);
            this.athModalPopup_Check1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gb_unit.ResumeLayout(false);
            this.gb_unit.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
