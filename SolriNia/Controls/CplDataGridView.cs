using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using System.Drawing;
using Color = System.Drawing.Color;

namespace SolriNia.Controls
{
    /// <summary>
    /// Tabelle, die das Anzeigen von COR-Typen ermöglicht
    /// </summary>
    public class CplDataGridView : DataGridView
    {
        /// <summary>
        /// Zeller darf nicht leer sein
        /// </summary>
        public const int NO_EMPTY = 0x001;

        /// <summary>
        /// Zeller darf nicht Null sein
        /// </summary>
        public const int NO_ZERO = 0x002;

        /// <summary>
        /// Zeller darf nicht negativ sein
        /// </summary>
        public const int NO_NEG = 0x004;

        /// <summary>
        /// Zelle durch Benutzer änderbar machen
        /// </summary>
        public const int EDITABLE = 0x008;

        /// <summary>
        /// Spalte durch Benutzer sortierbar machen
        /// </summary>
        public const int SORTABLE = 0x010;

        /// <summary>
        /// Größten und Kleinsten Wert finden (für Spalten)
        /// </summary>
        public const int MIN_MAX = 0x020;

        /// <summary>
        /// Angezeigte Genauigkeit anpassen, um Wert korrekt darstellen zu können (für Spalten)
        /// </summary>
        public const int AUTO_PREC = 0x040;

        /// <summary>
        /// Flag sets of number columns: kDefault shows the number only, kTwoPrecision takes an edited
        /// number that must not be empty.
        /// </summary>
        public enum kNumFlag { kDefault = 0, kTwoPrecision = EDITABLE | NO_EMPTY }

        /// <summary>
        /// Verschiedene Typen an Spalten (wird vor System übergeben)
        /// </summary>
        public enum ColumnType
        {
            kTextbox = 0,
            kCheckbox = 1,
            kCombobox = 2,
            kContextMnu = 3,
            kButton = 4,
            kImage = 5
        }

        /// <summary>
        /// Verschiedene Datentypen, die die Spaltenwerte haben können
        /// </summary>
        public enum DataType
        {
            kString = 0,
            kFloat = 1,
            kAngle = 2,
            kInt = 3,
            kBool = 4,
            kImage = 5
        }

        private System.Collections.ArrayList m_ColumnData;
        private System.Collections.ArrayList m_Data;

        private System.Drawing.Color m_background_clr;
        private System.Drawing.Color m_col_header_fore_clr;
        private System.Drawing.Color m_col_header_back_clr;
        private System.Drawing.Color m_cell_fore_clr;
        private System.Drawing.Color m_cell_back_clr;
        private System.Drawing.Color m_cell_sel_fore_clr;
        private System.Drawing.Color m_cell_sel_back_clr;
        private System.Windows.Forms.BorderStyle m_border_style;

        /// <summary>
        /// gedrückte Zelle (-1: keine gedrückt, rowIdx: MouseButtons.Left, rowIdx + 1: MouseButtons.Right)
        /// </summary>
        public int m_newRow = -1;

        /// <summary>
        /// gedrückte Spalte
        /// </summary>
        public int m_newColumn = -1;

        /// <summary>
        /// Konstruktor der Tabelle
        /// </summary>
        public CplDataGridView()
        {
            InitializeComponent();

            m_ColumnData = new System.Collections.ArrayList();
            m_Data = new System.Collections.ArrayList();

            // The default colours are captured after InitializeComponent, so setting Enabled back
            // to true restores exactly these values.
            m_background_clr = this.BackgroundColor;
            m_col_header_fore_clr = this.ColumnHeadersDefaultCellStyle.ForeColor;
            m_col_header_back_clr = this.ColumnHeadersDefaultCellStyle.BackColor;
            m_cell_fore_clr = this.DefaultCellStyle.ForeColor;
            m_cell_back_clr = this.DefaultCellStyle.BackColor;
            m_cell_sel_fore_clr = this.DefaultCellStyle.SelectionForeColor;
            m_cell_sel_back_clr = this.DefaultCellStyle.SelectionBackColor;
            m_border_style = this.BorderStyle;
        }

