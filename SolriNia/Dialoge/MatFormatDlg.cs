/*
 * Lets the user edit how the current material formats dimensions: decimal places, rounding and
 * zero suppression, for both linear and angular values. DlgInit labels the form and sets up the
 * two rounding boxes. It then calls defaults(), which loads the material's properties into
 * m_matProp, takes the DIM variables from the drawing in Standard mode, and fills the controls.
 * Each control event goes through action(), which updates one field of m_matProp. Only the OK
 * handler saves m_matProp through m_matMgr.propSet. ath_mat_format shows the dialog modally and
 * reports whether it ended with OK.
 */
using System;
using System.Windows.Forms;

using SolriNia.Basics;
using SolriNia.Controls;

using Cpl_Net;

namespace SolriNia.Dialoge
{
  public class MatFormatDlg : CplForm
  {
    private SolriNia.Controls.CplMatLongLabel mat_label_lbl;
    private System.Windows.Forms.GroupBox gb1;
    private System.Windows.Forms.Label lbl4;
    private System.Windows.Forms.Label lbl5;
    private System.Windows.Forms.Label lbl6;
    private System.Windows.Forms.Label lbl8;
    private System.Windows.Forms.ComboBox dec_cb;
    private SolriNia.Controls.cplTextBox rnd_tb;
    /// <summary>
    /// The texts of dimzin1_lbl, dimzin2_lbl and dimzin3_lbl are set in defaults() for imperial or
    /// metric units, so the text given in InitializeComponent is replaced before the dialog is
    /// filled.
    /// </summary>
    private System.Windows.Forms.Label dimzin1_lbl;
    private System.Windows.Forms.CheckBox dimzin_v_chk;
    private System.Windows.Forms.CheckBox dimzin_chk;
    private System.Windows.Forms.Label lbl12;
    private System.Windows.Forms.ComboBox adec_cb;
    private SolriNia.Controls.cplTextBox arnd_tb;
    private System.Windows.Forms.Label lbl16;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox dimazin_v_chk;
    private System.Windows.Forms.CheckBox dimazin_chk;
    private System.Windows.Forms.Label dimzin2_lbl;
    private System.Windows.Forms.Label dimzin3_lbl;

    /// <summary>
    /// m_matMgr reads the material into m_matProp in defaults() through propGet and writes it back
    /// in btn_OK_Click_1 through propSet.
    /// </summary>
    private MatMgr m_matMgr = new MatMgr();
    /// <summary>
    /// m_matProp holds the properties of the material shown in the label. action() changes one
    /// field at a time, and nothing is stored until OK is pressed.
    /// </summary>
    private MatProp m_matProp = new MatProp();
    private System.ComponentModel.IContainer components = null;

    public MatFormatDlg()
    {
      this.InitializeComponent();
      this.m_isInitialized = true;
    }

    /// <summary>
    /// Order matters here. The resource and help maps must be built before defaults() fills the
    /// controls. The rounding boxes must be configured before their text is set. defaults() runs
    /// last.
    /// </summary>
    public override void DlgInit()
    {
      this.setFormText("ATH_DCL_MAT_015", "Format");
      this.m_helpTopic = "ath_mat_format";
      this.m_bez = "MAT_FORMAT";
      this.setRscMAP();
      this.setHelpMAP();
      // The rounding boxes are formatted in three places: here, in action() and in defaults(). All
      // three use getFormat() and precision 6 for rnd_tb, and format 2 for arnd_tb. If one of them
      // changes, the others must change with it.
      cplEditProp editProp = new cplEditProp();
      // The same edit settings serve both text boxes. The angular box then switches to degree
      // units and format 2, so rnd_tb must be set first.
      editProp.format = (lFormat)this.getFormat();
      editProp.type = cplTextBox.type.kFloat;
      editProp.prec = 6;
      editProp.flag = 7;
      this.rnd_tb.setEditFlags(editProp);
      editProp.baseUnits = (lUnit)4;
      editProp.dispUnits = (lUnit)4;
      this.arnd_tb.setEditFlags(editProp);
      this.arnd_tb.setFormat((lFormat)2);
      this.defaults();
    }

