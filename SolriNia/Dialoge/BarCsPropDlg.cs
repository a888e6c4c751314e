/*
 * Shows a modal dialog where the user picks three bar cross-section display settings: draw mode,
 * layer source and hatch-property source. All three live in the config branch
 * "*ATH_OBJ_PROP*"/"*BAR*". Each radio click writes its value to that config at once through one
 * dispatcher, while the defaults method reads the config back into the radios under a flag that
 * makes the dispatcher do nothing. Save copies the three config values into the "ath_obj_prop.dex"
 * file, and reset copies them from the file back into the config. The static entry point snapshots
 * the branch before showing the dialog and writes it back when m_ret is 0 afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Cpl_Net;
using SolriNia.Basics;
namespace SolriNia.Dialoge {
public class BarCsPropDlg : CplForm {
#region Designer

    /// <summary>
    /// gb1 holds the layer-source radios; gb2 frames gb3 (draw mode) and gb4 (hatch-property
    /// source), as set up in InitializeComponent.
    /// </summary>
    private System.Windows.Forms.GroupBox gb1;
    private System.Windows.Forms.RadioButton islay_1_radio;
    private System.Windows.Forms.RadioButton islay_0_radio;
    private System.Windows.Forms.RadioButton islay_def_radio;
    private System.Windows.Forms.Button bar_reset_btn;
    private System.Windows.Forms.Button bar_save_btn;
    private System.Windows.Forms.GroupBox gb2;
    private System.Windows.Forms.GroupBox gb4;
    private System.Windows.Forms.RadioButton ishatch_1_radio;
    private System.Windows.Forms.RadioButton ishatch_0_radio;
    private System.Windows.Forms.RadioButton ishatch_def_radio;
    private System.Windows.Forms.GroupBox gb3;
    private System.Windows.Forms.RadioButton hatched_radio;
    private System.Windows.Forms.RadioButton outl_radio;
    private System.Windows.Forms.RadioButton default_radio;
    /// <summary>
    /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Only builds the controls; captions, help text and radio states are filled in later by
    /// DlgInit.
    /// </summary>
    public BarCsPropDlg() {

        // Required for Windows Form Designer support
        InitializeComponent();

        // Add any constructor code after InitializeComponent call
        m_isInitialized = true;

    }

#endregion Designer

    /// <summary>
    /// Sets title, help topic and name, registers caption and help resources, then checks the
    /// radios to match the current config.
    /// </summary>
    public override void DlgInit() {

        setFormText("ATH_DCL_ST3D_562", "Stabquerschnitt");
        m_helpTopic = "ath_bar_cs_prop";
        m_bez = "BAR_CS_PROP";
        setRscMAP();
        setHelpMAP();

        ath_bar_cs_prop_defaults();

    } // End Method DlgInit()

    /// <summary>
    /// Each entry pairs a control name with a resource key and a fallback text equal to the
    /// designer caption. The Vorgabe/System/Material entries reuse the same keys in all three
    /// groups, so they show the same captions; upd then applies the map to the form's controls.
    /// </summary>
    void setRscMAP() {

        RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
        RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

        RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_173", "Layer"));
        RSC_MAP.Add(new CtrlResourceItem(islay_def_radio.Name, "ATH_DCL_ST3D_561", "Vorgabe"));
        RSC_MAP.Add(new CtrlResourceItem(islay_0_radio.Name,   "ATH_DCL_ST3D_302", "System"));
        RSC_MAP.Add(new CtrlResourceItem(islay_1_radio.Name,   "ATH_DCL_ST3D_036", "Material"));
        RSC_MAP.Add(new CtrlResourceItem(bar_save_btn.Name, "CPL_DCL_149", "Einstellungen speichern"));
        RSC_MAP.Add(new CtrlResourceItem(bar_reset_btn.Name,"CPL_DCL_148", "Rücksetzen"));

        RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_ST3D_280", "Schraffur"));

        RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_ST3D_200", "Erzeugen"));
        RSC_MAP.Add(new CtrlResourceItem(default_radio.Name, "ATH_DCL_ST3D_561", "Vorgabe"));
        RSC_MAP.Add(new CtrlResourceItem(outl_radio.Name,    "ATH_DCL_ST3D_277", "Kontur"));
        RSC_MAP.Add(new CtrlResourceItem(hatched_radio.Name, "ATH_DCL_ST3D_278", "Schraffiert"));

        RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_ST3D_312", "Eigenschaften"));
        RSC_MAP.Add(new CtrlResourceItem(ishatch_def_radio.Name, "ATH_DCL_ST3D_561", "Vorgabe"));
        RSC_MAP.Add(new CtrlResourceItem(ishatch_0_radio.Name,   "ATH_DCL_ST3D_302", "System"));
        RSC_MAP.Add(new CtrlResourceItem(ishatch_1_radio.Name,   "ATH_DCL_ST3D_036", "Material"));

        upd("RSC", Controls);

    } // End Method setRscMAP()

    /// <summary>
    /// Only the OK, Cancel and Help buttons get help entries, and no upd call follows here.
    /// </summary>
    void setHelpMAP() {

        HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
        HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
        HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

    } // End Method setHelpMAP()

#region callbacks

    /// <summary>
    /// Every click handler only forwards a fixed key; that spelling must match a comparison in
    /// ath_bar_cs_prop_action, or the click does nothing.
    /// </summary>
    private void islay_def_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("islay_def");

    } // End Method islay_def_radio_Click()

    private void islay_0_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("islay_0");

    } // End Method islay_0_radio_Click()

    private void islay_1_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("islay_1");

    } // End Method islay_1_radio_Click()

    private void default_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("default");

    } // End Method default_radio_Click()

    private void outl_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("outl");

    } // End Method outl_radio_Click()

    private void hatched_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("hatched");

    } // End Method hatched_radio_Click()

    private void ishatch_def_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("ishatch_def");

    } // End Method ishatch_def_radio_Click()

    private void ishatch_0_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("ishatch_0");

    } // End Method ishatch_0_radio_Click()

    private void ishatch_1_radio_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("ishatch_1");

    } // End Method ishatch_1_radio_Click()

    private void bar_save_btn_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("bar_save");

    } // End Method bar_save_btn_Click()

    private void bar_reset_btn_Click(object sender, System.EventArgs e) {

        ath_bar_cs_prop_action("bar_reset");

    } // End Method bar_reset_btn_Click()

#endregion callbacks

    void ath_bar_cs_prop_action(String key) {

        // While ath_bar_cs_prop_defaults is setting Checked states, this makes the dispatcher
        // return at once, so no config writes happen during that refresh.
        if (m_defaults_is_running) return;

        // The Vorgabe choices write null instead of a value. Outline maps to "K" and hatched to
        // "S"; System maps to 0 and Material to 1. An unrecognised key writes nothing.
        if (key == "islay_def")    Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"},    null);
        else if (key == "islay_0") Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"},    0);
        else if (key == "islay_1") Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"},    1);
        else if (key == "default") Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "DRAW"},    null);
        else if (key == "outl")    Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "DRAW"},     "K");
        else if (key == "hatched") Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "DRAW"},     "S");
        else if (key == "ishatch_def") Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_HATCH"}, null);
        else if (key == "ishatch_0")   Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_HATCH"}, 0);
        else if (key == "ishatch_1")   Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_HATCH"}, 1);

        else if (key == "bar_save") ath_bar_cs_prop_save();
        else if (key == "bar_reset") {
            // Reset first reloads the config from the file, then refreshes the radios from it; in
            // the other order the radios would show the values from before the reset.
            ath_bar_cs_prop_reset();
            ath_bar_cs_prop_defaults();
        }

    } // End Method ath_bar_cs_prop_action()

    void ath_bar_cs_prop_defaults() {

        // Raised for the whole refresh so that the dispatcher ignores calls made meanwhile.
        m_defaults_is_running = true;
        string v = "";
        int    i;

        Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "DRAW"},    ref v);
        // The start values "" and -1 match no specific case, so if they stay unchanged the Vorgabe
        // radio gets checked.
        i = -1;
        Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_LAY"},  ref i);
        var j = -1;
        Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*BAR*", "IS_HATCH"},  ref j);

        // All three are cleared before exactly one is checked. For example, v == "K" checks
        // outl_radio, and any other string, such as "", checks default_radio.
        default_radio.Checked = outl_radio.Checked = hatched_radio.Checked = false;
        if (v == "S") hatched_radio.Checked = true;
        else if (v == "K") outl_radio.Checked = true;
        else default_radio.Checked = true;

        islay_def_radio.Checked = islay_0_radio.Checked = islay_1_radio.Checked = false;
        // Only 0 and 1 select a specific radio; for example, i == 2 or -1 checks islay_def_radio.
        if (i == 0) islay_0_radio.Checked = true;
        else if (i == 1) islay_1_radio.Checked = true;
        else islay_def_radio.Checked = true;

        ishatch_0_radio.Checked = ishatch_1_radio.Checked = ishatch_def_radio.Checked = false;
        if (j == 0) ishatch_0_radio.Checked = true;
        else if (j == 1) ishatch_1_radio.Checked = true;
        else ishatch_def_radio.Checked = true;

        // Cleared again so later user clicks write to the config once more.
        m_defaults_is_running = false;

    } // End Method ath_bar_cs_prop_defaults()

    bool ath_bar_cs_prop_save() {
        // 1. config speichern

        const string barKey = "*BAR*";

        string f = "";
        // If the file is not found, f stays empty and the data starts as a new DataItem; a null
        // result from d_bread leads to the same.
        Main.cpl_file_find("ath_obj_prop.dex", ref f);
        var data = (f.Length > 0 ? Main.d_bread(null, f) : null) ?? new DataItem();
        var data1 = Main.cfgGet("*ATH_OBJ_PROP*");
        var data2 = data.get(barKey);

        // 1.A.) save data in dex-file

        if (f.Length == 0)
            f = Main.regRead("ATH", "DataLocal") + "ath_obj_prop.dex";

        string s_txt = "";
        // When cfgGet returns false, the file entry is set to null, so an unset config value is
        // also stored as unset.
        if (Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", barKey, "DRAW"}, ref s_txt))
               data.set(new object[] {barKey, "DRAW"}, s_txt);
        else   data.set(new object[] {barKey, "DRAW"}, null);

        string[] keys = {"IS_LAY", "IS_HATCH"};
        foreach (string key in keys) {
            // Reset to 0 on each pass so one key's value cannot carry over to the next.
            var n_val = 0;
            if (Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", barKey, key}, ref n_val))
                   data.set(new object[] {barKey, key}, n_val);
            else   data.set(new object[] {barKey, key}, null);

        } // Ende Keys loop

        // Only the *BAR* entries of the loaded data were changed before it is written back to f.
        Main.d_bwrite(null, f, data);

        // 1.a) Info
        var s = Main.getMsg("ATH_DCL_ST3D_152", "Darstellungsmodi");
        // The first line joins two message resources, and the second line holds the confirmation
        // text.
        s += " " + Main.getMsg("ATH_BAR_035", "Stabquerschnitt") + "\n";
        s += Main.getMsg("PANE42", "Einstellungen gespeichert");
        var res = MessageBox.Show(s, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        // The result depends only on the form's current DialogResult, not on the write; the
        // dispatcher ignores it anyway.
        return DialogResult == DialogResult.OK;

    } // End Method ath_bar_cs_prop_save()

    /// <summary>
    /// Mirrors save in the other direction, from file to config. With no file, the DataItem is
    /// empty, so all three config values are set to null.
    /// </summary>
    void ath_bar_cs_prop_reset() {
        // restore config

        const string barKey = "*BAR*";

        string f = "";
        Main.cpl_file_find("ath_obj_prop.dex", ref f);
        var data = (f.Length > 0 ? Main.d_bread(null, f) : null) ?? new DataItem();

        string s_val = "";
        if (data.get(new object[] {barKey, "DRAW"}, ref s_val))
               Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", barKey, "DRAW"}, s_val);
        else   Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", barKey, "DRAW"}, null);

        string[] keys = {"IS_LAY", "IS_HATCH"};
        foreach (string key in keys) {
            var n_val = 0;
            if (data.get(new object[] {barKey, key}, ref n_val))
                   Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", barKey, key}, n_val);
            else   Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", barKey, key}, null);

        } // Ende Keys loop

    } // End Method ath_bar_cs_prop_reset()

    /// <summary>
    /// Opens the dialog and returns true only when m_ret ends as 1. When it ends as 0, the branch
    /// captured before showing is written back, undoing the immediate writes from the clicks.
    /// </summary>
    public static bool ath_bar_cs_prop() {

        var dlg = new BarCsPropDlg();
        dlg.m_helpTopic = "ath_bar_cs_prop";

        // save recent config values
        var data = Main.cfgGet(new object[] {"*ATH_OBJ_PROP*", "*BAR*"});

        // 5 is neither 0 nor 1, so if the dialog leaves it unchanged, nothing is restored and the
        // result is false.
        dlg.m_ret = 5;
        dlg.ShowDialog();

        // restore recent config values before cloase
        if (dlg.m_ret == 0)
            Main.cfgSet(new object[] {"*ATH_OBJ_PROP*", "*BAR*"}, data);

        return dlg.m_ret == 1;

    } // End Method ath_bar_cs_prop()

#region Designer

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {

        // With components null in this class, only base.Dispose does any work.
        if (disposing && components != null) {
            components.Dispose();

        } // Ende wenn

        base.Dispose(disposing);

    } // End Method Dispose()

    /// <summary>
    /// panel4 is not declared in this class, so it comes from the base form. The equal MinimumSize
    /// and MaximumSize fix the window at 367x234. Each SetChildIndex(…, 0) moves a control to the
    /// front in turn, so gb2 ends up frontmost.
    /// </summary>
    private void InitializeComponent() {

        var resources = new System.ComponentModel.ComponentResourceManager(typeof(BarCsPropDlg));
        this.gb1 = new System.Windows.Forms.GroupBox();
        this.islay_1_radio = new System.Windows.Forms.RadioButton();
        this.islay_0_radio = new System.Windows.Forms.RadioButton();
        this.islay_def_radio = new System.Windows.Forms.RadioButton();
        this.bar_reset_btn = new System.Windows.Forms.Button();
        this.bar_save_btn = new System.Windows.Forms.Button();
        this.gb2 = new System.Windows.Forms.GroupBox();
        this.gb4 = new System.Windows.Forms.GroupBox();
        this.ishatch_1_radio = new System.Windows.Forms.RadioButton();
        this.ishatch_0_radio = new System.Windows.Forms.RadioButton();
        this.ishatch_def_radio = new System.Windows.Forms.RadioButton();
        this.gb3 = new System.Windows.Forms.GroupBox();
        this.hatched_radio = new System.Windows.Forms.RadioButton();
        this.outl_radio = new System.Windows.Forms.RadioButton();
        this.default_radio = new System.Windows.Forms.RadioButton();
        this.panel4.SuspendLayout();
        this.gb1.SuspendLayout();
        this.gb2.SuspendLayout();
        this.gb4.SuspendLayout();
        this.gb3.SuspendLayout();
        this.SuspendLayout();
        this.panel4.Location = new System.Drawing.Point(69, 167);
        this.panel4.TabIndex = 0;
        this.gb1.Controls.Add(this.islay_1_radio);
        this.gb1.Controls.Add(this.islay_0_radio);
        this.gb1.Controls.Add(this.islay_def_radio);
        this.gb1.Location = new System.Drawing.Point(12, 7);
        this.gb1.Name = "gb1";
        this.gb1.Size = new System.Drawing.Size(100, 125);
        this.gb1.TabIndex = 2;
        this.gb1.TabStop = false;
        this.gb1.Text = "Layer";
        this.islay_1_radio.AutoSize = true;
        this.islay_1_radio.Location = new System.Drawing.Point(18, 84);
        this.islay_1_radio.Name = "islay_1_radio";
        this.islay_1_radio.Size = new System.Drawing.Size(62, 17);
        this.islay_1_radio.TabIndex = 2;
        this.islay_1_radio.TabStop = true;
        this.islay_1_radio.Text = "Material";
        this.islay_1_radio.UseVisualStyleBackColor = true;
        this.islay_1_radio.Click += new System.EventHandler(this.islay_1_radio_Click);
        this.islay_0_radio.AutoSize = true;
        this.islay_0_radio.Location = new System.Drawing.Point(18, 61);
        this.islay_0_radio.Name = "islay_0_radio";
        this.islay_0_radio.Size = new System.Drawing.Size(59, 17);
        this.islay_0_radio.TabIndex = 1;
        this.islay_0_radio.TabStop = true;
        this.islay_0_radio.Text = "System";
        this.islay_0_radio.UseVisualStyleBackColor = true;
        this.islay_0_radio.Click += new System.EventHandler(this.islay_0_radio_Click);
        this.islay_def_radio.AutoSize = true;
        this.islay_def_radio.Location = new System.Drawing.Point(18, 38);
        this.islay_def_radio.Name = "islay_def_radio";
        this.islay_def_radio.Size = new System.Drawing.Size(65, 17);
        this.islay_def_radio.TabIndex = 0;
        this.islay_def_radio.TabStop = true;
        this.islay_def_radio.Text = "Vorgabe";
        this.islay_def_radio.UseVisualStyleBackColor = true;
        this.islay_def_radio.Click += new System.EventHandler(this.islay_def_radio_Click);
        this.bar_reset_btn.Location = new System.Drawing.Point(184, 138);
        this.bar_reset_btn.Name = "bar_reset_btn";
        this.bar_reset_btn.Size = new System.Drawing.Size(160, 23);
        this.bar_reset_btn.TabIndex = 4;
        this.bar_reset_btn.Text = "Rücksetzen";
        this.bar_reset_btn.UseVisualStyleBackColor = true;
        this.bar_reset_btn.Click += new System.EventHandler(this.bar_reset_btn_Click);
        this.bar_save_btn.Location = new System.Drawing.Point(12, 138);
        this.bar_save_btn.Name = "bar_save_btn";
        this.bar_save_btn.Size = new System.Drawing.Size(160, 23);
        this.bar_save_btn.TabIndex = 3;
        this.bar_save_btn.Text = "Einstellungen speichern";
        this.bar_save_btn.UseVisualStyleBackColor = true;
        this.bar_save_btn.Click += new System.EventHandler(this.bar_save_btn_Click);
        this.gb2.Controls.Add(this.gb4);
        this.gb2.Controls.Add(this.gb3);
        this.gb2.Location = new System.Drawing.Point(118, 7);
        this.gb2.Name = "gb2";
        this.gb2.Size = new System.Drawing.Size(226, 125);
        this.gb2.TabIndex = 5;
        this.gb2.TabStop = false;
        this.gb2.Text = "Schraffur";
        this.gb4.Controls.Add(this.ishatch_1_radio);
        this.gb4.Controls.Add(this.ishatch_0_radio);
        this.gb4.Controls.Add(this.ishatch_def_radio);
        this.gb4.Location = new System.Drawing.Point(116, 19);
        this.gb4.Name = "gb4";
        this.gb4.Size = new System.Drawing.Size(100, 95);
        this.gb4.TabIndex = 4;
        this.gb4.TabStop = false;
        this.gb4.Text = "Eigenschaften";
        this.ishatch_1_radio.AutoSize = true;
        this.ishatch_1_radio.Location = new System.Drawing.Point(6, 65);
        this.ishatch_1_radio.Name = "ishatch_1_radio";
        this.ishatch_1_radio.Size = new System.Drawing.Size(62, 17);
        this.ishatch_1_radio.TabIndex = 2;
        this.ishatch_1_radio.TabStop = true;
        this.ishatch_1_radio.Text = "Material";
        this.ishatch_1_radio.UseVisualStyleBackColor = true;
        this.ishatch_1_radio.Click += new System.EventHandler(this.ishatch_1_radio_Click);
        this.ishatch_0_radio.AutoSize = true;
        this.ishatch_0_radio.Location = new System.Drawing.Point(6, 42);
        this.ishatch_0_radio.Name = "ishatch_0_radio";
        this.ishatch_0_radio.Size = new System.Drawing.Size(59, 17);
        this.ishatch_0_radio.TabIndex = 1;
        this.ishatch_0_radio.TabStop = true;
        this.ishatch_0_radio.Text = "System";
        this.ishatch_0_radio.UseVisualStyleBackColor = true;
        this.ishatch_0_radio.Click += new System.EventHandler(this.ishatch_0_radio_Click);
        this.ishatch_def_radio.AutoSize = true;
        this.ishatch_def_radio.Location = new System.Drawing.Point(6, 19);
        this.ishatch_def_radio.Name = "ishatch_def_radio";
        this.ishatch_def_radio.Size = new System.Drawing.Size(65, 17);
        this.ishatch_def_radio.TabIndex = 0;
        this.ishatch_def_radio.TabStop = true;
        this.ishatch_def_radio.Text = "Vorgabe";
        this.ishatch_def_radio.UseVisualStyleBackColor = true;
        this.ishatch_def_radio.Click += new System.EventHandler(this.ishatch_def_radio_Click);
        this.gb3.Controls.Add(this.hatched_radio);
        this.gb3.Controls.Add(this.outl_radio);
        this.gb3.Controls.Add(this.default_radio);
        this.gb3.Location = new System.Drawing.Point(10, 19);
        this.gb3.Name = "gb3";
        this.gb3.Size = new System.Drawing.Size(100, 95);
        this.gb3.TabIndex = 3;
        this.gb3.TabStop = false;
        this.gb3.Text = "Erzeugen";
        this.hatched_radio.AutoSize = true;
        this.hatched_radio.Location = new System.Drawing.Point(6, 65);
        this.hatched_radio.Name = "hatched_radio";
        this.hatched_radio.Size = new System.Drawing.Size(73, 17);
        this.hatched_radio.TabIndex = 2;
        this.hatched_radio.TabStop = true;
        this.hatched_radio.Text = "Schraffiert";
        this.hatched_radio.UseVisualStyleBackColor = true;
        this.hatched_radio.Click += new System.EventHandler(this.hatched_radio_Click);
        this.outl_radio.AutoSize = true;
        this.outl_radio.Location = new System.Drawing.Point(6, 42);
        this.outl_radio.Name = "outl_radio";
        this.outl_radio.Size = new System.Drawing.Size(56, 17);
        this.outl_radio.TabIndex = 1;
        this.outl_radio.TabStop = true;
        this.outl_radio.Text = "Kontur";
        this.outl_radio.UseVisualStyleBackColor = true;
        this.outl_radio.Click += new System.EventHandler(this.outl_radio_Click);
        this.default_radio.AutoSize = true;
        this.default_radio.Location = new System.Drawing.Point(6, 19);
        this.default_radio.Name = "default_radio";
        this.default_radio.Size = new System.Drawing.Size(65, 17);
        this.default_radio.TabIndex = 0;
        this.default_radio.TabStop = true;
        this.default_radio.Text = "Vorgabe";
        this.default_radio.UseVisualStyleBackColor = true;
        this.default_radio.Click += new System.EventHandler(this.default_radio_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(351, 196);
        this.Controls.Add(this.gb2);
        this.Controls.Add(this.bar_reset_btn);
        this.Controls.Add(this.bar_save_btn);
        this.Controls.Add(this.gb1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximumSize = new System.Drawing.Size(367, 234);
        this.MinimumSize = new System.Drawing.Size(367, 234);
        this.Name = "BarCsPropDlg";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "Stabquerschnitt";
        this.Controls.SetChildIndex(this.panel4, 0);
        this.Controls.SetChildIndex(this.gb1, 0);
        this.Controls.SetChildIndex(this.bar_save_btn, 0);
        this.Controls.SetChildIndex(this.bar_reset_btn, 0);
        this.Controls.SetChildIndex(this.gb2, 0);
        this.panel4.ResumeLayout(false);
        this.gb1.ResumeLayout(false);
        this.gb1.PerformLayout();
        this.gb2.ResumeLayout(false);
        this.gb4.ResumeLayout(false);
        this.gb4.PerformLayout();
        this.gb3.ResumeLayout(false);
        this.gb3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

#endregion Designer

} // End Class BarCsPropDlg
} // End Namespace SolriNia.Dialoge