        /// <summary>
        /// Spalte einfügen
        /// 
        /// letzte Spalte wird benutzt, verwende danach NextColumn, um in nächste Spalte zu springen
        /// 
        /// columnWidth:
        ///     object[] {DataGridViewAutoSizeColumnMode mode_as_string, [ float fill_weight, int minWidth ]}
        ///     object int¦float width
        /// </summary>
        /// <param name="header">Name der Spalte/Spaltenüberschift</param>
        /// <param name="width">
        /// Spaltenbreite in Pixeln oder
        /// DataGridViewAutoSizeColumnMode.Fill + fill_weight + minWidth oder
        /// DataGridViewAutoSizeColumnMode.SetValue</param>
        /// <param name="column_type">
        /// Typ der Spalte (Werte, Boolwerte, Combobox...)
        /// Buttons und Checkboxen: Werte vordefiniert
        /// Werte: String als Rückgabewerte eingetragen
        /// Combobox und ContextMnu: colVal als Werte bzw. Rückgabewerte eintragen
        /// </param>
        /// <param name="param">je nach Spaltentyp erlaubte Werte (Text)</param>
        /// <param name="colProp">Spalteneigenschaften (von CplColumnProp)</param>
        public void InsertColumn(string header, object width, ColumnType column_type, object[] param, CplColumnProp colProp)
        {
            // Each column entry is an object[] of { header, width, column_type, param,
            // CplColumnProp }. Other methods read the entries by index, with [2] as the type, [3]
            // as the pick-list values and [4] as the properties. The properties are copied, so
            // later changes to the caller's colProp do not reach this grid.
            m_ColumnData.Add(new object[]{ header, width, column_type, param, new CplColumnProp(colProp) });

            this.RowHeadersVisible = false;

            if(column_type == ColumnType.kTextbox) {
                DataGridViewTextBoxColumn col_text = new DataGridViewTextBoxColumn();
                this.Columns.Add(col_text);
            }
            else if(column_type == ColumnType.kCheckbox) {
                DataGridViewCheckBoxColumn col_check = new DataGridViewCheckBoxColumn();
                this.Columns.Add(col_check);
            }
            else if(column_type == ColumnType.kCombobox) {
                DataGridViewComboBoxColumn col_combo = new DataGridViewComboBoxColumn();
                col_combo.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                this.Columns.Add(col_combo);
                // A null param gives a combobox with no entries.
                if(param != null)
                    for(int i = 0; i < param.Length; i++)
                        col_combo.Items.Add(param[i].ToString());
            }
            else if(column_type == ColumnType.kContextMnu) {
                DataGridViewTextBoxColumn col_cm_menu = new DataGridViewTextBoxColumn();
                this.Columns.Add(col_cm_menu);

                ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
                contextMenuStrip.Name = ("contextMenuStrip1");
                contextMenuStrip.Size = new System.Drawing.Size(137, 98);

                // A context-menu column needs a non-null param, which is read here without a null
                // check.
                for(int i = 0; i < param.Length; i++) {
                    ToolStripMenuItem contextMenuStripItem = new ToolStripMenuItem();
                    contextMenuStripItem.Text = param[i].ToString();
                    contextMenuStripItem.Enabled = true;

                    contextMenuStrip.Items.AddRange(new ToolStripItem[] { contextMenuStripItem });
                }

                // Context Menü setzen
                this.Columns[this.Columns.Count - 1].ContextMenuStrip = contextMenuStrip;
            }
            else if(column_type == ColumnType.kButton) {
                DataGridViewButtonColumn col_button = new DataGridViewButtonColumn();
                col_button.UseColumnTextForButtonValue = true;
                this.Columns.Add(col_button);
            }
            else if(column_type == ColumnType.kImage) {
                DataGridViewImageColumn col_image = new DataGridViewImageColumn();
                // Without a null NullValue, empty image cells would show the framework's
                // placeholder image.
                col_image.DefaultCellStyle.NullValue = null;
                this.Columns.Add(col_image);
            }

            if(this.ColumnCount == 0)
                return;

            DataGridViewColumn column = this.Columns[this.ColumnCount - 1];

            // Length and angle columns hold their formatted display text, so their value type is
            // string.
            if(colProp.type == DataType.kString)
                column.ValueType = typeof(string);
            else if(colProp.type == DataType.kFloat) {
                column.ValueType = typeof(string);
            }
            else if(colProp.type == DataType.kAngle) {
                column.ValueType = typeof(string);
            }
            else if(colProp.type == DataType.kInt)
                column.ValueType = typeof(int);
            else if(colProp.type == DataType.kBool)
                column.ValueType = typeof(bool);

            column.HeaderText = header;

            // Columns are read-only unless EDITABLE is set. Read-only columns also get the grey
            // background from setReadOnly.
            setReadOnly(null, this.Columns.Count - 1, (colProp.flag & CplDataGridView.EDITABLE) == 0);

            // Sorting on header click is only enabled when SORTABLE is set.
            column.SortMode = ((colProp.flag & CplDataGridView.SORTABLE) == 0) ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;

            bool outside_param = false;
            // A positive int width fixes the column at that many pixels and stops the user from
            // resizing it.
            if(width.GetType() == typeof(int) && (int)width > 0) {
                column.Width = (int)width;
                column.Resizable = DataGridViewTriState.False;
                outside_param = true;
            }
            else if(width.GetType() == typeof(object[])) {
                object[] param_arr = (object[])width;
                int param_cnt = param_arr.Length;
                if(param_cnt > 0) {
                    object mode = param_arr[0];
                    // column width is varible
                    if(mode.GetType() == typeof(DataGridViewAutoSizeColumnMode)) {
                        // The first array element must be a boxed DataGridViewAutoSizeColumnMode.
                        // Any other type leaves the width unchanged.
                        column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)mode;
                        outside_param = true;
                        // column width is stretchable
                        if(column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) {
                            if(param_cnt > 1) {
                                object fillWeight = param_arr[1];
                                // Fill weight and minimum width are only taken when boxed as int.
                                // A float value is ignored.
                                if(fillWeight.GetType() == typeof(int))
                                    column.FillWeight = (int)fillWeight;
                                else
                                    outside_param = false;
                            }
                            if(param_cnt > 2) {
                                object minWidth = param_arr[2];
                                if(minWidth.GetType() == typeof(int))
                                    column.MinimumWidth = (int)minWidth;
                                else
                                    outside_param = false;
                            }
                        }
                    }
                }
            }

