/*
 * Manages the label scales stored under the "*LDR_ANNO*" configuration entries in one of two
 * modes. With ANNOSCALE at 1, the label list holds several factors in LDR with one active value,
 * ACT_LDR; otherwise it shows only the stored DIMSCALE. The right list shows the entries returned
 * by Main.acad_scale_list, and the selected entry's key is kept in ACT_IDX. Each handler writes
 * the configuration and then calls defaults, which rebuilds every control from the stored state;
 * defaults0 rebuilds the scale list itself and runs at start and on a mode change. While either
 * refresh method runs, m_defaults_is_running makes every handler return at once, so control
 * changes made by the refresh don't re-enter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using Cpl_Net;
 
namespace SolriNia.Dialoge
{
    /// <summary>
    /// Dieses Programmmodul erlaubt das Verwalten der Beschriftungsmaßstäbe.
    /// 
    /// Modus 0) 
    /// Die Beschriftung verwendet DIMSCALE.
    /// Modus 1)
    /// Die Beschriftung verwendet CANNOSCALE.
    /// Man kann Maßstab <-> Faktor wechseln.
    /// </summary>
	public class LdrAnnoSetDlg : CplForm
	{
        #region Steuerelemente
        /// <summary>
        /// Holds one row per key of the scale list, in key order, so a row index maps straight to
        /// the key at that position.
        /// </summary>
        private ListBox scalesLb;
        private Label scaleLbl;
        /// <summary>
        /// Shows the factor of the entry at ACT_IDX; a typed value is accepted only if it equals
        /// one of the listed factors.
        /// </summary>
        private cplTextBox scaleTb;
        private Button remBtn;
        private Button addBtn;
        private Label scalesLbl;
        private Label ldrLbl;
        /// <summary>
        /// Rows follow the LDR array in annotative mode, so a row index reads the matching value
        /// back; in DIMSCALE mode it holds one row.
        /// </summary>
        private ListBox ldrLb;
        private GroupBox gb1;
        private CheckBox ignScaleChk;
        private CheckBox dimannoChk;
        private PictureBox annoImg;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Konstruktoren
        public LdrAnnoSetDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }
        #endregion

        #region Funktionen
        /// <summary>
        /// Diese Funktion initialisiert das Dialogue mit den Namen, Tipkküberschriften, AC_EDIT_PROPS,
        /// default_values.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_DCL_DIM_109", "Massstäbe Beschriftung");
            m_helpTopic = "ath_ldr_scales";

            // Name Form
            m_bez = "LDR_ANNO_SET";
            setRscMAP();
            setHelpMAP();

            // Edit Props
            cplEditProp props = new cplEditProp();
            // Factor input takes floating point values with two decimals, based on feet-inch
            // units.
            props.type = cplTextBox.type.kFloat;
            props.prec = 2;
            props.baseUnits = Cpl_Net.lUnit.FEET_INCH;
            scaleTb.setEditFlags(props);

            // defaults0 must run first, because it fills the scale list and fixes ACT_IDX, which
            // defaults then uses to select a row and fill the factor box.
            defaults0();
            defaults();
        }
        /// <summary>
        /// Diese Funktion schreibt die Beschriftungen in das Dialogue.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(dimannoChk.Name, "ATH_DCL_DIM_101", "skalierbar"));
            RSC_MAP.Add(new CtrlResourceItem(ldrLbl.Name, "ATH_DCL_TYPE_004", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem(scalesLbl.Name, "CPL_DCL_155", "Maßstab"));
            RSC_MAP.Add(new CtrlResourceItem(scaleLbl.Name, "CPL_DCL_096", "Faktor"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DIM_267", "Anwenden"));
            RSC_MAP.Add(new CtrlResourceItem(ignScaleChk.Name, "ATH_DIM_445", "Ignoriere Skalierbarkeit"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", Controls);
        }
        /// <summary>
        /// Diese Funktion schreibt die Hilfetexte für die Schaltflächen.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019",
                "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020",
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        /// <summary>
        /// Diese Funtkion verwaltet die Änderungen für das Beschriftungsformat.
        /// </summary>
        private void dimannoChk_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made when the refresh methods set Checked.
            if (m_defaults_is_running) 
                return;
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, dimannoChk.Checked ? 1 : 0);
            // ACT_IDX is set to null, and defaults0 searches for a match only while its index is
            // still -1, so the new mode picks the entry whose name equals cannoscale or whose
            // factor equals dimscale.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, null);
            defaults0();
            defaults();
        }
        /// <summary>
        /// Diese Funtkion verwaltet die Veränderungen für die Beschriftungsmaßstäbe.
        /// </summary>
        private void ldrLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            double[] lst = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref lst);
            int idx = ldrLb.SelectedIndex;
            // LDR {50, 100} with row 1 selected stores 100 as ACT_LDR.
            double val = lst[idx];
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, val);
            defaults();
        }
        /// <summary>
        /// Diese Funtkion fügt den aktuellen Beschriftungsmaßstab zur Liste hinzu.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            int asca = 0;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref asca);
            double[] lst = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref lst);
            double actLdr = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref actLdr);
            if (!CplArray.Contains(lst, actLdr) && lst.Length > 0)
                actLdr = lst[0];
            // A missing scale list becomes an empty DataItem, so the code below runs on an empty
            // list.
            DataItem scales = Main.acad_scale_list();
            if (scales == null)
                scales = new DataItem();
            int iScale = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref iScale);
            double sca = 0;
            // Reads the factor of the entry selected at ACT_IDX.
            scales.get(new object[] { iScale, "SCALE" }, ref sca);

            // In annotative mode the factor joins LDR through lst_cons_uniq with tolerance 0.01,
            // the list is sorted ascending, and the factor becomes ACT_LDR; otherwise it replaces
            // DIMSCALE, the single label value.
            if (asca == 1)
            {
                lst = cpl.lst_cons_uniq(sca, lst, 0.01);
                Array.Sort(lst);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, sca);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "LDR" }, lst);
            }
            else
                Main.cfgSet(new object[] { "*LDR_ANNO*", "DIMSCALE" }, sca);
            defaults();
        }
        /// <summary>
        /// Diese Funtkion entfernt den aktuellen Beschriftungsmaßstab von der Liste.
        /// </summary>
        private void remBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            double[] lst = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref lst);
            double actLdr = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref actLdr);
            // A stored ACT_LDR that isn't in the list falls back to the first entry, which then is
            // the one removed.
            if (!CplArray.Contains<double>(lst, actLdr) && lst.Length > 0)
                actLdr = lst[0];
            double act_next = -1;
            // The next active value is the entry after the removed one; e.g. LDR {50, 100, 200}
            // with 100 active leaves {50, 200} and 200 active.
            if (CplArray.Contains(lst, actLdr) && lst.Length > CplArray.IndexOf(lst, actLdr) + 1)
                act_next = lst[CplArray.IndexOf(lst, actLdr) + 1];
            // When the removed value is the last entry, the new last entry is chosen: {50, 100}
            // with 100 active leaves {50} with 50 active, and removing the only entry leaves -1.
            if (act_next == -1)
            {
                // kein nächster Wert in der Liste
                if (CplArray.Contains(lst, actLdr))
                    lst = CplArray.Remove(lst, actLdr);
                if (lst.Length > 0)
                    act_next = lst[lst.Length - 1];
            }

            if (CplArray.Contains(lst, actLdr))
                lst = CplArray.Remove(lst, actLdr);

            // An active value of -1 and an empty list are written as null rather than as values.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, act_next == -1 ? null : (object)act_next);
            Main.cfgSet(new object[] { "*LDR_ANNO*", "LDR" }, lst.Length == 0 ? null : (object) lst);
            defaults();
        }
        /// <summary>
        /// Diese Funtkion verwaltet die Änderungen für die Maßstabliste.
        /// </summary>
        private void scalesLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            DataItem scale_list = Main.acad_scale_list();
            if (scale_list == null)
                scale_list = new DataItem();
            int key = -1;
            object[] keys = new object[0];
            if (scale_list != null)
                scale_list.getKeyList(ref keys);
            // defaults0 inserts one row per key in key order, so the selected row indexes the key
            // list directly.
            if (keys.Length > 0)
                key = (int)keys[scalesLb.SelectedIndex];
            double scale = 0;
            scale_list.get(new object[] { key, "SCALE" }, ref scale);
            // Only the key is stored; defaults then shows its factor and sets the add button.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, key);
            defaults();
        }
        /// <summary>
        /// Diese Funktion verwaltet die Änderungen im Maßstabsfeld.
        /// </summary>
        private void scaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            DataItem scale_list = Main.acad_scale_list();
            if (scale_list == null)
                scale_list = new DataItem();
            object[] keys = new object[0];
            scale_list.getKeyList(ref keys);
            double[] lst = new double[0];
            // Collects the factors of entries 0 to count-1 as the allowed input values.
            for (int i = 0; i < keys.Length; i++)
            {
                double sca = 0;
                if (scale_list.get(new object[] { i, "SCALE" }, ref sca))
                    lst = CplArray.Append(lst, sca);
            }
            // Maßstab gesucht, nicht eingegeben
            int iScale = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref iScale);
            double sca_act = 0;
            scale_list.get(new object[] { iScale, "SCALE" }, ref sca_act);
            double sca_in = sca_act;
            scaleTb.getVal(ref sca_in);
            // Only an exact match with a listed factor is accepted; e.g. entering 50 selects the
            // first entry whose factor is 50, while 49.9 shows the warning.
            if ( !CplArray.Contains<double>(lst, sca_in) )
                sca_in = -1;
            if ( sca_in != -1 )
            {
                iScale = CplArray.IndexOf<double>(lst, sca_in);
                Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, iScale);
                defaults();
            }
            else
            {
                // Rejected input shows a warning and puts back the factor of the entry at ACT_IDX,
                // written with at most two decimals when getFormat returns 2.
                string msg = Main.getMsg("ATH_DIM_451", "Kein Maßstab gefunden");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // alter Wert wieder eintragen 
                if ( getFormat() == 2)
                    scaleTb.Text = string.Format("{0:0.##}", sca_act);
                else scaleTb.setVal(sca_act);
            }
        }
        /// <summary>
        /// Diese Funktion wechselt zu der ignoriere Skaiierbarkeit.
        /// </summary>
        private void ignScaleChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) 
                return;

            // Only stores the flag; defaults reads it back to set the box.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "IGN_SCALE" }, ignScaleChk.Checked ? 1 : 0);
        }
        /// <summary>
        /// Diese Funktion trägt die Defaultswerte in die Formulardialoge ein.
        /// </summary>
        private void defaults0()
        {
            // Guards the Items changes below, which could otherwise run
            // scalesLb_SelectedIndexChanged.
            m_defaults_is_running = true;
            int asca = 0;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref asca);
            DataItem scales = Main.acad_scale_list();
            if (scales == null)
                scales = new DataItem();
            int iScale = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref iScale);
            object[] keys = new object[0];
            scales.getKeyList(ref keys);
            scalesLb.Items.Clear();
            double act_sca = 0;
            for (int i = 0; i < keys.Length; i++)
            {
                // Listeneintrag
                string name = "";
                scales.get(new object[] { i, "NAME" }, ref name);
                scales.get(new object[] { i, "SCALE" }, ref act_sca);
                // cannoscale and dimscale are read from the drawing to mark the current entry with
                // a star.
                string cval = (string)Main.acadGetVar("cannoscale");
                double dval = (double)Main.acadGetVar("dimscale");
                string tag = "";
                // Annotative mode matches by scale name, the other mode by exact factor.
                if (asca == 1)
                    tag = name == cval ? "*" : " ";
                else
                    tag = act_sca == dval ? "*" : " ";
                // A matching entry reads as a star, a tab and its name; the others as a blank, a
                // tab and the name.
                tag += "\t" + name;
                scalesLb.Items.Insert(i, tag);

                if (asca == 1)
                {
                    // Takes the first match only if ACT_IDX held no index, so a stored choice is
                    // kept.
                    if (iScale == -1 && name == cval)
                        iScale = i;
                }
                else
                {
                    if (iScale == -1 && act_sca == dval)
                        iScale = i;
                }
            }
            // Writes back the chosen index, which stays -1 if neither a stored index nor a match
            // exists.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, iScale);

            // akt. Eintrag mit Faktor ausfüllen
            scales.get(new object[] { iScale, "SCALE" }, ref act_sca);
            // Fills the factor box with the factor of the entry at the chosen index.
            scaleTb.setVal(act_sca);
            m_defaults_is_running = false;
        }
        /// <summary>
        /// Diese Funktion trägt die Defaultswerte in die Formulardialoge ein.
        /// </summary>
        private void defaults()
        {
            // Guards every control change below until the flag is cleared at the end.
            m_defaults_is_running = true;

            // Schalter wird benötigt
            int asca = 0;           // Annotationsscale an/aus
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ANNOSCALE" }, ref asca);
            int ign = 0;            // ignoriere Skalierbarkeit
            Main.cfgGet(new object[] { "*LDR_ANNO*", "IGN_SCALE" }, ref ign);
            double dimsca = 0;      // Backup DIMSCALE
            Main.cfgGet(new object[] { "*LDR_ANNO*", "DIMSCALE" }, ref dimsca);
            int init_frs = 0;       // init run first time running>0
            // Bit 2 of INIT blocks removing the last remaining label scale; bit 1 blocks removing
            // the active one when it equals default_val.
            Main.cfgGet(new object[] { "*LDR_ANNO*", "INIT" }, ref init_frs);
            double[] ldrs = new double[0];
            Main.cfgGet(new object[] { "*LDR_ANNO*", "LDR" }, ref ldrs);
            double actLdr = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, ref actLdr);
            // In annotative mode an ACT_LDR missing from LDR falls back to the first entry;
            // otherwise the label scale is the stored DIMSCALE.
            if (asca == 1)   // nur bei cannoscale
            {
                if (!CplArray.Contains(ldrs, actLdr) && ldrs.Length > 0)
                    actLdr = ldrs[0];
            }
            else
                actLdr = dimsca;
            int iScale = -1;
            Main.cfgGet(new object[] { "*LDR_ANNO*", "ACT_IDX" }, ref iScale);
            DataItem scales = Main.acad_scale_list();
            if (scales == null)
                scales = new DataItem();
            // The reciprocal of cannoscalevalue, e.g. 0.02 gives 50, compared with actLdr when
            // deciding whether removal is allowed.
            double default_val = 1 / (double)Main.acadGetVar("cannoscalevalue");
            // Maßstabsliste als Double vorhalten
            object[] keys = new object[0];
            scales.getKeyList(ref keys);
            double[] lstScaleVal = new double[0];
            for (int i = 0; i < keys.Length; i++)
            {
                double val = 0;
                // Collects only entries whose factor reads successfully.
                if (scales.get(new object[] { i, "SCALE" }, ref val))
                    lstScaleVal = CplArray.Append<double>(lstScaleVal, val);
            }
            double actScale = 0;
            scales.get(new object[] { iScale, "SCALE" }, ref actScale);

            // Stores the resolved value, so a fallback to the first entry or to DIMSCALE persists;
            // -1 is stored as null.
            Main.cfgSet(new object[] { "*LDR_ANNO*", "ACT_LDR" }, actLdr == -1 ? null : (object)actLdr);

            // Schalter für app_type    0) Dimscale (Modus 0), 1) Annoscale (Modus 1)
            if (asca == 1) 
            {
                // The mode box and the icon follow ANNOSCALE; the handler doesn't run here because
                // of the guard.
                dimannoChk.Checked = true;
                annoImg.Visible = true;
            }
            else
            {
                dimannoChk.Checked = false;
                annoImg.Visible = false;
            }

            ignScaleChk.Checked = ign == 1;
            if (getFormat() == 2)
                scaleTb.Text = string.Format("{0:0.##}", actScale);
            else 
                scaleTb.setVal(actScale);

            // Maßstab einstellen
            if (CplArray.IndexOf<object>(keys, iScale) != -1)
                scalesLb.SelectedIndex = CplArray.IndexOf<object>(keys, iScale);

            ldrLb.Items.Clear();
            // In DIMSCALE mode the list gets one row holding dimsca.
            double[] ldr_lst = asca == 1 ? ldrs : new double[]{dimsca};
            for (int i = 0; i < ldr_lst.Length; i++)
            {
                double val = ldr_lst[i];
                // Rows show the scale name found for the value, or a name built from the value
                // when none is found.
                string name = cpl.acad_scale_search(val);
                if (name.Length == 0)
                    name = cpl.str_fromscale(val);
                if (asca == 1)
                {
                    // Annotative rows are starred by name against cannoscale, DIMSCALE rows by
                    // value against dimscale.
                    string tag = name == (string)Main.acadGetVar("cannoscale") ? "*" : " ";
                    tag += "\t" + name;
                    ldrLb.Items.Add(tag);
                }
                else
                {
                    string tag = val == (double)Main.acadGetVar("dimscale") ? "*" : " ";
                    tag += "\t" + name;
                    ldrLb.Items.Add(tag);
                }
            }
            // Without an active label scale the list is disabled; in DIMSCALE mode its single row
            // is selected.
            if (actLdr != -1)
            {
                if (asca == 1)
                {
                    if (CplArray.IndexOf(ldrs, actLdr) != -1)
                        ldrLb.SelectedIndex = CplArray.IndexOf(ldrs, actLdr);
                }
                else
                    ldrLb.SelectedIndex = 0;
                ldrLb.Enabled = true;
            }
            else
            {
                // Beyond this, removal needs annotative mode and a non-empty LDR, and adding needs
                // a factor not yet in LDR, or in DIMSCALE mode one that differs from dimsca.
                ldrLb.Enabled = false;
            }

            // Löschen Verwalten
            if (asca == 0)       // kein +/- annoscale = 0
                remBtn.Enabled = false;
            else if ( ldrs.Length == 0 ) // nichts zu löschen
                remBtn.Enabled = false;
            else if ( ldrs.Length  == 1&& (init_frs & 2) == 2 )  // damit nicht alles leerläuft
                remBtn.Enabled = false;
            else if ((init_frs & 1) == 1 && actLdr == default_val) 
                remBtn.Enabled = false;
            else
                remBtn.Enabled = true;

            // Hinzufügen Verwalten
            if (asca == 1)     // cannoscale Maßstäbe
                addBtn.Enabled = CplArray.Contains(ldrs, actScale) ? false : true;
            else              // dimscale Maßstäbe     
                addBtn.Enabled = actScale == dimsca ? false : true;

            // Cleared last so later user edits reach the handlers again.
            m_defaults_is_running = false;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer components, then the base form.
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
        /// Lays out the form: the label list on the left, the scale list on the right, with addBtn
        /// "&lt;" and remBtn "&gt;" between them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LdrAnnoSetDlg));
            this.scalesLb = new System.Windows.Forms.ListBox();
            this.scaleLbl = new System.Windows.Forms.Label();
            this.scaleTb = new SolriNia.Controls.cplTextBox();
            this.remBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.scalesLbl = new System.Windows.Forms.Label();
            this.ldrLbl = new System.Windows.Forms.Label();
            this.ldrLb = new System.Windows.Forms.ListBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.ignScaleChk = new System.Windows.Forms.CheckBox();
            this.dimannoChk = new System.Windows.Forms.CheckBox();
            this.annoImg = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(135, 408);
            this.panel4.TabIndex = 0;
            // 
            // scalesLb
            // 
            this.scalesLb.FormattingEnabled = true;
            this.scalesLb.Location = new System.Drawing.Point(214, 64);
            this.scalesLb.Name = "scalesLb";
            this.scalesLb.Size = new System.Drawing.Size(150, 251);
            this.scalesLb.TabIndex = 18;
            this.scalesLb.SelectedIndexChanged += new System.EventHandler(this.scalesLb_SelectedIndexChanged);
            // 
            // scaleLbl
            // 
            this.scaleLbl.AutoSize = true;
            this.scaleLbl.Location = new System.Drawing.Point(211, 324);
            this.scaleLbl.Name = "scaleLbl";
            this.scaleLbl.Size = new System.Drawing.Size(37, 13);
            this.scaleLbl.TabIndex = 20;
            this.scaleLbl.Tag = "";
            this.scaleLbl.Text = "Faktor";
            // 
            // scaleTb
            // 
            this.scaleTb.Location = new System.Drawing.Point(283, 321);
            this.scaleTb.Name = "scaleTb";
            this.scaleTb.Size = new System.Drawing.Size(81, 20);
            this.scaleTb.TabIndex = 19;
            this.scaleTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.scaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.scaleTb_Validating);
            // 
            // remBtn
            // 
            this.remBtn.Location = new System.Drawing.Point(168, 93);
            this.remBtn.Name = "remBtn";
            this.remBtn.Size = new System.Drawing.Size(40, 23);
            this.remBtn.TabIndex = 16;
            this.remBtn.Text = ">";
            this.remBtn.UseVisualStyleBackColor = true;
            this.remBtn.Click += new System.EventHandler(this.remBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(168, 64);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(40, 23);
            this.addBtn.TabIndex = 15;
            this.addBtn.Text = "<";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // scalesLbl
            // 
            this.scalesLbl.AutoSize = true;
            this.scalesLbl.Location = new System.Drawing.Point(211, 41);
            this.scalesLbl.Name = "scalesLbl";
            this.scalesLbl.Size = new System.Drawing.Size(48, 13);
            this.scalesLbl.TabIndex = 17;
            this.scalesLbl.Text = "Maßstab";
            // 
            // ldrLbl
            // 
            this.ldrLbl.AutoSize = true;
            this.ldrLbl.Location = new System.Drawing.Point(9, 40);
            this.ldrLbl.Name = "ldrLbl";
            this.ldrLbl.Size = new System.Drawing.Size(66, 13);
            this.ldrLbl.TabIndex = 13;
            this.ldrLbl.Text = "Beschriftung";
            // 
            // ldrLb
            // 
            this.ldrLb.FormattingEnabled = true;
            this.ldrLb.Location = new System.Drawing.Point(12, 64);
            this.ldrLb.Name = "ldrLb";
            this.ldrLb.Size = new System.Drawing.Size(150, 251);
            this.ldrLb.TabIndex = 21;
            this.ldrLb.SelectedIndexChanged += new System.EventHandler(this.ldrLb_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.ignScaleChk);
            this.gb1.Location = new System.Drawing.Point(12, 347);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(353, 52);
            this.gb1.TabIndex = 38;
            this.gb1.TabStop = false;
            this.gb1.Text = "Anwenden";
            // 
            // ignScaleChk
            // 
            this.ignScaleChk.AutoSize = true;
            this.ignScaleChk.Location = new System.Drawing.Point(20, 20);
            this.ignScaleChk.Name = "ignScaleChk";
            this.ignScaleChk.Size = new System.Drawing.Size(134, 17);
            this.ignScaleChk.TabIndex = 0;
            this.ignScaleChk.Text = "Ignoriere Skalierbarkeit";
            this.ignScaleChk.UseVisualStyleBackColor = true;
            this.ignScaleChk.CheckedChanged += new System.EventHandler(this.ignScaleChk_CheckedChanged);
            // 
            // dimannoChk
            // 
            this.dimannoChk.AutoSize = true;
            this.dimannoChk.Location = new System.Drawing.Point(12, 12);
            this.dimannoChk.Name = "dimannoChk";
            this.dimannoChk.Size = new System.Drawing.Size(71, 17);
            this.dimannoChk.TabIndex = 39;
            this.dimannoChk.Text = "skalierbar";
            this.dimannoChk.UseVisualStyleBackColor = true;
            this.dimannoChk.CheckedChanged += new System.EventHandler(this.dimannoChk_CheckedChanged);
            // 
            // annoImg
            // 
            this.annoImg.BackColor = System.Drawing.Color.Transparent;
            this.annoImg.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
            this.annoImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.annoImg.Location = new System.Drawing.Point(135, 12);
            this.annoImg.Name = "annoImg";
            this.annoImg.Size = new System.Drawing.Size(17, 17);
            this.annoImg.TabIndex = 40;
            this.annoImg.TabStop = false;
            this.annoImg.Visible = false;
            // 
            // LdrAnnoSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 440);
            this.Controls.Add(this.annoImg);
            this.Controls.Add(this.dimannoChk);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.ldrLb);
            this.Controls.Add(this.scalesLb);
            this.Controls.Add(this.scaleLbl);
            this.Controls.Add(this.scaleTb);
            this.Controls.Add(this.remBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.scalesLbl);
            this.Controls.Add(this.ldrLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(388, 478);
            this.Name = "LdrAnnoSetDlg";
            this.Text = "Beschriftungsmaßstäbe";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.ldrLbl, 0);
            this.Controls.SetChildIndex(this.scalesLbl, 0);
            this.Controls.SetChildIndex(this.addBtn, 0);
            this.Controls.SetChildIndex(this.remBtn, 0);
            this.Controls.SetChildIndex(this.scaleTb, 0);
            this.Controls.SetChildIndex(this.scaleLbl, 0);
            this.Controls.SetChildIndex(this.scalesLb, 0);
            this.Controls.SetChildIndex(this.ldrLb, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.dimannoChk, 0);
            this.Controls.SetChildIndex(this.annoImg, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