    /// <summary>
    /// Each entry pairs a control name with a resource key and a German fallback text. All entries
    /// are added before upd is called with the form's controls.
    /// </summary>
    private void setRscMAP()
    {
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.gb1.Name, "ath_dcl_0000_010", "Darstellung"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl4.Name, "ATH_DCL_MAT_138", "Genauigkeit"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl5.Name, "ATH_DCL_MAT_020", "Rundung"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl6.Name, "ATH_DCL_MAT_139", "Null unterdrücken"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl8.Name, "ATH_DCL_MAT_021", "Linear"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.lbl12.Name, "ATH_DCL_MAT_022", "Winkel"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
      this.RSC_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
      this.upd("RSC", this.Controls);
    }

    /// <summary>
    /// Help texts exist only for the three inherited buttons. No help entries are added for the
    /// format controls.
    /// </summary>
    private void setHelpMAP()
    {
      this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      this.HLP_MAP.Add(new CplForm.CtrlResourceItem(this.btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }

    /// <summary>
    /// Each control handler only passes a fixed key to action(). The key chooses which field of
    /// m_matProp is updated.
    /// </summary>
    private void dec_cb_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.action("dec");
    }

    private void rnd_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Runs only when the user has edited the box. Leaving the box without a change does not
      // rewrite the property.
      if (!((cplTextBox)sender).Modified)
        return;
      this.action("rnd");
    }

    private void dimzin_v_chk_CheckedChanged(object sender, EventArgs e)
    {
      this.action("dimzin_v");
    }

    private void dimzin_chk_CheckedChanged(object sender, EventArgs e)
    {
      this.action("dimzin");
    }

    private void adec_cb_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.action("adec");
    }

