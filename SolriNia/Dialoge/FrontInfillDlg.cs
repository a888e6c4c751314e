using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SolriNia.Basics;
using SolriNia.Controls;
using LanlaVo;
using Cpl = Cpl_Net;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dialog that copies the infill or frame of the active front field to the cells picked by
    /// mullion and transom index. Only the FIELD class is handled; for other classes the lists and
    /// the preview stay untouched.
    /// </summary>
    public class FrontInfillDlg : CplForm
    {
        private GroupBox gb_infill;
        private Label lbl_hor;
        private ListBox lb_hor;
        private Label lbl_ver;
        private ListBox lb_ver;
        private CplDisplayImage displayImage1;
        private Label lbl_mode;

        /// <summary>
        /// Zero-based mullion and transom indices, kept between refills. An empty array means the
        /// next refill selects everything. m_verIndizes holds transom indices, not list positions.
        /// </summary>
        private int[] m_horIndizes = new int[0];
        private int[] m_verIndizes = new int[0];

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrontInfillDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Dlg wurde erstellt --> DlgInit();
        /// </summary>
        ///
        public override void DlgInit()
        {
            setFormText("ATH_FRONT_CS_014", "Füllung");
            m_helpTopic = "ath_front_infill";
            m_bez = "FRONT_INFILL";

            // Resourcen zuweisen
            setRscMAP();

            // Hilfe Befehl belegen
            setHelpMAP();

            // ********************************
            // defaults()
            // ********************************

            defaults();
            // The preview is drawn by defaults, so the zoom has to come after it.
            displayImage1.zoomExtents();
        }

        ///*************************************************
        /// Dienste 
        ///*************************************************

        /// <summary>
        /// Beschriftungen nach MAP zuweisen 
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(gb_infill.Name, "ATH_FRONT_CS_016", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_hor.Name, "ATH_FRONT_CS_017", "Horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_ver.Name, "ATH_FRONT_CS_018", "Vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_mode.Name, "ATH_FRONT_CS_013", "Auffüllungsmodus"));

            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Beschriftungen für die Online Hilfe definieren
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        private void lb_hor_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("hor");
        }

        private void lb_ver_SelectedIndexChanged(object sender, EventArgs e)
        {
            action("ver");
        }

        /// <summary>
        /// Aktion - Position ändern
        /// </summary>
        /// <param name="key"></param>

        private void action(String key)
        {
            // defaults selects list items, which raises SelectedIndexChanged again. This guard
            // keeps that from re-entering defaults.
            if (m_defaults_is_running) return;
            
            String fieldClass = "";
            Cpl.Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref fieldClass);

            // Sopnderfall Fassadenfeld?
            if (fieldClass == "FIELD")
            {
                // An empty selection leaves the stored indices as they were.
                if (key == "hor" && lb_hor.SelectedIndices.Count > 0)
                {
                    m_horIndizes = new int[lb_hor.SelectedIndices.Count];
                    // The mullion list is ascending, so list positions equal mullion indices.
                    lb_hor.SelectedIndices.CopyTo(m_horIndizes, 0);
                }
                else if (key == "ver" && lb_ver.SelectedIndices.Count > 0)
                {
                    m_verIndizes = new int[lb_ver.SelectedIndices.Count];
                    for (int i = 0; i < lb_ver.SelectedIndices.Count; i++)
                        m_verIndizes[i] = (lb_ver.Items.Count - 1) - lb_ver.SelectedIndices[i];
                }
            }

            defaults();
        }

        /// <summary>
        /// Defaults
        /// </summary>

        private void defaults()
        {
            m_defaults_is_running = true;

            // Fassade Achitktur - Elementfile
            Cpl.Ename ename = new Cpl.Ename();
            Cpl.DtaFilePointer elem_file = new Cpl.DtaFilePointer();

            if (Cpl.Main.editObj(ref ename, "FRONT"))
                elem_file = Cpl.DtaFilePointer.open(Cpl.DtaType.FRONT, Cpl.DtaFilePointer.kReadWrite, ename); // Elementdatei

            // Fassaden Feld oder -element, Name

            String fieldClass = "";
            Cpl.Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref fieldClass);

            // Sonderfall Fassadenfeld
            if (fieldClass == "FIELD")
            {
                // nur im Ausnahmefall ist bei der Settings Eingabe das aktuelles Feld nicht vorhanden
                // wenn actFieldKey leer bleibt wird im folgenden Schritt das erste vorhandene Feld ermittelt
                // *********************************
                // ActualFieldProperty - Weite und Hoehe
                // *********************************

                // Feldliste
                Cpl.DataItem field_lst = FrontDlg.cpl_front_field_lst(elem_file, fieldClass);

                // When there are no fields, the key stays int.MaxValue, no field is found, and
                // LEFT and SILL read as 0.
                int actFieldKeyAsInt = int.MaxValue; // wenn nicht vorhanden
                Cpl.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref actFieldKeyAsInt);

                object[] key_lst = new object[0];

                if (field_lst != null) // keine Fassaden geometry
                    field_lst.getKeyList(ref key_lst);

                // Feldschlüssel gültig?
                if (key_lst.Length > 0)
                    if (!CplArray.Contains<object>(key_lst, actFieldKeyAsInt)) // aktuellen Schlüssel in Schlüssel Liste nicht gefunden
                        actFieldKeyAsInt = (int)key_lst[0];

                Cpl.DataKey field_key = new Cpl.DataKey();

                field_key.set(actFieldKeyAsInt);

                // bekommt das akt. Feld von der Feld Liste mit dem entsprechenden Schlüssel 
                Cpl.DataItem field_props = field_lst != null ? field_lst.get(field_key) : null;

                // sind fehlende Feld Attribute??
                if (field_props == null)
                    field_props = new Cpl.DataItem();

                // links, unten
                int leftPos = 0;
                int sillPos = 0;
                field_props.get("LEFT", ref leftPos);
                field_props.get("SILL", ref sillPos);

                // *********************************
                // Auffüllung
                // *********************************

                field_key = new Cpl.DataKey();
                // Infill and frame are stored under the field's left and sill positions, not under
                // its list key.
                field_key.set(new object[] { "FIELD", leftPos, sillPos, "INFILL" });

                Cpl.DataItem infill_lst = null;

                if (elem_file != null)
                    infill_lst = elem_file.get(field_key);

                // *********************************
                // Rahmen
                // *********************************

                field_key = new Cpl.DataKey();
                field_key.set(new object[] { "FIELD", leftPos, sillPos, "FRAME" });

                Cpl.DataItem frame_lst = null;

                if (elem_file != null)
                    frame_lst = elem_file.get(field_key);

                // *********************************
                // weitere Berechnungen
                // *********************************

                bool hasInfill = infill_lst != null;
                bool hasFrame = frame_lst != null;

                String infillMode = Cpl.Main.getMsg("ATH_FRONT_CS_013", "Auffüllungsmodus"); // Auffüllungsmodus

                // Infill takes precedence over frame. With neither, the label keeps its previous
                // text.
                if (hasInfill)
                {
                    String infillName = "";
                    elem_file.lobjGet(new object[] { "FIELD", leftPos, sillPos, "INFILL", "NAME" }, ref infillName);

                    lbl_mode.Text = infillMode + ": " + Cpl.Main.getMsg("ATH_FRONT_CS_002", "Füllung") + "/ " + infillName; // Füllung 
                }
                else if (hasFrame)
                {
                    String transomName = "";
                    transomName = Ath.ObjLabel(frame_lst);

                    lbl_mode.Text = infillMode + ": " + Cpl.Main.getMsg("ATH_FRONT_CS_006", "Element") + "/ " + transomName; // Element
                }

                // Ziffern von Pfosten- und Riegel Vektor ermitteln.

                int lenMull = 0;
                elem_file.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref lenMull);
                // The mullion count is NBR + 1, so with NBR 3 the indices are 0 to 3. Transoms
                // below follow the same rule.
                lenMull++;

                int[] mullIndizes = new int[lenMull];

                for (int i = 0; i < lenMull; i++)
                    mullIndizes[i] = i;

                Array.Sort(mullIndizes); // aufsteigende Reihenfolge

                int lenTrans = 0;
                elem_file.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref lenTrans);
                lenTrans++;

                int[] transIndizes = new int[lenTrans];

                for (int i = 0; i < lenTrans; i++)
                    transIndizes[i] = i;

                Array.Sort(transIndizes); // aufsteigende Reihenfolge
                // Top first, matching the list order that action maps back to indices.
                transIndizes = CplArray.Reverse(transIndizes); // umdrehen

                int[] actHorSel = new int[0];

                if (m_horIndizes.Length > 0)
                {
                    actHorSel = new int[m_horIndizes.Length];
                    m_horIndizes.CopyTo(actHorSel, 0);
                }
                else
                {
                    actHorSel = new int[mullIndizes.Length];
                    mullIndizes.CopyTo(actHorSel, 0);
                    // The full list is stored too, so later refills keep everything selected until
                    // the user picks.
                    m_horIndizes = new int[mullIndizes.Length];
                    mullIndizes.CopyTo(m_horIndizes, 0);
                }

                int[] actVerSel = new int[0];

                if (m_verIndizes.Length > 0)
                {
                    actVerSel = new int[m_verIndizes.Length];
                    m_verIndizes.CopyTo(actVerSel, 0);
                }
                else
                {
                    actVerSel = new int[transIndizes.Length];
                    transIndizes.CopyTo(actVerSel, 0);
                    m_verIndizes = new int[transIndizes.Length];
                    transIndizes.CopyTo(m_verIndizes, 0);
                }

                lb_hor.Items.Clear();

                for (int i = 0; i < mullIndizes.Length; i++)
                    lb_hor.Items.Insert(i, (mullIndizes[i] + 1).ToString()); // +1, 0-Index

                // Pfosten Auswahl
                if (actHorSel.Length > 0)
                    foreach (int s in actHorSel)
                        if (lb_hor.Items.IndexOf((s + 1).ToString()) != -1) // falls vorhanden
                            lb_hor.SetSelected(lb_hor.Items.IndexOf((s + 1).ToString()), true);

                // Riegel Liste
                lb_ver.Items.Clear();

                for (int i = 0; i < transIndizes.Length; i++)
                    lb_ver.Items.Insert(i, (transIndizes[i] + 1).ToString()); // +1, 0-Index

                // Riegel Auswahl
                if (actVerSel.Length > 0)
                    foreach (int s in actVerSel)
                        if (lb_ver.Items.IndexOf((s + 1).ToString()) != -1) // falls vorhanden
                            lb_ver.SetSelected(lb_ver.Items.IndexOf((s + 1).ToString()), true);

                // *********************************
                // Vorschau Bild
                // *********************************

                Cpl.DataItem actFilter = new Cpl.DataItem();

                // PAN_HOR and PAN_VER carry the zero-based indices as strings.
                actFilter.set("MODE", "INFILL");
                actFilter.set("ACT_FIELD", actFieldKeyAsInt);

                if (actHorSel.Length > 0)
                {
                    String[] actHorSelAsStr = new String[actHorSel.Length];

                    for (int i = 0; i < actHorSel.Length; i++)
                        actHorSelAsStr[i] = actHorSel[i].ToString();

                    actFilter.set("PAN_HOR", actHorSelAsStr);
                }

                if (actVerSel.Length > 0)
                {
                    String[] actVerSelAsStr = new String[actVerSel.Length];

                    for (int i = 0; i < actVerSel.Length; i++)
                        actVerSelAsStr[i] = actVerSel[i].ToString();

                    actFilter.set("PAN_VER", actVerSelAsStr);
                }

                // DrawPanel löschen
                displayImage1.gdx().clear();
                FrontDlg.cpl_dcl_image_front(displayImage1.gdx(), elem_file, actFilter, null);
                displayImage1.Invalidate(); // refresh
            }

            // Datei schließen
            // ***************
            Cpl.DtaFilePointer.close(ref elem_file); // Elementdatei 

            m_defaults_is_running = false;
        }


        ///*************************************************
        ///
        /// Buttons
        ///
        ///*************************************************

        // OK

        private void btn_OK_Click(object sender, EventArgs e)
        {

            // Fassade Achitktur - Elementfile
            Cpl.Ename ename = new Cpl.Ename();
            // Applies the selection. Every selected, unlocked cell gets the active field's
            // properties and its infill or frame. Selected cells that have neither infill nor
            // frame, and are their own base cell, also get the source's head, sill and transom
            // flags.
            Cpl.DtaFilePointer elem_file = new Cpl.DtaFilePointer();

            if (Cpl.Main.editObj(ref ename, "FRONT"))
                elem_file = Cpl.DtaFilePointer.open(Cpl.DtaType.FRONT, Cpl.DtaFilePointer.kReadWrite, ename); // Elementdatei

            // Rückgabe - BackUp

            String fieldClass = "";
            Cpl.Main.cfgGet(new object[] { "*FRONT*", "FIELD_CLASS" }, ref fieldClass);

            // Sonderfall Fassadenfeld
            if (fieldClass == "FIELD")
            {
                // nur im Ausnahmefall ist bei der Settings Eingabe das aktuelles Feld nicht vorhanden
                // wenn actFieldKey leer bleibt wird im folgenden Schritt das erste vorhandene Feld ermittelt
                // *********************************
                // ActualFieldProperty - Weite und Hoehe
                // *********************************

                // Feldliste
                Cpl.DataItem field_lst = FrontDlg.cpl_front_field_lst(elem_file, fieldClass);

                int actFieldKeyAsInt = int.MaxValue; // wenn nicht vorhanden
                Cpl.Main.cfgGet(new object[] { "*FRONT*", "ACT_FIELD" }, ref actFieldKeyAsInt);

                object[] key_lst = new object[0];

                if (field_lst != null) // keine Fassaden geometry
                    field_lst.getKeyList(ref key_lst);

                // Feldschlüssel gültig?
                if (key_lst.Length > 0)
                    if (!CplArray.Contains<object>(key_lst, actFieldKeyAsInt)) // aktuellen Schlüssel in Schlüssel Liste nicht gefunden
                        actFieldKeyAsInt = (int)key_lst[0];

                Cpl.DataKey field_key = new Cpl.DataKey();

                field_key.set(actFieldKeyAsInt);

                // bekommt das akt. Feld von der Feld Liste mit dem entsprechenden Schlüssel 
                Cpl.DataItem field_props = field_lst != null ? field_lst.get(field_key) : null;

                // sind fehlende Feld Attribute??
                if (field_props == null)
                    field_props = new Cpl.DataItem();

                // links, unten
                int leftPos = 0;
                int sillPos = 0;
                field_props.get("LEFT", ref leftPos);
                field_props.get("SILL", ref sillPos);

                // *********************************
                // Eigenschafts Liste des aktuellen Feldes
                // *********************************

                field_key = new Cpl.DataKey();
                field_key.set(new object[] { "FIELD", leftPos, sillPos });

                // These are the active field's own properties. A missing entry becomes an empty
                // item, so the copies below write empty properties.
                Cpl.DataItem field_props_bak = elem_file.get(field_key);

                if (field_props_bak == null)
                    field_props_bak = new Cpl.DataItem();

                // *********************************
                // Auffüllung - Backup
                // *********************************

                field_key = new Cpl.DataKey();
                field_key.set(new object[] { "FIELD", leftPos, sillPos, "INFILL" });

                Cpl.DataItem infill_bak = null;

                if (elem_file != null)
                    infill_bak = elem_file.get(field_key);

                // *********************************
                // Rahmen - Backup
                // *********************************

                field_key = new Cpl.DataKey();
                field_key.set(new object[] { "FIELD", leftPos, sillPos, "FRAME" });

                Cpl.DataItem frame_bak = null;

                if (elem_file != null)
                    frame_bak = elem_file.get(field_key);

                // *********************************
                // weitere Berechnungen
                // *********************************

                bool hasInfill = infill_bak != null;
                bool hasFrame = frame_bak != null;
                // A source with neither infill nor frame clears both on the updated cells.
                bool hasNone = infill_bak == null && frame_bak == null;

                // *********************************
                // IndexArray createn
                // *********************************

                int[][] X = new int[0][];

                // Every combination of a selected mullion and transom index: hor {0, 1} and ver
                // {2} give {0, 2} and {1, 2}.
                for (int i = 0; i < m_horIndizes.Length; i++)
                    for (int j = 0; j < m_verIndizes.Length; j++)
                        X = CplArray.Append(X, new int[] { m_horIndizes[i], m_verIndizes[j] });

                int[][] Y = FrontDlg.cpl_front_cell_locked(elem_file);

                // *********************************
                // Füllungs ID liste holen 
                // *********************************

                int[][] fill_lst = FrontDlg.cpl_front_elem_lst(elem_file, "FIELD");
                int[][] infill_lst = FrontDlg.cpl_front_infill_frame_lst(elem_file, "INFILL");
                int[][] frame_lst = FrontDlg.cpl_front_infill_frame_lst(elem_file, "FRAME");

                // aus FillID liste entfernen
                fill_lst = infill_lst != null ? CplArray.SetDiff<int>(fill_lst, infill_lst) : fill_lst;
                fill_lst = frame_lst != null ? CplArray.SetDiff<int>(fill_lst, frame_lst) : fill_lst;

                int[][] add_lst = CplArray.SetDiff<int>(X, Y); // alle Felder abzgl. blockierten

                // Add
                for (int i = 0; i < add_lst.Length; i++)
                {
                    field_key = new Cpl.DataKey();
                    field_key.set(new object[] { "FIELD", add_lst[i][0], add_lst[i][1] });

                    if (elem_file != null && field_props_bak != null)
                        elem_file.set(field_key, field_props_bak);

                    // wieder  auf Standard stellen
                    elem_file.lobjSet(new object[] { "FIELD", add_lst[i][0], add_lst[i][1], "HOR" }, 1);
                    elem_file.lobjSet(new object[] { "FIELD", add_lst[i][0], add_lst[i][1], "VER" }, 1);

                    // *********************************
                    // alter Inhalt der Felder setzen
                    // *********************************

                    if (hasInfill)
                    {
                        field_key = new Cpl.DataKey();
                        field_key.set(new object[] { "FIELD", add_lst[i][0], add_lst[i][1], "INFILL" });

                        if (elem_file != null && infill_bak != null)
                            elem_file.set(field_key, infill_bak);


                    }
                    else if (hasFrame)
                    {
                        field_key = new Cpl.DataKey();
                        field_key.set(new object[] { "FIELD", add_lst[i][0], add_lst[i][1], "FRAME" });

                        if (elem_file != null && frame_bak != null)
                            elem_file.set(field_key, frame_bak);
                    }
                }

                // Update
                int[][] norm_lst = CplArray.SetSect<int>(X, fill_lst);

                for (int i = 0; i < norm_lst.Length; i++)
                {

                    // Only cells that are their own base cell pass. Cells belonging to another
                    // base cell are skipped.
                    int[] baseFieldKey = FrontDlg.cpl_front_cell_base(elem_file, "FIELD", norm_lst[i][0], norm_lst[i][1]);

                    if (!CplArray.Contains<int>(norm_lst, baseFieldKey) || // Unterfeid kann sich nicht selbst beinflussen
                        !CplArray.Equals<int>(baseFieldKey, new int[] { norm_lst[i][0], norm_lst[i][1] })) // keine Kopie vonRahmen
                        continue;

                    // transferiert
                    int t_head = 0, t_sill = 0, t_sp_cnt = 0;

                    // Flags missing in the source are written as 0.
                    field_props_bak.get("IS_HEAD", ref t_head);
                    elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "IS_HEAD" }, t_head);

                    field_props_bak.get("IS_SILL", ref t_sill);
                    elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "IS_SILL" }, t_sill);

                    field_props_bak.get("IS_TRANSOM_CONT", ref t_sp_cnt);
                    elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "IS_TRANSOM_CONT" }, t_sp_cnt);

                    if (hasNone)
                    {
                        elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "INFILL" }, null); // Füllung entfernen
                        elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "FRAME" }, null);
                    }
                    else if (hasInfill)
                    {
                        field_key = new Cpl.DataKey();
                        field_key.set(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "INFILL" });

                        if (elem_file != null && infill_bak != null)
                            elem_file.set(field_key, infill_bak);

                        // Infill and frame are kept exclusive, so writing one clears the other.
                        elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "FRAME" }, null);
                    }
                    else if (hasFrame)
                    {
                        field_key = new Cpl.DataKey();
                        field_key.set(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "FRAME" });

                        if (elem_file != null && frame_bak != null)
                            elem_file.set(field_key, frame_bak);

                        elem_file.lobjSet(new object[] { "FIELD", norm_lst[i][0], norm_lst[i][1], "INFILL" }, null); // Füllung entfernen
                    }
                }

            }

            Cpl.DtaFilePointer.close(ref elem_file);
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrontInfillDlg));
            this.gb_infill = new GroupBox();
            this.lbl_ver = new Label();
            this.lb_ver = new ListBox();
            this.lbl_hor = new Label();
            this.lb_hor = new ListBox();
            this.displayImage1 = new CplDisplayImage();
            this.lbl_mode = new Label();
            this.panel4.SuspendLayout();
            this.gb_infill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new Point(296, 339);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // gb_infill
            // 
            this.gb_infill.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this.gb_infill.Controls.Add(this.lbl_ver);
            this.gb_infill.Controls.Add(this.lb_ver);
            this.gb_infill.Controls.Add(this.lbl_hor);
            this.gb_infill.Controls.Add(this.lb_hor);
            this.gb_infill.Location = new Point(335, 11);
            this.gb_infill.Name = "gb_infill";
            this.gb_infill.Size = new Size(191, 314);
            this.gb_infill.TabIndex = 1;
            this.gb_infill.TabStop = false;
            this.gb_infill.Text = "Position";
            // 
            // lbl_ver
            // 
            this.lbl_ver.AutoSize = true;
            this.lbl_ver.Location = new Point(93, 16);
            this.lbl_ver.Name = "lbl_ver";
            this.lbl_ver.Size = new Size(42, 13);
            this.lbl_ver.TabIndex = 3;
            this.lbl_ver.Text = "Vertikal";
            // 
            // lb_ver
            // 
            this.lb_ver.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lb_ver.FormattingEnabled = true;
            this.lb_ver.Location = new Point(96, 36);
            this.lb_ver.Name = "lb_ver";
            this.lb_ver.SelectionMode = SelectionMode.MultiExtended;
            this.lb_ver.Size = new Size(81, 264);
            this.lb_ver.TabIndex = 2;
            this.lb_ver.SelectedIndexChanged += new EventHandler(this.lb_ver_SelectedIndexChanged);
            // 
            // lbl_hor
            // 
            this.lbl_hor.AutoSize = true;
            this.lbl_hor.Location = new Point(6, 16);
            this.lbl_hor.Name = "lbl_hor";
            this.lbl_hor.Size = new Size(54, 13);
            this.lbl_hor.TabIndex = 1;
            this.lbl_hor.Text = "Horizontal";
            // 
            // lb_hor
            // 
            this.lb_hor.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lb_hor.FormattingEnabled = true;
            this.lb_hor.Location = new Point(9, 36);
            this.lb_hor.Name = "lb_hor";
            this.lb_hor.SelectionMode = SelectionMode.MultiExtended;
            this.lb_hor.Size = new Size(81, 264);
            this.lb_hor.TabIndex = 0;
            this.lb_hor.SelectedIndexChanged += new EventHandler(this.lb_hor_SelectedIndexChanged);
            // 
            // displayImage1
            // 
            this.displayImage1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.displayImage1.BackColor = SystemColors.Control;
            this.displayImage1.Cursor = Cursors.Default;
            this.displayImage1.Location = new Point(14, 17);
            this.displayImage1.Name = "displayImage1";
            this.displayImage1.Size = new Size(315, 308);
            this.displayImage1.TabIndex = 38;
            this.displayImage1.TabStop = false;
            // 
            // lbl_mode
            // 
            this.lbl_mode.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lbl_mode.AutoSize = true;
            this.lbl_mode.Location = new Point(12, 345);
            this.lbl_mode.Name = "lbl_mode";
            this.lbl_mode.Size = new Size(93, 13);
            this.lbl_mode.TabIndex = 2;
            this.lbl_mode.Text = "Auffüllungsmodus:";
            // 
            // FrontInfillDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(533, 371);
            this.Controls.Add(this.displayImage1);
            this.Controls.Add(this.lbl_mode);
            this.Controls.Add(this.gb_infill);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(549, 407);
            this.Name = "AthFrontInfillDlg";
            this.Text = "Füllung";
            this.Controls.SetChildIndex(this.gb_infill, 0);
            this.Controls.SetChildIndex(this.lbl_mode, 0);
            this.Controls.SetChildIndex(this.displayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb_infill.ResumeLayout(false);
            this.gb_infill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