            if(colProp.align != CplColumnProp.ColumnAlign.A_NoAssign) {
                DataGridViewCellStyle cell_style = new DataGridViewCellStyle();
                if(colProp.align == CplColumnProp.ColumnAlign.A_TopLeft) cell_style.Alignment = DataGridViewContentAlignment.TopLeft;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_TopRight) cell_style.Alignment = DataGridViewContentAlignment.TopRight;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_TopCenter) cell_style.Alignment = DataGridViewContentAlignment.TopCenter;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_MiddleLeft) cell_style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_MiddleRight) cell_style.Alignment = DataGridViewContentAlignment.MiddleRight;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_MiddleCenter) cell_style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_BottomLeft) cell_style.Alignment = DataGridViewContentAlignment.BottomLeft;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_BottomRight) cell_style.Alignment = DataGridViewContentAlignment.BottomRight;
                else if(colProp.align == CplColumnProp.ColumnAlign.A_BottomCenter) cell_style.Alignment = DataGridViewContentAlignment.BottomCenter;
                column.DefaultCellStyle = cell_style;
            }
        }

        /// <summary>
        /// Liefert die Liste aller gültigen Werte der Spalte col. Nur für Comboboxen und Context-Menüs relevant
        /// </summary>
        /// <param name="col">zu bearbeitende Spalte</param>
        /// <returns>null, wenn keine Combobox/Context-Menü oder Spaltenangabe falsch</returns>
        public object[] GetComboboxValues(int col)
        {
            // The stored column type is a boxed ColumnType and is unboxed before the comparison.
            // Context-menu columns also return null here.
            if((ColumnType)((object[])m_ColumnData[col])[2] == ColumnType.kCombobox)
                return (object[])((object[])m_ColumnData[col])[3];
            else
                return null;
        }

        /// <summary>
        /// Fügt Zeile an letzte Position ein. Anzahl der Inhalte der Zeile muss gleich der Anzahl der Spalten sein
        /// Bei Unstimmigkeit wird Zeile nicht eingefügt
        /// </summary>
        /// <param name="line">einzufügende Zeile</param>
        /// <returns>false: Zeile nicht eingefügt. Anzahl der Inhalte der Zeile muss gleich der Anzahl der Spalten sein.
        /// Zeile wird ggf. an der falschen Position eingefügt, wenn letzte Zeile leer ist</returns>
        public bool AddLine(object[] line)
        {
            if(Columns.Count != line.Length)
                return false;

            // The data row must exist before setVal is called. setVal refuses any row that is not
            // present in both m_Data and Rows.
            m_Data.Add(line);
            // Rows.Add comes before setVal for the same reason. setVal also checks row against
            // RowCount.
            int rowidx = Rows.Add();
            for(int i = 0; i < line.Length; i++)
                setVal(rowidx, i, line[i]);

            return true;
        }

        /// <summary>
        /// Aktualisiert Zeile i mit Inhalten aus line. Anzahl der Inhalte der Zeile muss gleich der Anzahl der Spalten sein
        /// </summary>
        /// <param name="i">zu ändernde Zeile (i > 0). Wenn i größer als Zeilenzahl, wird Zeile angehängt</param>
        /// <param name="line">Inhalte</param>
        /// <returns>false: keine Aktualisierung vorgenommen. Anzahl der Inhalte der Zeile muss gleich der Anzahl der Spalten sein</returns>
        public bool UpdateLine(int i, object[] line)
        {
            if(Columns.Count != line.Length)
                return false;

            if(i < 0)
                return false;

            // When users may add rows, the last grid row is the empty new-row placeholder and does
            // not count as data.
            int rowCnt = RowCount;
            if(AllowUserToAddRows)
                rowCnt -= 1;

            // Ende der Liste?
            if(i > rowCnt)
                return false;

            // An index equal to the data row count appends the line. Larger indices are rejected
            // above.
            if(i == rowCnt)
                AddLine(line);
            else
                for(int col = 0; col < line.Length; col++)
                    // Nicht gerade eine Zelle bearbeitet wird
                    if(!(CurrentCell != null && CurrentCell.IsInEditMode && CurrentCellAddress.X == col && CurrentCellAddress.Y == i))
                        setVal(i, col, line[col]);

            return true;
        }

        /// <summary>
        /// Entfernt alle Linien >= first_line_to_remove
        /// </summary>
        /// <param name="first_line_to_remove">>erste zu löschende Linie</param>
        /// <returns>false: Linien nicht gelöscht. first_line_to_remove liegt außerhalb der Grenzen</returns>
        public bool RemoveLinesFrom(int first_line_to_remove)
        {
            if(first_line_to_remove < 0)
                return false;

            int rowCnt = RowCount;
            if(AllowUserToAddRows)
                rowCnt -= 1;

            if(first_line_to_remove > rowCnt)
                return false;

            // Rows are always removed at first_line_to_remove because the lists shift up after
            // each removal. With rowCnt 5 and first_line_to_remove 2, the loop runs three times
            // and leaves rows 0 and 1.
            for(int i = first_line_to_remove; i < rowCnt; i++) {
                m_Data.RemoveAt(first_line_to_remove);
                Rows.RemoveAt(first_line_to_remove);
            }

            return true;
        }

        /// <summary>
        /// Rows removed are reported only where there were any: Mono's grid also reports the
        /// clearing of an empty row list, which the .NET grid never does.
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            if (e.RowCount > 0) base.OnRowsRemoved(e);
        }

        /// <summary>
        /// Löschen aller Tabelleninhalte
        /// </summary>
        new public void Clear()
        {
            // Clearing the columns also removes all grid rows, so m_Data is cleared with them to
            // keep both in step.
            Columns.Clear();
            m_ColumnData.Clear();
            m_Data.Clear();
        }

        /// <summary>
        /// Setzten der Zelle in Zeile row mit Spalte col auf Lese-Modus (nicht änderbar) oder 
        /// Schreib-Modus (änderbar). Falls row (col) nicht angegeben wird, wird Spalte (Zeile) no gesetzt.
        /// Falls kein row (col) angegeben wird, findet kein Zeitlesenwechsel bzw. Spaltenwechsel statt
        /// </summary>
        /// <param name="row">Zeile/nicht (null) auszuchecken</param>
        /// <param name="col">Spalte/nicht (null) auszuchecken</param>
        /// <param name="read_only">Lese/Schreibmodus</param>
        /// <returns>False, falls row (col) außerhalb der Grenzen. (Wenn kein row (col) angegeben wurde, wird true zurückgegeben.)</returns>
        public bool setReadOnly(int? row, int? col, bool read_only)
        {
            // im Lese-Modus: graue Linien (ansonsten auf weiß setzen)
            System.Drawing.Color clr = read_only ? Color.FromName("Control") : Color.Empty;

            // Range checks come first, so an out-of-range row or column changes nothing.
            if((row != null && (0 > row || (int)row >= RowCount)) ||
                (col != null && (0 > col || (int)col >= ColumnCount)))
                return false;

            // With neither row nor column given, the whole grid is switched, including its default
            // cell background.
            if(row == null && col == null) {
                this.ReadOnly = read_only;
                this.DefaultCellStyle.BackColor = clr;
            }
            else if(row != null && col == null) {
                Rows[(int)row].ReadOnly = read_only;
                Rows[(int)row].DefaultCellStyle.BackColor = clr;
            }
            else if(row == null && col != null) {
                Columns[(int)col].ReadOnly = read_only;
                Columns[(int)col].DefaultCellStyle.BackColor = clr;
            }
            else if(row != null && col != null) {
                Rows[(int)row].Cells[(int)col].ReadOnly = read_only;
                Rows[(int)row].Cells[(int)col].Style.BackColor = clr;
            }

            return true;
        }

        /// <summary>
        /// Setze Spalteneigenschaften
        /// </summary>
        /// <param name="col">Spaltenindex</param>
        /// <param name="colProp">Eigenschaften</param>
        /// <returns>false: col außerhalb des Bereichs</returns>
        public bool setColProp(int col, CplColumnProp colProp)
        {
            if(0 > col || col >= ColumnCount)
                return false;

            ((CplColumnProp)((object[])m_ColumnData[col])[4]).baseUnits = colProp.baseUnits;
            ((CplColumnProp)((object[])m_ColumnData[col])[4]).dispUnits = colProp.dispUnits;
            ((CplColumnProp)((object[])m_ColumnData[col])[4]).prec = colProp.prec;
            ((CplColumnProp)((object[])m_ColumnData[col])[4]).flag = colProp.flag;
            ((CplColumnProp)((object[])m_ColumnData[col])[4]).format = colProp.format;

            return true;
        }

        /// <summary>
        /// Actionmethode bei Mausklick. Falls rechter Knopf geklickt wird, wird sichergestellt, dass die aktuelle Zelle
        /// die zu verarbeitende Zelle ist. (normalerweise wird bei Rechtsklick angenommen dass Zelle angeklickt wurde,
        /// unter der der Rechtsklick erfolgt wurde, was im Gegensatz zum Verhalten des Linksklick ist)
        /// </summary>
        /// <param name="sender">aufrufendes Objekt</param>
        /// <param name="e">Paramter des Klicks</param>
        private void AthDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right) {
                DataGridView.HitTestInfo info = this.HitTest(e.X, e.Y);
                if(info != null && info.Type == DataGridViewHitTestType.Cell && CurrentCell != null) {
                    object val_tmp = null;
                    string error = "";
                    // Fehler, falls Wert ungültig
                    CplColumnProp colProp = (CplColumnProp)((object[])m_ColumnData[CurrentCell.ColumnIndex])[4];
                    // Wert ist hier ein String als Zahlenwert!
                    if(CurrentCell.EditedFormattedValue != null && colProp.type != CplDataGridView.DataType.kImage &&
                        // ist Zeile die letzte Druchsichtstitelzeile?
                        !((AllowUserToAddRows && RowCount - 1 == CurrentCell.RowIndex && CurrentCell.EditedFormattedValue.ToString() == "")) &&
                        // wird nur in leerer, letzter Zeile angenommen, könnte ein AutoAppendRow sein...
                        !chkVal(CurrentCell.EditedFormattedValue.ToString(), CurrentCell.ColumnIndex, ref val_tmp, ref error)) {
                            MessageBox.Show(error, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CancelEdit();
                            return;
                    }
                    // The selection moves to the right-clicked cell only after the value still
                    // being edited has passed the column check. Otherwise the edit is cancelled
                    // and the selection stays.
                    CurrentCell = Rows[info.RowIndex].Cells[info.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Zellwert soll validiert werden
        /// </summary>
        /// <param name="sender">aufruf Object</param>
        /// <param name="e">Zelleninformation</param>
        private void AthDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Read-only and image cells are not validated.
            if(Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                return;
            if(Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewImageCell)
                return;

            // wenn sich nichts ändert, trotzdem wird Wert erneut übernommen, könnte aber wieder dasselbe sein...
            if(e.FormattedValue.Equals(Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue))
                return;

            string input = e.FormattedValue.ToString();

            object val_tmp = null;
            string error = "";
            bool result = chkVal(input, e.ColumnIndex, ref val_tmp, ref error);

            if(result) {
                // neuen Wert in der ColumnData setzen
                if(AllowUserToAddRows && m_Data.Count == e.RowIndex)
                    m_Data.Add(new object[this.ColumnCount]);

                object[] temp = (object[])m_Data[e.RowIndex];
                temp[e.ColumnIndex] = val_tmp;
                m_Data[e.RowIndex] = temp;
                // Writing back through setVal replaces the typed text with the column's formatted
                // display. For lengths this includes the unit conversion.
                setVal(e.RowIndex, e.ColumnIndex, val_tmp);
            }
            else {
                MessageBox.Show(error, "NORSADEX", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                CancelEdit();
            }
        }

        private bool chkVal(string input, int col, ref object val_tmp, ref string error)
        {
            CplColumnProp colProp = (CplColumnProp)((object[])m_ColumnData[col])[4];

            // An empty input is only rejected when NO_EMPTY is set. The emptiness check comes
            // before any parsing.
            if((colProp.flag & NO_EMPTY) != 0 && input == "") {
                error = Main.getMsg("CPL022", "Eintragung notwendig");
                return false;
            }

            double val = 0;
            switch(colProp.type) {
                case DataType.kString:
                    val_tmp = input;
                    break;
                case DataType.kFloat:
                case DataType.kAngle:
                    try {
                        val = Main.cplAtoF(input);
                        // Platz-Einheit umrechnen
                        if(colProp.type == DataType.kFloat) {
                            double chg = 1;
                            // Input is typed in display units and stored in base units by dividing
                            // by the factor. setVal multiplies by the same factor for display.
                            // With chg 1000, an input of 2500 is stored as 2.5 and shown again as
                            // 2500.
                            if(Main.acad_unit_cv(ref chg, colProp.baseUnits, colProp.dispUnits) && chg != 0 && chg != 1)
                                val /= chg;
                        }
                        // ggf. Winkel in RAD umrechnen
                        else if(colProp.type == DataType.kAngle) {
                            // Angles are typed in degrees and stored in radians. formatVal
                            // converts them back with gDeg.
                            val = Main.gRad(val);
                        }
                        val_tmp = val;
                    }
                    catch {
                        error = Main.getMsg("ATH_OBJ026", "Eintragung ungültig");
                        return false;
                    }
                    break;
                case DataType.kInt:
                    try {
                        val = Main.cplAtoF(input);
                        // Integer input is parsed with the same number parser and stored as
                        // int.
                        val_tmp = (int)val;
                    }
                    catch {
                        error = Main.getMsg("ATH_OBJ026", "Eintragung ungültig");
                        return false;
                    }
                    break;
                case DataType.kBool:
                    try {
                        // Yes/no input must be text that Convert.ToBoolean accepts.
                        bool bval = System.Convert.ToBoolean(input);
                        val_tmp = bval;
                    }
                    catch {
                        error = Main.getMsg("ATH_OBJ026", "Eintragung ungültig");
                        return false;
                    }
                    break;
                default:
                    // Image and unknown data types never pass the check.
                    return false;
            }

            // NO_ZERO and NO_NEG are tested against the parsed number val, which stays 0 when no
            // number was parsed.
            if((colProp.flag & NO_ZERO) != 0 && val == 0) {
                error = Main.getMsg("CPL023", "Wert darf nicht Null sein");
                return false;
            }

            if((colProp.flag & NO_NEG) != 0 && val < 0) {
                error = Main.getMsg("CPL024", "Wert darf nicht negativ sein");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parsemethode, übersetzt Zelleingaben in Double (Punkt als Dezimalpunkt statt Komma)
        /// </summary>
        /// <param name="sender">aufrufenden Object</param>
        /// <param name="e">zu parsender Zelleninhalt</param>
        private void AthDataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            CplColumnProp colProp = (CplColumnProp)((object[])m_ColumnData[e.ColumnIndex])[4];

            switch(colProp.type) {
                case DataType.kAngle:
                    // Gerade wenn auf ° verzichtet wird, kommt hier 0° raus....
                    // Jetzt wird ° entsorgt. Immer in deg...
                    string val = e.Value.ToString().TrimEnd(new char[] { ' ', '°' });
                    try {
                        double ret_val = Convert.ToDouble(val, System.Globalization.CultureInfo.InvariantCulture);
                        // Angles are normalised to one decimal with a degree sign. For example,
                        // "45 °" becomes "45.0°". Text that does not parse is left for
                        // CellValidating to reject.
                        e.Value = ret_val.ToString("F1", System.Globalization.CultureInfo.InvariantCulture) + '°';
                        e.ParsingApplied = true;
                    }
                    catch {
                        e.ParsingApplied = false;
                    }
                    break;

                case DataType.kFloat:
                    // wenn hier ParsingApplied nicht auf true gesetzt wird, kommt man in der Validating-Methode nicht an den Wert
                    e.ParsingApplied = true;
                    break;
            }
        }

        /// <summary>
        /// Zelle wurde verändert
        /// </summary>
        /// <param name="sender">aufrufendes Objekt</param>
        /// <param name="e">Informationen</param>
        private void AthDataGridView_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            // für Combobox/Checkbox: Nur eine Spaltentyp wählen kann. Damit Eingaben gleich gültig durch den Benutzer sind, 
            // EndEdit aufrufen. Cellvalidating wird dann aufgerufen. Commit schreiben, falls Änderung eintritt
            if(IsCurrentCellDirty && (CurrentCell is DataGridViewComboBoxCell || CurrentCell is DataGridViewCheckBoxCell))
                EndEdit();
        }

        /// <summary>
        /// Zellwert holen
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <param name="col">Spalte</param>
        /// <param name="val">Wert</param>
        /// <returns>Wert angenommen</returns>
        public bool getVal(int row, int col, ref string val)
        {
            // Zeile oder Spalte außerhalb des Bereichs
            if(0 > row || row >= RowCount || 0 > col || col >= ColumnCount)
                return false;

            // Zelle hat keinen Wert
            if(0 > row || row >= m_Data.Count || 0 > col || col >= ((object[])m_Data[row]).Length)
                return false;

            // Only values stored exactly as string are returned. Numbers are not converted to text
            // here.
            object temp = ((object[])m_Data[row])[col];
            if(temp != null && temp.GetType() == typeof(string)) {
                val = (string)temp;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zellwert holen
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <param name="col">Spalte</param>
        /// <param name="val">Wert</param>
        /// <returns>Wert angenommen</returns>
        public bool getVal(int row, int col, ref double val)
        {
            // Zeile oder Spalte außerhalb des Bereichs
            if(0 > row || row >= RowCount || 0 > col || col >= ColumnCount)
                return false;

            // Zelle hat keinen Wert
            if(0 > row || row >= m_Data.Count || 0 > col || col >= ((object[])m_Data[row]).Length)
                return false;

            object temp = ((object[])m_Data[row])[col];
            // Both int and double stored values are accepted and returned as double.
            if(temp != null && (temp.GetType() == typeof(int) || temp.GetType() == typeof(double))) {
                val = System.Convert.ToDouble(temp);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Zellwert holen. Bei Comboboxen die Indexnummer des Eintrags
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <param name="col">Spalte</param>
        /// <param name="val">Wert</param>
        /// <returns>Wert angenommen</returns>
        public bool getVal(int row, int col, ref int val)
        {
            // Zeile oder Spalte außerhalb des Bereichs
            if(0 > row || row >= RowCount || 0 > col || col >= ColumnCount)
                return false;

            // Zelle hat keinen Wert
            if(0 > row || row >= m_Data.Count || 0 > col || col >= ((object[])m_Data[row]).Length)
                return false;

            if(Rows[row].Cells[col] is DataGridViewComboBoxCell) {
                // For combobox cells the result is the position of the requested cell's value in the
                // column's pick list.
                val = CplArray.IndexOf<object>((object[])((object[])m_ColumnData[col])[3], Rows[row].Cells[col].Value);
                return true;
            }
            else {
                object temp = ((object[])m_Data[row])[col];
                if(temp != null && temp.GetType() == typeof(int)) {
                    val = (int)temp;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Zellwert holen
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <param name="col">Spalte</param>
        /// <param name="val">Wert</param>
        /// <returns>Wert angenommen</returns>
        public bool getVal(int row, int col, ref bool val)
        {
            // Zeile oder Spalte außerhalb des Bereichs
            if(0 > row || row >= RowCount || 0 > col || col >= ColumnCount)
                return false;

            // Zelle hat keinen Wert
            if(0 > row || row >= m_Data.Count || 0 > col || col >= ((object[])m_Data[row]).Length)
                return false;

            object temp = ((object[])m_Data[row])[col];
            if(temp != null && temp.GetType() == typeof(bool)) {
                val = (bool)temp;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Wert der Zelle setzen
        /// </summary>
        /// <param name="row">Zeile</param>
        /// <param name="col">Spalte</param>
        /// <param name="input">Wert</param>
        /// <returns>Wert wurde gesetzt</returns>
        public bool setVal(int row, int col, object input)
        {
            // Zeile oder Spalte außerhalb des Bereichs
            if(0 > row || row >= RowCount || 0 > col || col >= ColumnCount)
                return false;

            // Zelle hat keinen Wert
            if(0 > row || row >= m_Data.Count || 0 > col || col >= ((object[])m_Data[row]).Length)
                return false;

            // neuen Wert in der ColumnData setzen
            object[] temp = (object[])m_Data[row];
            // m_Data keeps the raw value as passed in. Only the cell shows the formatted string
            // built below.
            temp[col] = input;
            m_Data[row] = temp;

            bool noErrors = false;
            // wennn "null" gesetzt wird, entspricht dies einer Löschung. 
            if(input == null)
                // nur wichtig für allgemeinen String
                noErrors = true;
            else {
                switch(((CplColumnProp)((object[])m_ColumnData[col])[4]).type) {
                    case DataType.kString:
                        noErrors = true;
                        break;
                    case DataType.kFloat:
                    case DataType.kAngle:
                        try {
                            double temp_input = System.Convert.ToDouble(input);
                            if(((CplColumnProp)((object[])m_ColumnData[col])[4]).type == DataType.kFloat) {
                                double chg = 1;
                                Main.acad_unit_cv(ref chg, ((CplColumnProp)((object[])m_ColumnData[col])[4]).baseUnits, ((CplColumnProp)((object[])m_ColumnData[col])[4]).dispUnits);
                                // This is the reverse of chkVal: base units are multiplied by the
                                // factor to give display units.
                                input = formatVal(temp_input * chg, col);
                            }
                            else if(((CplColumnProp)((object[])m_ColumnData[col])[4]).type == DataType.kAngle) {
                                input = formatVal(temp_input, col);
                            }
                            noErrors = true;
                        }
                        catch { }
                        break;
                    case DataType.kInt:
                        try {
                            // Int and bool values are only checked for convertibility. The
                            // original input object is what reaches the cell.
                            int temp_input = System.Convert.ToInt32(input);
                            noErrors = true;
                        }
                        catch { }
                        break;
                    case DataType.kBool:
                        try {
                            bool temp_input = System.Convert.ToBoolean(input);
                            noErrors = true;
                        }
                        catch { }
                        break;
                    case DataType.kImage:
                        try {
                            noErrors = true;
                        }
                        catch { }
                        break;
                }
            }

            // "null" wird als Löschung angesehen, akzeptiert ohne Wert weiter zu prüfen
            if(noErrors == true)
                Rows[row].Cells[col].Value = input;

            return noErrors;
        }

        /// <summary>
        /// gibt formatierte Rechenzahl nach Einheit der Spalte zurück
        /// </summary>
        /// <param name="d">Zahl, die formatiert werden soll</param>
        /// <param name="col">Spalte, um Einheit zu bestimmen</param>
        /// <returns>formatierten Zahl</returns>
        public string formatVal(double d, int col)
        {
            string temp = "";
            CplColumnProp colProp = (CplColumnProp)((object[])m_ColumnData[col])[4];
            switch(colProp.type) {
                case DataType.kInt:
                    // Integer columns are truncated toward zero. For example, 2.9 is shown as "2".
                    temp = ((int)d).ToString();
                    break;
                case DataType.kFloat:
                    int prec = colProp.prec;
                    lFormat format = colProp.format;
                    // AUTO_PREC selects the unitless precision rule. Otherwise the precision is
                    // taken with the angle rule.
                    if((colProp.flag & AUTO_PREC) != 0)
                        prec = Main.precision(colProp.prec, lUnit.NONE, format);
                    else
                        prec = Main.precision(colProp.prec, lUnit.ANGLE, format);

                    switch(format) {
                        case lFormat.ARCHITECTURAL:
                            prec = Math.Min(8, prec);
                            // Architectural and fractional output steps by 1/2^prec, and prec is
                            // capped at 8, so the smallest step is 1/256. A non-zero value smaller
                            // than one step would print as 0, so the format falls back to a
                            // decimal style. With prec 4 the step is 0.0625, so 0.03 is switched.
                            if(Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
                                format = lFormat.ENGINEERING;
                            break;
                        case lFormat.FRACTIONAL:
                            prec = Math.Min(8, prec);
                            if(Math.Abs(d) > 0 && Math.Abs(d) < 1.0 / (1 << prec))
                                format = lFormat.DECIMAL;
                            break;
                    }

                    Cpl_Net.Main.cplRtoS(ref temp, d, format, prec);
                    break;
                case DataType.kAngle:
                    // The stored value is in radians and is shown in degrees with the column
                    // precision.
                    Cpl_Net.Main.cplRtoS(ref temp, Cpl_Net.Main.gDeg(d), lFormat.DECIMAL, colProp.prec);
                    temp += '°';
                    break;
            }

            return temp;
        }

        /// <summary>
        /// Zeichnen der Tabelle
        /// </summary>
        /// <param name="sender">aufrufendes Objekt</param>
        /// <param name="e">auszuführende Zeichnungsoperation</param>
        private void CplDataGridView_Paint(object sender, PaintEventArgs e)
        {
            // A disabled grid has no border style, so a 2-pixel grey frame is drawn around the
            // painted area instead.
            if(!Enabled) {
                using(System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.SystemColors.GrayText, 2)) {
                    e.Graphics.DrawRectangle(pen, e.ClipRectangle);
                }
            }
        }

        /// <summary>
        /// Aktiviert bzw deaktiviert die Tabelle (grau hinterlegt, Zeichenrand mit grauen Linien). 
        /// </summary>
        public bool Enabled
        {
            // This property hides Control.Enabled. Code that sets Enabled through a base-class
            // reference changes the state but skips the restyling below.
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if(!value) {
                    this.EnableHeadersVisualStyles = false;
                    this.BackgroundColor = System.Drawing.Color.FromName("Control");
                    this.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromName("Control");
                    this.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                    this.DefaultCellStyle.BackColor = System.Drawing.Color.FromName("Control");
                    this.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.GrayText;
                    this.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromName("Control");
                    // The border is removed while disabled. The Paint handler draws the grey frame
                    // in its place.
                    this.BorderStyle = System.Windows.Forms.BorderStyle.None;
                }
                else {
                    this.EnableHeadersVisualStyles = true;
                    this.BackgroundColor = m_background_clr;
                    this.ColumnHeadersDefaultCellStyle.ForeColor = m_col_header_fore_clr;
                    this.ColumnHeadersDefaultCellStyle.BackColor = m_col_header_back_clr;
                    this.DefaultCellStyle.ForeColor = m_cell_fore_clr;
                    this.DefaultCellStyle.BackColor = m_cell_back_clr;
                    this.DefaultCellStyle.SelectionForeColor = m_cell_sel_fore_clr;
                    this.DefaultCellStyle.SelectionBackColor = m_cell_sel_back_clr;
                    this.BorderStyle = m_border_style;
                }
            }
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // AthDataGridView
            //
            this.AllowUserToResizeRows = false;
            this.BackgroundColor = System.Drawing.SystemColors.Window;
            this.MouseDown += new MouseEventHandler(AthDataGridView_MouseDown);
            this.CellParsing += new DataGridViewCellParsingEventHandler(AthDataGridView_CellParsing);
            this.CellValidating += new DataGridViewCellValidatingEventHandler(AthDataGridView_CellValidating);
            this.CurrentCellDirtyStateChanged += new System.EventHandler(AthDataGridView_CurrentCellDirtyStateChanged);
            this.Paint += new PaintEventHandler(CplDataGridView_Paint);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

    /// <summary>
    /// Einstellungen der Spalten
    /// </summary>
    public class CplColumnProp
    {
        public enum ColumnAlign
        {
            A_NoAssign = 0,
            A_TopLeft,
            A_TopRight,
            A_TopCenter,
            A_MiddleLeft,
            A_MiddleRight,
            A_MiddleCenter,
            A_BottomLeft,
            A_BottomRight,
            A_BottomCenter
        }

        /// <summary>
        /// Ausrichtung der Textes
        /// </summary>
        public ColumnAlign align = ColumnAlign.A_NoAssign;

        /// <summary>
        /// Spaltentyp
        /// </summary>
        public CplDataGridView.DataType type = CplDataGridView.DataType.kString;

        /// <summary>
        /// Anzeige des Wert
        /// </summary>
        public lFormat format = lFormat.DECIMAL;

        public lUnit baseUnits = lUnit.NONE;
        public lUnit dispUnits = lUnit.NONE;

        /// <summary>
        /// Two decimals are shown by default.
        /// </summary>
        public int prec = 2;
        /// <summary>
        /// flag combines the NO_EMPTY, NO_ZERO, NO_NEG, EDITABLE, SORTABLE, MIN_MAX and AUTO_PREC
        /// bits.
        /// </summary>
        public int flag = 0;

        public CplColumnProp()
        {
        }

        public CplColumnProp(CplColumnProp prop)
        {
            // Every field is copied, so the grid's stored properties are independent of the passed
            // object.
            this.type = prop.type;
            this.format = prop.format;
            this.baseUnits = prop.baseUnits;
            this.dispUnits = prop.dispUnits;
            this.prec = prop.prec;
            this.flag = prop.flag;
            this.align = prop.align;
        }
    }
}