    /// <summary>
    /// This handler uses the same Modified guard as rnd_tb_Validating, so a box the user has not
    /// edited is not read back.
    /// </summary>
    private void arnd_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (!((cplTextBox)sender).Modified)
        return;
      this.action("arnd");
    }

    private void dimazin_v_chk_CheckedChanged(object sender, EventArgs e)
    {
      this.action("dimazin_v");
    }

    private void dimazin_chk_CheckedChanged(object sender, EventArgs e)
    {
      this.action("dimazin");
    }

    /// <summary>
    /// The dimzin and dimazin fields are read from m_matProp before any branch runs. Because of
    /// this, each checkbox changes only its own part of the stored code and keeps the part set by
    /// the other box.
    /// </summary>
    private void action(string key)
    {
      // Setting the controls in defaults() raises CheckedChanged and SelectedIndexChanged. This
      // flag keeps those events from writing into m_matProp.
      if (this.m_defaults_is_running)
        return;
      string obj = string.Empty;
      string[] stack = new string[0];
      // The material name is the last entry of the configuration stack, after its final backslash.
      // If the stack cannot be read, the name stays empty. An empty stack array would throw here.
      if (Main.cfgGet(new object[] { "*MAT_SYS*", "STACK" }, ref stack))
      {
        obj = stack[stack.Length - 1];
        obj = obj.Substring(obj.LastIndexOf('\\') + 1);
      }
      DataItem dataItem = new DataItem();
      dataItem.set((object)"dec", (object)"DIMDEC");
      dataItem.set((object)"adec", (object)"DIMADEC");
      dataItem.set((object)"rnd", (object)"DIMRND");
      dataItem.set((object)"arnd", (object)"DIMRND");
      // The drawing's unit decides which encoding of DIMZIN is used. FEET_INCH uses the codes 0 to
      // 3. Other units use the bit values 4 and 8.
      lUnit acadUnit = Main.acadUnitGet();
      int dimzin = m_matProp.dimzin;
      int dimazin = m_matProp.dimazin;
      // The list index is stored directly as the value. defaults() selects the same index, so the
      // order of the list and the stored number must match.
      if (key == "dec")
        m_matProp.dec = dec_cb.SelectedIndex;
      else if (key == "rnd")
      {
        double oldVal = m_matProp.rnd;
        double newVal = oldVal;
        rnd_tb.getVal(ref newVal);
        string text = string.Empty;
        // The text box is rewritten in the dialog's own format, so what the user sees matches the
        // value stored. getVal leaves oldVal in place if it cannot parse the text.
        Methods.LabelFormatVal(ref text, newVal, "kFloat", 6, (lFormat)this.getFormat(), false);
        this.rnd_tb.Text = text;
        m_matProp.rnd = newVal;
      }
      else if (key == "dimzin_v")
      {
        // In FEET_INCH, this remap changes only whether this box counts as checked, as defaults()
        // reads it. The other box stays as it was. Example: stored 1 means neither box is checked;
        // checking this box gives 3. Codes above 3 pass through unchanged. In metric, bit 8 is
        // kept and bit 4 follows this box. Example: stored 12 with the box unchecked gives 8.
        if (lUnit.FEET_INCH == acadUnit)
        {
          if (dimzin_v_chk.Checked)
            dimzin = dimzin == 0 ? 0 : (dimzin == 1 ? 3 : (dimzin == 2 ? 0 : (dimzin == 3 ? 3 : dimzin)));
          else
            dimzin = dimzin == 0 ? 2 : (dimzin == 1 ? 1 : (dimzin == 2 ? 2 : (dimzin == 3 ? 1 : dimzin)));
        }
        else
          dimzin = (8 & dimzin) + (this.dimzin_v_chk.Checked ? 4 : 0);
        m_matProp.dimzin = dimzin;
      }
      else if (key == "dimzin")
      {
        // In FEET_INCH, stored 3 means only dimzin_v_chk is checked; checking this box gives 0,
        // which means both are checked. In metric, bit 4 is kept and bit 8 follows this box.
        // Example: stored 4 with the box checked gives 12.
        if (lUnit.FEET_INCH == acadUnit)
        {
          if (this.dimzin_chk.Checked)
            dimzin = dimzin == 0 ? 0 : (dimzin == 1 ? 2 : (dimzin == 2 ? 2 : (dimzin == 3 ? 0 : dimzin)));
          else
            dimzin = dimzin == 0 ? 3 : (dimzin == 1 ? 1 : (dimzin == 2 ? 1 : (dimzin == 3 ? 3 : dimzin)));
        }
        else
          dimzin = (4 & dimzin) + (this.dimzin_chk.Checked ? 8 : 0);
        m_matProp.dimzin = dimzin;
      }
      else if (key == "adec")
        m_matProp.adec = adec_cb.SelectedIndex;
      else if (key == "arnd")
      {
        double oldVal = m_matProp.arnd;
        double newVal = oldVal;
        arnd_tb.getVal(ref newVal);
        string text = string.Empty;
        Methods.LabelFormatVal(ref text, newVal, "kFloat", 6, (lFormat)2, false);
        this.arnd_tb.Text = text;
        m_matProp.arnd = newVal;
      }
      else if (key == "dimazin_v")
      {
        // DIMAZIN uses bit 1 for this box and bit 2 for the other, in every unit system. Example:
        // stored 2 with this box checked gives 3.
        dimazin = (2 & dimazin) + (this.dimazin_v_chk.Checked ? 1 : 0);
        m_matProp.dimazin = dimazin;
      }
      else
      {
        // Keys that match no branch are ignored.
        if (!(key == "dimazin"))
          return;
        // Bit 2 belongs to this box and bit 1 is kept. Example: stored 3 with this box unchecked
        // gives 1.
        dimazin = (1 & dimazin) + (this.dimazin_chk.Checked ? 2 : 0);
        m_matProp.dimazin = dimazin;
      }
    }

    private void defaults()
    {
      // The flag is set before any control is touched. It is cleared only at the end, so action()
      // ignores every event raised while the controls are being filled.
      m_defaults_is_running = true;
      string obj = string.Empty;
      string[] stack = new string[0];
      if (Main.cfgGet(new object[] { "*MAT_SYS*", "STACK" }, ref stack))
      {
        obj = stack[stack.Length - 1];
        obj = obj.Substring(obj.LastIndexOf('\\') + 1);
      }
      m_matMgr.propGet(obj, ref m_matProp);
      this.mat_label_lbl.updateText(obj, "-1");
      string label = Main.bezGet(m_matProp.label);
      // Both lists are fetched here. FEET_INCH shows the English list for linear precision only.
      // The angular list always uses decLst.
      string[] decLst = cpl.dim_dec_lst(false);
      string[] decLstEnglish = cpl.dim_dec_lst(true);
      PropMode propMode = m_matProp.is_form;
      lUnit acadUnit = Main.acadUnitGet();
      // Each of the six values below is read from the drawing in Standard mode and from the stored
      // material otherwise. The rest of the method works only with these local copies.
      int dec;
      if (propMode == PropMode.Standard)
        dec = (int)Main.acadGetVar("DIMDEC");
      else
        dec = m_matProp.dec;
      int adec;
      if (propMode == PropMode.Standard)
        adec = (int)Main.acadGetVar("DIMADEC");
      else
        adec = m_matProp.adec;
      double linear;
      if (propMode == PropMode.Standard)
        linear = (double)Main.acadGetVar("DIMRND");
      else
        linear = m_matProp.rnd;
      double angular;
      if (propMode == PropMode.Standard)
        angular = (double)Main.acadGetVar("DIMRND");
      else
        angular = m_matProp.arnd;
      int dimzin;
      if (propMode == PropMode.Standard)
        dimzin = (int)Main.acadGetVar("DIMZIN");
      else
        dimzin = m_matProp.dimzin;
      int dimazin;
      if (propMode == PropMode.Standard)
        dimazin = (int)Main.acadGetVar("DIMAZIN");
      else
        dimazin = m_matProp.dimazin;
      // Imperial and metric use different separator texts between the zero-suppression boxes. The
      // DIMZIN value is also checked against a different set of allowed codes for each.
      if (lUnit.FEET_INCH == acadUnit)
      {
        this.dimzin1_lbl.Text = " ";
        this.dimzin2_lbl.Text = "'";
        this.dimzin3_lbl.Text = "\"";
        // Imperial codes other than 0, 1, 2 or 3 fall back to 0 before the boxes are set.
        dimzin = CplArray.Contains<int>(new int[4]
        {
          0,
          1,
          2,
          3
        }, dimzin) ? dimzin : 0;
      }
      else
      {
        this.dimzin1_lbl.Text = " ";
        this.dimzin2_lbl.Text = ".";
        this.dimzin3_lbl.Text = " ";
        // Metric values other than 0, 4, 8 or 12 fall back to 0.
        dimzin = CplArray.Contains<int>(new int[4]
        {
          0,
          4,
          8,
          12
        }, dimzin) ? dimzin : 0;
      }
      // Only Standard mode copies the drawing's dimension variables into the material. In other
      // modes the stored values are left as they are, and the controls below are disabled.
      if (propMode == PropMode.Standard)
      {
        m_matProp.dec = dec;
        m_matProp.rnd =linear ;
        m_matProp.dimzin = dimzin;
        m_matProp.adec = adec;
        m_matProp.arnd = angular;
        m_matProp.dimazin = dimazin;
      }
      this.mat_label_lbl.updateText(obj, "-1");
      // updateText is called again, and the material name is put in front of its text.
      this.mat_label_lbl.Text = obj + " " + this.mat_label_lbl.Text;
      this.dec_cb.Items.Clear();
      foreach (string item in acadUnit == lUnit.FEET_INCH ? decLstEnglish : decLst)
        this.dec_cb.Items.Add((object)item);
      // SelectedIndex must fall within the list built above. A DIMDEC beyond the list length
      // throws.
      this.dec_cb.SelectedIndex = dec;
      // adec_cb is filled the same way as dec_cb, and its selected index is the stored DIMADEC
      // value.
      this.adec_cb.Items.Clear();
      foreach (string item in decLst)
        this.adec_cb.Items.Add((object)item);
      this.adec_cb.SelectedIndex = adec;
      string rndText = string.Empty;
      Methods.LabelFormatVal(ref rndText, linear, "kFloat", 6, (lFormat)this.getFormat(), false);
      this.rnd_tb.Text = rndText;
      string arndText = string.Empty;
      Methods.LabelFormatVal(ref arndText, angular, "kFloat", 6, (lFormat)2, false);
      this.arnd_tb.Text = arndText;
      if (acadUnit == lUnit.FEET_INCH)
      {
        // The first box is checked for codes 0 and 2, the second for codes 0 and 3. This is the
        // reverse of the remapping in action().
        this.dimzin_chk.Checked = CplArray.Contains<int>(new int[2]
        {
          0,
          2
        }, dimzin);
        this.dimzin_v_chk.Checked = CplArray.Contains<int>(new int[2]
        {
          0,
          3
        }, dimzin);
      }
      else
      {
        this.dimzin_chk.Checked = 8 == (8 & dimzin);
        this.dimzin_v_chk.Checked = 4 == (4 & dimzin);
      }
      // DIMAZIN is read by bit in every unit system: bit 2 sets dimazin_chk and bit 1 sets
      // dimazin_v_chk. Example: stored 3 checks both boxes.
      this.dimazin_chk.Checked = 2 == (2 & dimazin);
      this.dimazin_v_chk.Checked = 1 == (1 & dimazin);
      Control[] controlArray = new Control[8]
      {
        (Control) this.dec_cb,
        (Control) this.rnd_tb,
        (Control) this.dimzin_chk,
        (Control) this.dimzin_v_chk,
        (Control) this.adec_cb,
        (Control) this.arnd_tb,
        (Control) this.dimazin_chk,
        (Control) this.dimazin_v_chk
      };
      foreach (Control control in controlArray)
      {
        // The controls can be edited only in Standard mode.
        control.Enabled = propMode == PropMode.Standard;
      }
      m_defaults_is_running = false;
    }

    /// <summary>
    /// Each call builds a new dialog, and its result depends only on m_ret after the dialog closes.
    /// </summary>
    public static bool ath_mat_format()
    {
      MatFormatDlg matFormatDlg = new MatFormatDlg();
      matFormatDlg.m_helpTopic = "ath_mat_format";
      // m_ret is expected to become eOk only through the base form's OK handling. The return value
      // reports whether the user confirmed.
      matFormatDlg.m_ret = eDialogStatus.eOkInit;
      matFormatDlg.ShowDialog();
      return matFormatDlg.m_ret == eDialogStatus.eOk;
    }

    /// <summary>
    /// This handler is attached to the inherited OK button in InitializeComponent. It runs when the
    /// button's Click event fires, before the dialog closes.
    /// </summary>
    private void btn_OK_Click_1(object sender, EventArgs e)
    {
      // Saving happens only here. Cancel discards the edits made in m_matProp.
      m_matMgr.propSet(m_matProp);
    }

    /// <summary>
    /// Only the components container is disposed here. The controls are disposed by the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places the controls and wires their CheckedChanged, SelectedIndexChanged and
    /// Validating handlers to the methods above. It also adds btn_OK_Click_1 to the OK button and
    /// moves panel4, both of which are inherited from CplForm.
    /// </summary>
    private void InitializeComponent()
    {
      this.mat_label_lbl = new SolriNia.Controls.CplMatLongLabel();
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.dimazin_v_chk = new System.Windows.Forms.CheckBox();
      this.dimazin_chk = new System.Windows.Forms.CheckBox();
      this.dimzin2_lbl = new System.Windows.Forms.Label();
      this.dimzin3_lbl = new System.Windows.Forms.Label();
      this.lbl4 = new System.Windows.Forms.Label();
      this.lbl5 = new System.Windows.Forms.Label();
      this.lbl6 = new System.Windows.Forms.Label();
      this.lbl8 = new System.Windows.Forms.Label();
      this.dec_cb = new System.Windows.Forms.ComboBox();
      this.rnd_tb = new SolriNia.Controls.cplTextBox();
      this.dimzin1_lbl = new System.Windows.Forms.Label();
      this.dimzin_v_chk = new System.Windows.Forms.CheckBox();
      this.dimzin_chk = new System.Windows.Forms.CheckBox();
      this.lbl12 = new System.Windows.Forms.Label();
      this.adec_cb = new System.Windows.Forms.ComboBox();
      this.arnd_tb = new SolriNia.Controls.cplTextBox();
      this.lbl16 = new System.Windows.Forms.Label();
      this.panel4.SuspendLayout();
      this.gb1.SuspendLayout();
      this.SuspendLayout();
      this.panel4.Location = new System.Drawing.Point(224, 165);
      this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click_1);
      this.mat_label_lbl.AutoSize = true;
      this.mat_label_lbl.Location = new System.Drawing.Point(12, 9);
      this.mat_label_lbl.Name = "mat_label_lbl";
      this.mat_label_lbl.Size = new System.Drawing.Size(442, 26);
      this.mat_label_lbl.TabIndex = 38;
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.label3);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimazin_v_chk);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimazin_chk);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimzin2_lbl);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimzin3_lbl);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl4);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl5);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl6);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl8);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dec_cb);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.rnd_tb);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimzin1_lbl);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimzin_v_chk);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.dimzin_chk);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl12);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.adec_cb);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.arnd_tb);
      this.gb1.Controls.Add((System.Windows.Forms.Control) this.lbl16);
      this.gb1.Location = new System.Drawing.Point(12, 37);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(443, 122);
      this.gb1.TabIndex = 39;
      this.gb1.TabStop = false;
      this.gb1.Text = "Darstellung";
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(353, 91);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(10, 13);
      this.label3.TabIndex = 26;
      this.label3.Text = ".";
      this.dimazin_v_chk.AutoSize = true;
      this.dimazin_v_chk.Location = new System.Drawing.Point(332, 90);
      this.dimazin_v_chk.Name = "dimazin_v_chk";
      this.dimazin_v_chk.Size = new System.Drawing.Size(15, 14);
      this.dimazin_v_chk.TabIndex = 23;
      this.dimazin_v_chk.UseVisualStyleBackColor = true;
      this.dimazin_v_chk.CheckedChanged += new System.EventHandler(this.dimazin_v_chk_CheckedChanged);
      this.dimazin_chk.AutoSize = true;
      this.dimazin_chk.Location = new System.Drawing.Point(376, 90);
      this.dimazin_chk.Name = "dimazin_chk";
      this.dimazin_chk.Size = new System.Drawing.Size(15, 14);
      this.dimazin_chk.TabIndex = 24;
      this.dimazin_chk.UseVisualStyleBackColor = true;
      this.dimazin_chk.CheckedChanged += new System.EventHandler(this.dimazin_chk_CheckedChanged);
      this.dimzin2_lbl.AutoSize = true;
      this.dimzin2_lbl.Location = new System.Drawing.Point(193, 91);
      this.dimzin2_lbl.Name = "dimzin2_lbl";
      this.dimzin2_lbl.Size = new System.Drawing.Size(10, 13);
      this.dimzin2_lbl.TabIndex = 21;
      this.dimzin2_lbl.Text = ".";
      this.dimzin3_lbl.AutoSize = true;
      this.dimzin3_lbl.Location = new System.Drawing.Point(237, 91);
      this.dimzin3_lbl.Name = "dimzin3_lbl";
      this.dimzin3_lbl.Size = new System.Drawing.Size(17, 13);
      this.dimzin3_lbl.TabIndex = 20;
      this.dimzin3_lbl.Text = " X";
      this.lbl4.AutoSize = true;
      this.lbl4.Location = new System.Drawing.Point(17, 35);
      this.lbl4.Name = "lbl4";
      this.lbl4.Size = new System.Drawing.Size(64, 13);
      this.lbl4.TabIndex = 1;
      this.lbl4.Text = "Genauigkeit";
      this.lbl5.AutoSize = true;
      this.lbl5.Location = new System.Drawing.Point(17, 65);
      this.lbl5.Name = "lbl5";
      this.lbl5.Size = new System.Drawing.Size(51, 13);
      this.lbl5.TabIndex = 2;
      this.lbl5.Text = "Rundung";
      this.lbl6.AutoSize = true;
      this.lbl6.Location = new System.Drawing.Point(17, 94);
      this.lbl6.Name = "lbl6";
      this.lbl6.Size = new System.Drawing.Size(91, 13);
      this.lbl6.TabIndex = 3;
      this.lbl6.Text = "Null unterdrücken";
      this.lbl8.AutoSize = true;
      this.lbl8.Location = new System.Drawing.Point(154, 13);
      this.lbl8.Name = "lbl8";
      this.lbl8.Size = new System.Drawing.Size(36, 13);
      this.lbl8.TabIndex = 4;
      this.lbl8.Text = "Linear";
      this.dec_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.dec_cb.Location = new System.Drawing.Point(154, 32);
      this.dec_cb.Name = "dec_cb";
      this.dec_cb.Size = new System.Drawing.Size(100, 21);
      this.dec_cb.TabIndex = 5;
      this.dec_cb.SelectedIndexChanged += new System.EventHandler(this.dec_cb_SelectedIndexChanged);
      this.rnd_tb.Location = new System.Drawing.Point(154, 59);
      this.rnd_tb.Name = "rnd_tb";
      this.rnd_tb.Size = new System.Drawing.Size(100, 20);
      this.rnd_tb.TabIndex = 6;
      this.rnd_tb.Validating += new System.ComponentModel.CancelEventHandler(this.rnd_tb_Validating);
      this.dimzin1_lbl.AutoSize = true;
      this.dimzin1_lbl.Location = new System.Drawing.Point(149, 91);
      this.dimzin1_lbl.Name = "dimzin1_lbl";
      this.dimzin1_lbl.Size = new System.Drawing.Size(17, 13);
      this.dimzin1_lbl.TabIndex = 7;
      this.dimzin1_lbl.Text = " X";
      this.dimzin_v_chk.AutoSize = true;
      this.dimzin_v_chk.Location = new System.Drawing.Point(172, 90);
      this.dimzin_v_chk.Name = "dimzin_v_chk";
      this.dimzin_v_chk.Size = new System.Drawing.Size(15, 14);
      this.dimzin_v_chk.TabIndex = 8;
      this.dimzin_v_chk.UseVisualStyleBackColor = true;
      this.dimzin_v_chk.CheckedChanged += new System.EventHandler(this.dimzin_v_chk_CheckedChanged);
      this.dimzin_chk.AutoSize = true;
      this.dimzin_chk.Location = new System.Drawing.Point(216, 90);
      this.dimzin_chk.Name = "dimzin_chk";
      this.dimzin_chk.Size = new System.Drawing.Size(15, 14);
      this.dimzin_chk.TabIndex = 10;
      this.dimzin_chk.UseVisualStyleBackColor = true;
      this.dimzin_chk.CheckedChanged += new System.EventHandler(this.dimzin_chk_CheckedChanged);
      this.lbl12.AutoSize = true;
      this.lbl12.Location = new System.Drawing.Point(310, 13);
      this.lbl12.Name = "lbl12";
      this.lbl12.Size = new System.Drawing.Size(40, 13);
      this.lbl12.TabIndex = 12;
      this.lbl12.Text = "Winkel";
      this.adec_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.adec_cb.Location = new System.Drawing.Point(310, 32);
      this.adec_cb.Name = "adec_cb";
      this.adec_cb.Size = new System.Drawing.Size(100, 21);
      this.adec_cb.TabIndex = 13;
      this.adec_cb.SelectedIndexChanged += new System.EventHandler(this.adec_cb_SelectedIndexChanged);
      this.arnd_tb.Location = new System.Drawing.Point(310, 59);
      this.arnd_tb.Name = "arnd_tb";
      this.arnd_tb.Size = new System.Drawing.Size(100, 20);
      this.arnd_tb.TabIndex = 14;
      this.arnd_tb.Validating += new System.ComponentModel.CancelEventHandler(this.arnd_tb_Validating);
      this.lbl16.AutoSize = true;
      this.lbl16.Location = new System.Drawing.Point(1186, 92);
      this.lbl16.Name = "lbl16";
      this.lbl16.Size = new System.Drawing.Size(10, 13);
      this.lbl16.TabIndex = 19;
      this.lbl16.Text = " ";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.ClientSize = new System.Drawing.Size(466, 201);
      this.Controls.Add((System.Windows.Forms.Control) this.mat_label_lbl);
      this.Controls.Add((System.Windows.Forms.Control) this.gb1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "AthMatFormatDlg";
      this.Text = "Format";
      this.Controls.SetChildIndex((System.Windows.Forms.Control) this.panel4, 0);
      this.Controls.SetChildIndex((System.Windows.Forms.Control) this.gb1, 0);
      this.Controls.SetChildIndex((System.Windows.Forms.Control) this.mat_label_lbl, 0);
      this.panel4.ResumeLayout(false);
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
