/*
 * Edits a parametric outline object kept in the configuration entry "*OUTL*", built from one of
 * the templates in the table "*CPL_OUTLINE*". Every control event becomes one call to action(key),
 * which reads the filter code, the range and the resolved template ID, writes the single change
 * into the configuration and then calls defaults(). defaults() rebuilds every control from the
 * configuration, copies the resolved values into *OUTL* and ends with image(), which regenerates
 * the object and redraws the preview. DlgInit() has to run before the user works with the dialog,
 * because it ensures the template table exists and fills *OUTL* for the first time. The flag
 * m_defaults_is_running is shared by defaults() and action(). While it is set, the events that
 * defaults() raises on the controls are ignored.
 */
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SolriNia.Controls;
using SolriNia.Dialoge;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
  /// <summary>
  /// Dialogklasse für die Konturengenerierung
  /// </summary>
  public class OutlineDlg : CplForm
  {
    /// <summary>
    /// Holds the range buttons, the filter button, the template combo and the material button with
    /// its label.
    /// </summary>
    private System.Windows.Forms.GroupBox gb2;
    /// <summary>
    /// The four range buttons write RANGE 1 to 4. defaults() checks the one that matches the stored
    /// RANGE, and base points and parameter values are read and written per range.
    /// </summary>
    private System.Windows.Forms.RadioButton btn_range1;
    private System.Windows.Forms.Label lbl1;
    private System.Windows.Forms.RadioButton btn_range4;
    private System.Windows.Forms.RadioButton btn_range3;
    private System.Windows.Forms.RadioButton btn_range2;
    /// <summary>
    /// Opens the code filter dialog. Its result decides which templates are listed in cb_outl.
    /// </summary>
    private System.Windows.Forms.Button btn_codes;
    private System.Windows.Forms.Button btn_mat;
    private System.Windows.Forms.GroupBox gb3;
    private System.Windows.Forms.Label lbl3;
    /// <summary>
    /// Shows and takes the base point's y with its sign flipped, the same way as tb_x.
    /// </summary>
    private cplTextBox tb_y;
    private System.Windows.Forms.Label lbl2;
    private cplTextBox tb_x;
    private GroupBox gb4;
    /// <summary>
    /// The six parameter boxes are always addressed through arrays in the order tb_parm1..tb_parm6,
    /// so index nr-1 belongs to PARMnr.
    /// </summary>
    private cplTextBox tb_parm6;
    /// <summary>
    /// The six buttons negate their parameter's value. defaults() labels them from LABEL, or from
    /// MINUSP when the value is negative.
    /// </summary>
    private Button btn_sw6;
    private cplTextBox tb_parm5;
    private Button btn_sw5;
    private cplTextBox tb_parm4;
    private Button btn_sw4;
    private cplTextBox tb_parm3;
    private Button btn_sw3;
    private cplTextBox tb_parm2;
    private Button btn_sw2;
    private cplTextBox tb_parm1;
    private Button btn_sw1;
    /// <summary>
    /// Preview surface. image() clears it and redraws it after every defaults() run.
    /// </summary>
    private CplDisplayImage dp_img;
    private GroupBox gb1;
    private RadioButton radio_s;
    private RadioButton radio_f;
    private RadioButton radio_k;
    /// <summary>
    /// Its item order matches the filtered ID list that action() and defaults() both build, so an
    /// index becomes a template ID through that list.
    /// </summary>
    private ComboBox cb_outl;
    /// <summary>
    /// Shows the material name that Main.matBez returns for *OUTL* MAT.
    /// </summary>
    private Label lbl_mat;
    /// <summary>
    /// Enabled only while DRAW is "S". A click opens its dialog on *OUTL* and refreshes the dialog
    /// if that dialog returns true.
    /// </summary>
    private CplHatchButton btn_hatch;
    private CplLayerButton btn_layer;
    /// <summary>
    /// Container owned by the form and released in Dispose(disposing: true).
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Constructor
    /// </summary>
    public OutlineDlg()
    {
      // The controls and their event wiring exist only after this call, so m_isInitialized is set
      // after it.
      InitializeComponent();
      m_isInitialized = true;
    }

    /// <summary>
    /// Dialog Initializer
    /// </summary>
    public override void DlgInit()
    {
      // Form title comes from a resource key with a German fallback text.
      setFormText("CPL_OUTL_0000", "Kontur");

      m_helpTopic = "ath_outline";
      m_bez       = "OUTLINE";

      // Registers resource keys for the captions and applies them at once. The help map is only
      // filled, not applied here.
      setRscMAP();
      setHelpMAP();

      // The base point boxes accept floats shown with two decimals. These flags are set once here
      // and defaults() never changes them for tb_x and tb_y.
      cplEditProp ep = new cplEditProp();
      ep.format    = (lFormat)getFormat();
      ep.type           = cplTextBox.type.kFloat; 
      ep.flag           = 1;
      ep.prec           = 2;

      tb_x.setEditFlags(ep);
      tb_y.setEditFlags(ep);

      // The global template table is created once when it is not yet in the configuration.
      DataItem out_cfg = Main.cfgGet("*CPL_OUTLINE*");

      // Main.OutlineInit receives the entry by ref, so it can build the table in place when the
      // lookup returned null.
      if(out_cfg == null) Main.OutlineInit(ref out_cfg);

      // Runs first so that *OUTL* holds TYPE, ID, CODE, BASE, MAT and the PARMn values before it
      // is generated below.
      defaults();

      // The current *OUTL* object is regenerated after defaults() and stored back only when
      // generation succeeds.
      DataItem geo = Main.cfgGet("*OUTL*");
      if(Main.objGen(ref geo) && geo != null) Main.cfgSet(new object[] {"*OUTL*"}, geo);
    }

    /// <summary>
    /// RSC_MAP initialisieren
    /// </summary>
    private void setRscMAP()
    {
      // Each entry pairs a control's Name with a resource key and a German fallback. upd("RSC")
      // then walks this.Controls and applies them.
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb1.Name,       "ATH_CS_OUTL_001", "Darstellung"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_k.Name,   "ATH_CS_OUTL_002", "Kontur"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_f.Name,   "ATH_CS_OUTL_003", "Gefüllt"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(radio_s.Name,   "ATH_CS_OUTL_004", "Schraffiert"));

      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb2.Name,       "CPL_OUTL_0003",   "Auswahl"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(lbl1.Name,      "CPL_OUTL_0066",   "Bereich"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_codes.Name, "CPL_OUTL_0004\\...",   "Filter"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_mat.Name,   "ATH_CS_OUTL_005\\...",   "Material"));

      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb3.Name,       "CPL_OUTL_0005",   "Basispunkt"));

      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(gb4.Name,       "CPL_OUTL_0006",   "Parmeter"));

      // btn_OK, btn_Cancel and btn_Help are not declared in this class and come from CplForm.
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name,    "CPL_OUTL_0002",  "Ok"));
      RSC_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name,"CPL_OUTL_0001",  "Abbrechen"));

      upd("RSC", this.Controls);
    }

    /// <summary>
    /// HELP_MAP initialisieren
    /// </summary>
    private void setHelpMAP()
    {
      // Help entries are keyed by control name, like the resource entries.
      HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_OK.Name,         "ATH_ES_H_0017",         "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name,     "ATH_ES_H_0019",         "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new SolriNia.Basics.CplForm.CtrlResourceItem(btn_Help.Name,       "ATH_ES_H_0020",         "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }

    #region COMPONENTS EVENTS

    /// <summary>
    /// WinForms raises CheckedChanged on the radio that loses its check as well as on the one that
    /// gains it. A single click can therefore call action() twice, each time with the key of the
    /// radio that fired.
    /// </summary>
    private void radio_k_CheckedChanged(object sender, EventArgs e)
    {
      action("r");
    }

    private void radio_f_CheckedChanged(object sender, EventArgs e)
    {
      action("f");
    }

    private void radio_s_CheckedChanged(object sender, EventArgs e)
    {
      action("s");
    }

    /// <summary>
    /// Wired to the button's Click event, despite the handler's name.
    /// </summary>
    private void btn_layer_CheckedChanged(object sender, EventArgs e)
    {
      action("layer");
    }

    private void btn_hatch_CheckedChanged(object sender, EventArgs e)
    {
      action("hatch");
    }

    /// <summary>
    /// The range buttons are wired to Click, not CheckedChanged, so defaults() checking one of them
    /// does not call action().
    /// </summary>
    private void btn_range1_Click(object sender, EventArgs e)
    {
      action("range1");
    }

    private void btn_range2_Click(object sender, EventArgs e)
    {
      action("range2");
    }

    private void btn_range3_Click(object sender, EventArgs e)
    {
      action("range3");
    }

    private void btn_range4_Click(object sender, EventArgs e)
    {
      action("range4");
    }

    private void btn_codes_Click(object sender, EventArgs e)
    {
      action("codes");
    }

    /// <summary>
    /// This event also fires when defaults() clears the items or sets SelectedIndex. Those calls
    /// are dropped by the guard in action().
    /// </summary>
    private void cb_outl_SelectedIndexChanged(object sender, EventArgs e)
    {
      action("outl");
    }

    private void btn_mat_Click(object sender, EventArgs e)
    {
      action("mat");
    }

    /// <summary>
    /// e.Cancel is never set, so focus always leaves the box even when the input is rejected.
    /// </summary>
    private void tb_x_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("x");
    }

    private void tb_y_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("y");
    }

    /// <summary>
    /// Each sign button passes its own key, and action() takes the parameter number from it.
    /// </summary>
    private void btn_sw1_Click(object sender, EventArgs e)
    {
      action("sw1");
    }
    private void btn_sw2_Click(object sender, EventArgs e)
    {
      action("sw2");
    }
    private void btn_sw3_Click(object sender, EventArgs e)
    {
      action("sw3");
    }
    private void btn_sw4_Click(object sender, EventArgs e)
    {
      action("sw4");
    }
    private void btn_sw5_Click(object sender, EventArgs e)
    {
      action("sw5");
    }
    private void btn_sw6_Click(object sender, EventArgs e)
    {
      action("sw6");
    }

    /// <summary>
    /// Each parameter box passes its own key, and action() takes the parameter number from it.
    /// </summary>
    private void tb_parm1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm1");
    }

    private void tb_parm2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm2");
    }

    private void tb_parm3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm3");
    }

    private void tb_parm4_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm4");
    }

    private void tb_parm5_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm5");
    }

    private void tb_parm6_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      action("parm6");
    }

    #endregion // COMPONENTS EVENTS

    /// <summary>
    /// Eingaben verarbeiten
    /// </summary>
    /// <param name="key"></param>
    private void action(string key)
    {
      // defaults() sets Checked, SelectedIndex and Text on controls whose events call back into
      // here; this guard stops that feedback from writing half-built state or recursing.
      if(m_defaults_is_running) return;

      // Key of the current selection, taken before any change, so the outline and material
      // branches can tell whether the selection really changed before running the property sync.
      string default_key = Main.objKey(Main.cfgGet("*OUTL*"), 3);

      // Defaults to 15 when *OUTL* has no CODE yet. Both action() and defaults() use this default.
      int code = 15;
      Main.cfgGet(new object[] {"*OUTL*", "CODE"}, ref code);

      // RANGE defaults to 1, which is also the first of the four range buttons.
      int range = 1;
      Main.cfgGet(new object[] {"*OUTL*", "RANGE"}, ref range);

      DataItem out_glob = null;
      out_glob = Main.cfgGet("*CPL_OUTLINE*");

      // Without a template table, keys stays empty and so does outl_id.
      object[] keys = new object[0];
      if(out_glob != null) out_glob.getKeyList(ref keys);

      int[] outl_id = new int[0];
      // The foreach unboxes every key to int. Template keys are used as integer IDs everywhere in
      // this class.
      foreach(int id in keys)
      {
        int filter = -1;
        Main.cfgGet(new object[] {"*CPL_OUTLINE*", id, "CODE"}, ref filter);

        // A template passes the filter only when all its CODE bits are also set in the filter
        // code. With code 15, templates with CODE 5 or 15 pass and CODE 16 does not; a template
        // without CODE keeps -1 (all bits) and passes only when code is -1.
        if(filter == (filter & code)) outl_id = CplArray.Append<int>(outl_id, id);
      }

      int actual_id = -1;
      Main.cfgGet(new object[] {"*OUTL*", "ID"}, ref actual_id);

      // When the stored ID is filtered out, the first remaining template is used instead. With an
      // empty list the stale ID stays and the lookups below find nothing.
      if(    !CplArray.Contains<int>(outl_id, actual_id)
          &&  outl_id.Length>0) actual_id = outl_id[0];

      // Base point of the resolved template for the current range. Only the x and y branches use
      // it.
      Point3d actual_base = Point3d.kOrigin;
      Main.cfgGet(new object[] {"*CPL_OUTLINE*", actual_id, "BASE", range}, ref actual_base);

      // The three display modes are stored as DRAW "K", "F" or "S". defaults() maps them back onto
      // the radios.
      if(key == "r")
      {
        Main.cfgSet(new object[] {"*OUTL*", "DRAW"}, "K");
        defaults();
      }
      else if(key == "f")
      {
        Main.cfgSet(new object[] {"*OUTL*", "DRAW"}, "F");
        defaults();
      }
      else if(key == "s")
      {
        Main.cfgSet(new object[] {"*OUTL*", "DRAW"}, "S");
        defaults();
      }
      else if(key == "layer")
      {
        // A read-write memory pointer on *OUTL* is handed to the layer dialog, and using closes it
        // again. The dialog is refreshed only when openDlg returns true.
        using (DtaFilePointer dateiPointer = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, "*OUTL*"))
          if(btn_layer.openDlg("OUTL",dateiPointer)) defaults();
      }
      else if(key == "hatch")
      {
        using(DtaFilePointer dateiPointer = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite, "*OUTL*"))
          if(btn_hatch.openDlg("OUTL",dateiPointer)) defaults();
      }
      else if(key == "range1")
      {
        // Only RANGE changes. defaults() then shows the base point and the parameters stored for
        // range 1.
        Main.cfgSet(new object[] {"*OUTL*", "RANGE"}, 1);

        defaults();
      }
      else if(key == "range2")
      {
        Main.cfgSet(new object[] {"*OUTL*", "RANGE"}, 2);

        defaults();
      }
      else if(key == "range3")
      {
        Main.cfgSet(new object[] {"*OUTL*", "RANGE"}, 3);

        defaults();
      }
      else if(key == "range4")
      {
        Main.cfgSet(new object[] {"*OUTL*", "RANGE"}, 4);

        defaults();
      }
      else if(key == "codes")
      {
        // The filter dialog may write CODE itself; the old value is kept so Cancel can restore it.
        int  prev_code = 15;
        Main.cfgGet(new object[] {"*OUTL*", "CODE"},  ref prev_code);
        
        // The filter dialog is shown modally. Only OK keeps whatever CODE it wrote and refreshes
        // the template list.
        OutlineCode ks = new OutlineCode();

        DialogResult status = ks.ShowDialog();

        if(status == System.Windows.Forms.DialogResult.OK)
        {
          defaults();
        }
        else Main.cfgSet(new object[] {"*OUTL*", "CODE"}, prev_code);
      }
      else if(key == "outl")
      {
        int p = -1;

        p = cb_outl.SelectedIndex;

        // The index must be valid both for the combo and for outl_id, which share their order.
        if(p!=-1 && cb_outl.Items.Count>p)
        {
          // outl_id is built with the same filter and order that defaults() uses to fill cb_outl,
          // so the combo index maps straight to a template ID. Changing the order in either place
          // breaks this mapping.
          Main.cfgSet(new object[] {"*OUTL*", "ID"}, outl_id[p]);

          // objKey is called with 3, as it is for default_key, so the two keys can be compared.
          string sel_key = Main.objKey(Main.cfgGet("*OUTL*"),3);

          // The property sync runs only when both keys are non-empty and differ; an empty key on
          // either side skips it.
          if(    default_key != null
            && sel_key     != null
            && default_key.Length>0
            && sel_key    .Length>0)
          {
            if(!default_key.Equals(sel_key)) Methods.objGenObjPropSync("OUTLINE");
          }

          defaults();
        }
      }
      else if(key == "mat")
      {
        // MAT as stored, and the starting point of the material tree.
        string mat_id = "";
        // With no material stored, SYSTEM is used as the starting point of the tree.
        if(!Main.cfgGet(new object[] {"*OUTL*", "MAT"}, ref mat_id)) mat_id = "SYSTEM";

        // The tree is limited with the filter "SYSTEM" and set with bAll true and bFull false
        // before it opens.
        DlgEnvMatTree mev = new DlgEnvMatTree();

        mev.filter     = new string[] {"SYSTEM"};
        mev.bFull = false;
        mev.bAll       = true;

        string helpFile = "";
        // helpFind fills helpFile for "ATH". The tree dialog gets it together with its own topic.
        Dlg.helpFind("ATH",ref helpFile);

        mev.helpFile  = helpFile;
        mev.helpTopic = "ATH_MAT_SELECT";

        string buf_mat = mat_id;
        // Only an accepted pick of a different material writes MAT, regenerates the object and may
        // sync properties; accepting the same material does nothing.
        if(Dlg.MatTree(mev, ref buf_mat) == 1 && mat_id != buf_mat)
        {
          Main.cfgSet(new object[] {"*OUTL*", "MAT"}, buf_mat);
          DataItem out_geo = Main.cfgGet("*OUTL*");
          // The object is regenerated at once, so the key that is read next already reflects the
          // new material.
          if(Main.objGen(ref out_geo) && out_geo != null) Main.cfgSet("*OUTL*", out_geo);

          string sel_key = Main.objKey(Main.cfgGet("*OUTL*"),3);

          if(    default_key != null
            && sel_key     != null
            && default_key.Length>0
            && sel_key    .Length>0)
          {
            if(!default_key.Equals(sel_key)) Methods.objGenObjPropSync("OUTLINE");
          }

          defaults();
        }
      }
      else if(key == "x")
      {
        // The base point is shown and typed with its sign flipped. Seeding with the negated stored
        // value keeps it when getVal rejects the input, and the second negation stores it back
        // unchanged, so a stored x of -5 shows as 5.
        double x = -actual_base.x;

        // Example: a stored x of -5 shows as 5. Typing 12 gives x 12 here, and -12 is stored after
        // the negation below.
        tb_x.getVal(ref x);

        x = -x;

        // y and z of the stored base point are kept. The change goes into the template table for
        // this range, and defaults() then copies it into *OUTL* BASE.
        Main.cfgSet(new object[] {"*CPL_OUTLINE*", actual_id, "BASE", range}, new Point3d(x, actual_base.y, actual_base.z));
        defaults();
      }
      else if(key == "y")
      {
        double y = -actual_base.y;

        // Seeded with the negated stored y, so a rejected input stores the old y again.
        tb_y.getVal(ref y);

        y = -y;

        Main.cfgSet(new object[] {"*CPL_OUTLINE*", actual_id, "BASE", range}, new Point3d(actual_base.x, y, actual_base.z));
        defaults();
      }
      else if(    key == "sw1"
               || key == "sw2"
               || key == "sw3"
               || key == "sw4"
               || key == "sw5"
               || key == "sw6")
      {
	      // Keys are "sw1".."sw6", so the sixth character is the parameter number.
	      string nr = key.Substring(2,1);

		    // Example: a stored VAL of 30 for this range becomes -30. defaults() may then show the
		    // MINUSP label on the button.
		    double val = 0;

        // The sign toggle only negates an existing value for the current range; a parameter
        // without a value is left alone.
        if(Main.cfgGet(new object[] {"*CPL_OUTLINE*", actual_id, "PARM" + nr, "VAL", range}, ref val))
		    {
          Main.cfgSet(new object[] {"*CPL_OUTLINE*", actual_id, "PARM" + nr, "VAL", range}, -val);

          defaults();
        }
      }
      else if(    key == "parm1"
               || key == "parm2"
               || key == "parm3"
               || key == "parm4"
               || key == "parm5"
               || key == "parm6")
      {
        // Same order as the parameter arrays in defaults(), so PARMnr maps to tb[nr-1].
        cplTextBox[] tb = {tb_parm1, tb_parm2, tb_parm3, tb_parm4, tb_parm5, tb_parm6};

		    // Keys are "parm1".."parm6"; nr is the digit, and nr-1 indexes tb.
		    string nr = key.Substring(4,1);

		    // A template without this PARMn leaves the click without effect.
		    DataItem parm = Main.cfgGet(new object[] {"*CPL_OUTLINE*", actual_id, "PARM" + nr});

        if(parm != null)
		    {
          double val = 0;

          // VAL stays 0 when this range has no value. That 0 is the fallback for any rejected
          // input below.
          parm.get(new object[] {"VAL", range}, ref val);

		      string type = "";
		      parm.get("TYPE", ref type);

          // VALID defaults to 7 here, while defaults() uses 5 for the box it displays.
          int flags = 7;
          parm.get("VALID", ref flags);

          // The KWORD item maps keyword names to values. Its key list is the set of words accepted
          // as input.
          DataKey dat_key = new DataKey("KWORD");
          DataItem kword = parm.get(dat_key);

          keys = new object[0];
          if(kword!=null) kword.getKeyList(ref keys);

          double buf = val;

          // A box switched to string mode accepts either a keyword or a number. A keyword takes
          // its stored value; a number is checked by briefly switching the box to float with the
          // parameter's VALID flags, and the old value is kept if that check fails.
          if(tb[Convert.ToInt32(nr)-1].getEditType() == cplTextBox.type.kString)
          {
            // The text is trimmed before it is compared with the keyword names.
            string buf_string = tb[Convert.ToInt32(nr)-1].Text.Trim();

            if(CplArray.Contains<object>(keys, buf_string))
            {
              // The keyword's stored value replaces the number. Example: a keyword stored with 0
              // writes 0 for this range.
              if(kword!=null) kword.get(buf_string, ref buf);
            }
            else
            {
              // An empty box keeps buf at the old value, because buf was seeded with val.
              if(buf_string.Length>0)
              {
                // double.TryParse without a provider uses the current culture, so the decimal
                // separator follows the system settings.
                if(!double.TryParse(buf_string, out buf)) buf = val;

                cplEditProp ep = new cplEditProp();
                ep.format    = (lFormat)getFormat();
		            ep.type      = cplTextBox.type.kFloat;
		            ep.prec      = 2;
		            ep.flag      = flags;

		            tb[Convert.ToInt32(nr)-1].setEditFlags(ep);
		            // validateMe runs the box's own check with the float flags just set. Its valid
		            // flag decides whether the parsed number is kept.
		            tb[Convert.ToInt32(nr)-1].validateMe(tb[Convert.ToInt32(nr)-1], new System.ComponentModel.CancelEventArgs());
		            if(!tb[Convert.ToInt32(nr)-1].valid) buf  = val;

		            // The box goes back to string mode so that keywords can still be typed after
		            // the numeric check.
		            ep.type      = cplTextBox.type.kString;

		            tb[Convert.ToInt32(nr)-1].setEditFlags(ep);
              }
	          }
          }
          else
          {
            // On a failed read the previous value is stored back unchanged.
            if(!tb[Convert.ToInt32(nr)-1].getVal(ref buf)) buf = val;
          }

          // Template 21 keeps its parameter values in a different angle unit; defaults() converts
          // back with gRad, so these two calls must stay paired or the shown angle and the stored
          // value drift apart.
          if(actual_id == 21) buf = Main.gDeg(buf);

          // The value goes into the template table for the current range. defaults() copies it
          // into *OUTL* PARMn afterwards.
          Main.cfgSet(new object[] {"*CPL_OUTLINE*", actual_id, "PARM" + nr, "VAL", range}, buf);

          defaults();
		    }
      }
    }

    /// <summary>
    /// Dialogdefaults
    /// </summary>
    private void defaults()
    {
      // Set first and cleared at the end so the control updates below do not start action().
      m_defaults_is_running = true;

      // Same default of 15 as in action().
      int code = 15;
      Main.cfgGet(new object[] {"*OUTL*", "CODE"}, ref code);

      DataItem out_glob = null;
      out_glob = Main.cfgGet("*CPL_OUTLINE*");

      object[] keys = new object[0];
      if(out_glob!=null) out_glob.getKeyList(ref keys);

      int[] outl_id = new int[0];
      // Same filter and fallback as in action(); both must stay identical because cb_outl indexes
      // are turned back into IDs through this list.
      foreach(int key_id in keys)
      {
        int filter = -1;
        Main.cfgGet(new object[] {"*CPL_OUTLINE*", key_id, "CODE"}, ref filter);

        if(filter == (filter & code)) outl_id = CplArray.Append<int>(outl_id, key_id);
      }

      // A stale or missing ID is replaced by the first listed template, and that resolved ID is
      // written to *OUTL* further down.
      int id = -1;
      Main.cfgGet(new object[] {"*OUTL*", "ID"}, ref id);

      if(    !CplArray.Contains<int>(outl_id, id)
          &&  outl_id.Length>0) id = outl_id[0];

      int range = 1;
      Main.cfgGet(new object[] {"*OUTL*", "RANGE"}, ref range);

      // Stays at the origin when the template has no base point for this range.
      Point3d base_pt = Point3d.kOrigin;
      Main.cfgGet(new object[] {"*CPL_OUTLINE*", id, "BASE", range}, ref base_pt);

      // MAT
      string mat = ""; 
      // MAT is written back so image() and later steps always find a material.
      if(!Main.cfgGet(new object[] {"*OUTL*", "MAT"}, ref mat))
      {
        // Example: with no MAT stored, *OUTL* gets "SYSTEM" and the label shows matBez("SYSTEM").
        mat = "SYSTEM";
        Main.cfgSet(new object[] {"*OUTL*", "MAT"}, mat);
      }

      // DRAW
      string draw = "K";
      // DRAW defaults to "K" when *OUTL* has none.
      Main.cfgGet(new object[] {"*OUTL*", "DRAW"},   ref draw);

      // Only hatched display (S) enables the hatch button; an unknown DRAW value leaves both the
      // radios and the button as they were.
      if(draw == "K")
      {
        radio_k.Checked = true;
		    btn_hatch.Enabled = false;
      }
      else if(draw == "F")
      {
        radio_f.Checked = true;
		    btn_hatch.Enabled = false;
      }
      else if(draw == "S")
      {
        radio_s.Checked = true;
		    btn_hatch.Enabled = true;
      }

      // MAT
      lbl_mat.Text = Main.matBez(mat);

      // TYPE / ID / CODE / BASE

      Main.cfgSet(new object[] {"*OUTL*", "TYPE"}, "OUTLINE");
      // The resolved ID, filter code and base point are copied into *OUTL*, the object that
      // image() builds and draws.
      Main.cfgSet(new object[] {"*OUTL*", "ID"},   id);
      Main.cfgSet(new object[] {"*OUTL*", "CODE"}, code);
      Main.cfgSet(new object[] {"*OUTL*", "BASE"}, base_pt);

      // TXTGEN is copied only when the template defines it. Otherwise *OUTL* keeps any TXTGEN it
      // already had.
      int gen = 0;
      if(Main.cfgGet(new object[] {"*CPL_OUTLINE*", id, "TXTGEN"}, ref gen))
      {
        Main.cfgSet(new object[] {"*OUTL*", "TXTGEN"}, gen);
      }

        // Titel
      cb_outl.Items.Clear();

      foreach(int _id in outl_id)
      {
        string title = "";
        // LABEL serves as both message key and fallback text, so an unknown key shows the raw
        // label.
        Main.cfgGet(new object[] {"*CPL_OUTLINE*", _id, "LABEL"}, ref title);

        cb_outl.Items.Add(Main.getMsg(title, title));
      }

      // SelectedIndex is set only when the ID is in the list; otherwise the combo is left with no
      // selection.
      if(    CplArray.Contains<int>(outl_id, id)
          && outl_id.Length > CplArray.IndexOf<int>(outl_id, id))
      {
        cb_outl.SelectedIndex = CplArray.IndexOf<int>(outl_id, id);
      }

      // basepoint
      tb_x.setVal(-base_pt.x);
      tb_y.setVal(-base_pt.y);

      // parm
      string[]         parm_nr   = new string[] {"1", "2", "3", "4", "5", "6"};
      cplTextBox[]     parm_edit = new cplTextBox[] {tb_parm1, tb_parm2, tb_parm3, tb_parm4, tb_parm5, tb_parm6};
      Button[]         parm_sel  = new Button[] {btn_sw1,  btn_sw2,  btn_sw3,  btn_sw4,  btn_sw5,  btn_sw6};

      // Every parameter row is hidden first and only rows whose template defines PARMn are shown
      // again, so rows from a previous template never stay visible.
      foreach(var tb in parm_edit) tb.Visible = false;
      foreach(var sel in parm_sel ) sel .Visible = false ;

      for(int nr = 0;nr<parm_nr.Length;++nr)
      {
        // PARMn of the resolved template decides whether row nr is shown at all.
        DataItem parm = Main.cfgGet(new object[] {"*CPL_OUTLINE*", id, "PARM" + parm_nr[nr]});

	      if(parm != null)
	      {
          parm_edit[nr].Visible = true;

          string type = "";
		      parm.get("TYPE", ref type);

          string bem = "";
		      parm.get("BEM",  ref bem);

          double val = 0;

          // bStatus is false when this range has no VAL. The value then stays 0, and the type
          // branches below set no type.
          bool bStatus = parm.get(new object[] {"VAL", range}, ref val);
          
          DataKey dat_key = new DataKey("KWORD");
          DataItem kword = parm.get(dat_key);

          object[] key_list = new object[0];
          if(kword!=null) kword.getKeyList(ref key_list);

          string selected_key = "";
          bool bNegative = val<0.0;
          string minus_label = "";
          // bLabel only records whether MINUSP exists. The text is read again below when it is
          // needed.
          bool bLabel  = parm.get("MINUSP",ref minus_label);

          string label = "";
          // MINUSP replaces the label only for a negative value that was read successfully.
          if(bStatus && bNegative && bLabel)
          {
		        parm.get("MINUSP", ref label);
          }
          else
          {
            parm.get("LABEL", ref label);
          }

          parm_sel[nr].Visible = true;
          parm_sel[nr].Enabled = true;

          parm_sel[nr].Text    = Main.getMsg(label, label);

          // Every keyword is checked, so with two keywords of equal value the later one in the key
          // list wins.
          for(int ct = 0;ct<key_list.Length;++ct)
          { 
              double key_val = 0.0;
              // A value equal to a keyword's value is shown as that keyword instead of a number.
              if(kword!=null && kword.get(key_list[ct], ref key_val) && val == key_val) selected_key = ((string)key_list[ct]);
          }

          cplEditProp ep = new cplEditProp();
          int fl = 5;
		      parm.get("VALID", ref fl);
          // Bit 64 is always added to the parameter's VALID flags, which default to 5 when VALID
          // is absent.
          ep.flag = fl | 64;

          // The parameter boxes use display distance units, unlike tb_x and tb_y, which are set up
          // in DlgInit().
          ep.baseUnits = lUnit.kDisplayDist;
          bool status = false;

          // A keyword match skips the type setup. The box then gets the keyword as its text
          // instead of a number.
          if(selected_key.Length > 0)
          {
            status       = true;
          }
          else if(bStatus && type == "A")
          {
		        ep.type      = cplTextBox.type.kAngle;
            ep.prec      = 2;
            // Counterpart of the gDeg conversion in action() for template 21.
            if(id == 21) val = Main.gRad(val);
          }
          else if(bStatus && type == "I")
          {
		        ep.type      = cplTextBox.type.kInt;
            ep.prec      = 0;
          }
          else
          {
            if(bStatus)
            {
              ep.type      = cplTextBox.type.kFloat;
              ep.prec      = 2;
            }
          }

          ep.format       = (lFormat)getFormat();

				  parm_edit[nr].setEditFlags(ep);

          if(!status)
          {
            // The number is written only when one of the numeric types was chosen above.
            if(    ep.type == cplTextBox.type.kFloat
                || ep.type == cplTextBox.type.kInt
                || ep.type == cplTextBox.type.kAngle)   parm_edit[nr].setVal(val);
				      
            // Templates with keywords keep the box in string mode after the number is set, so
            // either a keyword or a number can be entered.
            if(key_list.Length>0)
            {
              ep.type = cplTextBox.type.kString;
              parm_edit[nr].setEditFlags(ep);
            }
          }
          else parm_edit[nr].Text = selected_key;

          // set value
          val = 0;
          if(parm.get(new object[] {"VAL", range}, ref val))
          {
            // OUTLINE
            Main.cfgSet(new object[] {"*OUTL*", "PARM" + parm_nr[nr]}, val);
          }
        }
        else
        {
          parm_edit[nr].Visible = false;

          // A missing parameter is cleared in *OUTL* so that image() does not pass a value left
          // over from the previous template.
          Main.cfgSet(new object[] {"*OUTL*", "PARM" + parm_nr[nr]}, null);
          parm_sel [nr].Visible = false;
        }
      }

      // A RANGE outside 1 to 4 leaves the range buttons as they were.
      if(range == 1)        btn_range1.Checked = true;
      else if(range == 2)   btn_range2.Checked = true;
      else if(range == 3)   btn_range3.Checked = true;
      else if(range == 4)   btn_range4.Checked = true;

      // The preview is built from *OUTL* after all of its fields have been written above.
      image(Main.cfgGet("*OUTL*"));

      // Cleared only at the very end, after image() has finished, so a message box shown there
      // cannot cause feedback into action().
      m_defaults_is_running = false;
    }

    /// <summary>
    /// Bild aktualisieren
    /// </summary>
    /// <param name="gen"></param>
    private void image(DataItem gen)
    {
      // No *OUTL* entry means nothing is cleared and nothing is drawn.
      if(gen == null) return;

      // The previous picture is cleared before any check, so an invalid outline leaves only the
      // reference point.
      dp_img.gdx().clear();
      
      // The regenerated object is read below. The return value of objGen is not checked here.
      Main.objGen(ref gen);

      Point3d base_pt = Point3d.kOrigin;
      // Base point of the object, passed to gOutline as a vector offset.
      gen.get("BASE", ref base_pt);

      int id = -1;
      gen.get("ID", ref id);

      string mat = "";
      gen.get("MAT", ref mat);

      double[] values = new double[0];
      double value    = 0.0;

      // Reads PARM1 to PARM6 from the object in order.
      for(int nr = 0;nr<6;++nr)
      {
        string parm = "PARM" + (nr+1).ToString();
        // Only parameters that exist are appended, so values holds no gaps; PARM1 and PARM3
        // without PARM2 give a two-element array.
        if(gen.get(parm, ref value)) values = CplArray.Append<double>(values, value);
      }

      // DRAW is read from the configuration entry, not from the generated object.
      string draw = "K";
      Main.cfgGet(new object[] {"*OUTL*", "DRAW"},   ref draw);

      // colors
      string con_color = "0";
      string fil_color = "0";

      Cpl_Net.Color cCon_color = new Cpl_Net.Color();
      Cpl_Net.Color cFil_color = new Cpl_Net.Color();

      LayerMgr pLayerMgr = new LayerMgr();
      LayerProp pProp    = new LayerProp();
      
      // Note that the PART_CON color goes to cCon_color through fil_color, and PART_FILL to
      // cFil_color through con_color.
      gen.get("PART_CON", ref fil_color);
      // The layer properties are looked up by the part's name. When the lookup fails, the color
      // keeps its default.
      if(pLayerMgr.physLayerPropGet(fil_color, ref pProp)) cCon_color.setColorIndex(pProp.color().colorIndex());

      gen.get("PART_FILL", ref con_color);
      if(pLayerMgr.physLayerPropGet(con_color, ref pProp)) cFil_color.setColorIndex(pProp.color().colorIndex());

      // Pattern, scale and angle are filled only from the HPNAME, HPSCALE and HPANG keys that
      // exist. Missing keys keep the HatchPropGdx defaults.
      HatchPropGdx hatch_prop = new HatchPropGdx();
      gen.get("HPNAME", ref hatch_prop.pattern);
      gen.get("HPSCALE", ref hatch_prop.scale);
      gen.get("HPANG", ref hatch_prop.angle);

      uint gdx_img = 1024u;
      Cpl_Net.Color layer = new Cpl_Net.Color();
      layer.setColorIndex(7);
      // The reference point is drawn in color index 7 before the outline.
      dp_img.gdx().imagePt(null, gdx_img, Point3d.kOrigin, layer);

      gdx_img = 0u;
      // The vertices come from the template ID, the base offset and the packed values. A shift in
      // values moves each later parameter one slot forward.
      VertexArray  outline = Main.gOutline(id, base_pt.asVector(), values);

      bool status = false;
      // An empty outline leaves status false and is reported as invalid, the same as one with a
      // NaN coordinate or bulge.
      if(outline.len()>0)
      {
        // Example: with three vertices where the second has a NaN bulge, the loop stops at that
        // vertex and status stays false.
        for(int ct=0;ct<outline.len();++ct)
        { 
          Vertex  k = outline.getVertex(ct);
          Point3d p1 = k.p1;
          Point3d p2 = k.p2;

          status =    !double.IsNaN(p1.x)
                   && !double.IsNaN(p1.y)
                   && !double.IsNaN(p1.z)
                   && !double.IsNaN(p2.x)
                   && !double.IsNaN(p2.y)
                   && !double.IsNaN(p2.z)
                   && !double.IsNaN(k.bulg);

          if(!status) break;
        }
      }

      if(status)
      {
        dp_img.Enabled = true;

        switch(draw)
        {
          // Preview style per DRAW: K gives 16, S gives 18, anything else, including F, gives 17.
          case "K":  gdx_img = 16u; break;
          case "S":  gdx_img = 18u; break;
          default :  gdx_img = 17u; break;
        }
        // The outline is drawn as a region with the contour color, the fill color and the hatch
        // settings in the style chosen above.
        dp_img.gdx().imageReg(null, gdx_img, new Vertex2Array(outline), cCon_color, null, null, 1.0, 0, cFil_color, hatch_prop);

      }
      else
      {
        string message = Main.getMsg("ATH_CS_OUTL_006", "Kontur ungültig");

        // An invalid outline disables the preview and shows a warning; zoomExtents still runs
        // afterwards.
        dp_img.BackColor = System.Drawing.Color.Transparent;
        dp_img.Enabled = false;

        // The warning is modal. Since defaults() runs after every change, it appears again each
        // time an invalid outline is redrawn.
        System.Windows.Forms.MessageBox.Show(message, "ATHENA", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
      }
      // Runs in both cases, so the view always fits what was drawn, even if that is only the
      // reference point.
      dp_img.zoomExtents();
    }

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose( bool disposing )
    {
      // The designer container is released only on an explicit Dispose. The base form then
      // releases the rest.
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlineDlg));
      this.gb2 = new System.Windows.Forms.GroupBox();
      this.lbl_mat = new System.Windows.Forms.Label();
      this.cb_outl = new System.Windows.Forms.ComboBox();
      this.btn_codes = new System.Windows.Forms.Button();
      this.btn_mat = new System.Windows.Forms.Button();
      this.btn_range4 = new System.Windows.Forms.RadioButton();
      this.btn_range3 = new System.Windows.Forms.RadioButton();
      this.btn_range2 = new System.Windows.Forms.RadioButton();
      this.btn_range1 = new System.Windows.Forms.RadioButton();
      this.lbl1 = new System.Windows.Forms.Label();
      this.gb3 = new System.Windows.Forms.GroupBox();
      this.lbl3 = new System.Windows.Forms.Label();
      this.tb_y = new SolriNia.Controls.cplTextBox();
      this.lbl2 = new System.Windows.Forms.Label();
      this.tb_x = new SolriNia.Controls.cplTextBox();
      this.gb4 = new System.Windows.Forms.GroupBox();
      this.tb_parm6 = new SolriNia.Controls.cplTextBox();
      this.btn_sw6 = new System.Windows.Forms.Button();
      this.tb_parm5 = new SolriNia.Controls.cplTextBox();
      this.btn_sw5 = new System.Windows.Forms.Button();
      this.tb_parm4 = new SolriNia.Controls.cplTextBox();
      this.btn_sw4 = new System.Windows.Forms.Button();
      this.tb_parm3 = new SolriNia.Controls.cplTextBox();
      this.btn_sw3 = new System.Windows.Forms.Button();
      this.tb_parm2 = new SolriNia.Controls.cplTextBox();
      this.btn_sw2 = new System.Windows.Forms.Button();
      this.tb_parm1 = new SolriNia.Controls.cplTextBox();
      this.btn_sw1 = new System.Windows.Forms.Button();
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.btn_hatch = new SolriNia.Controls.CplHatchButton();
      this.btn_layer = new SolriNia.Controls.CplLayerButton();
      this.radio_s = new System.Windows.Forms.RadioButton();
      this.radio_f = new System.Windows.Forms.RadioButton();
      this.radio_k = new System.Windows.Forms.RadioButton();
      this.dp_img = new SolriNia.Controls.CplDisplayImage();
      this.panel4.SuspendLayout();
      this.gb2.SuspendLayout();
      this.gb3.SuspendLayout();
      this.gb4.SuspendLayout();
      this.gb1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(377, 450);
      this.panel4.TabIndex = 0;
      // 
      // gb2
      // 
      this.gb2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gb2.Controls.Add(this.lbl_mat);
      this.gb2.Controls.Add(this.cb_outl);
      this.gb2.Controls.Add(this.btn_codes);
      this.gb2.Controls.Add(this.btn_mat);
      this.gb2.Controls.Add(this.btn_range4);
      this.gb2.Controls.Add(this.btn_range3);
      this.gb2.Controls.Add(this.btn_range2);
      this.gb2.Controls.Add(this.btn_range1);
      this.gb2.Controls.Add(this.lbl1);
      this.gb2.Location = new System.Drawing.Point(341, 12);
      this.gb2.Name = "gb2";
      this.gb2.Size = new System.Drawing.Size(265, 147);
      this.gb2.TabIndex = 2;
      this.gb2.TabStop = false;
      this.gb2.Text = "Auswahl";
      // 
      // lbl_mat
      // 
      this.lbl_mat.AutoSize = true;
      this.lbl_mat.Location = new System.Drawing.Point(144, 116);
      this.lbl_mat.Name = "lbl_mat";
      this.lbl_mat.Size = new System.Drawing.Size(28, 13);
      this.lbl_mat.TabIndex = 8;
      this.lbl_mat.Text = "XXX";
      // 
      // cb_outl
      // 
      this.cb_outl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_outl.FormattingEnabled = true;
      this.cb_outl.Location = new System.Drawing.Point(20, 84);
      this.cb_outl.Name = "cb_outl";
      this.cb_outl.Size = new System.Drawing.Size(228, 21);
      this.cb_outl.TabIndex = 6;
      this.cb_outl.SelectedIndexChanged += new System.EventHandler(this.cb_outl_SelectedIndexChanged);
      // 
      // btn_codes
      // 
      this.btn_codes.Location = new System.Drawing.Point(19, 55);
      this.btn_codes.Name = "btn_codes";
      this.btn_codes.Size = new System.Drawing.Size(100, 23);
      this.btn_codes.TabIndex = 5;
      this.btn_codes.Tag = "";
      this.btn_codes.Text = "Filter...";
      this.btn_codes.UseVisualStyleBackColor = true;
      this.btn_codes.Click += new System.EventHandler(this.btn_codes_Click);
      // 
      // btn_mat
      // 
      this.btn_mat.Location = new System.Drawing.Point(20, 111);
      this.btn_mat.Name = "btn_mat";
      this.btn_mat.Size = new System.Drawing.Size(100, 23);
      this.btn_mat.TabIndex = 7;
      this.btn_mat.Tag = "";
      this.btn_mat.Text = "Material...";
      this.btn_mat.UseVisualStyleBackColor = true;
      this.btn_mat.Click += new System.EventHandler(this.btn_mat_Click);
      // 
      // btn_range4
      // 
      this.btn_range4.Appearance = System.Windows.Forms.Appearance.Button;
      this.btn_range4.Location = new System.Drawing.Point(208, 21);
      this.btn_range4.Name = "btn_range4";
      this.btn_range4.Size = new System.Drawing.Size(40, 23);
      this.btn_range4.TabIndex = 4;
      this.btn_range4.Text = "1000";
      this.btn_range4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btn_range4.UseVisualStyleBackColor = true;
      this.btn_range4.Click += new System.EventHandler(this.btn_range4_Click);
      // 
      // btn_range3
      // 
      this.btn_range3.Appearance = System.Windows.Forms.Appearance.Button;
      this.btn_range3.Location = new System.Drawing.Point(162, 21);
      this.btn_range3.Name = "btn_range3";
      this.btn_range3.Size = new System.Drawing.Size(40, 23);
      this.btn_range3.TabIndex = 3;
      this.btn_range3.Text = "100";
      this.btn_range3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btn_range3.UseVisualStyleBackColor = true;
      this.btn_range3.Click += new System.EventHandler(this.btn_range3_Click);
      // 
      // btn_range2
      // 
      this.btn_range2.Appearance = System.Windows.Forms.Appearance.Button;
      this.btn_range2.Location = new System.Drawing.Point(116, 21);
      this.btn_range2.Name = "btn_range2";
      this.btn_range2.Size = new System.Drawing.Size(40, 23);
      this.btn_range2.TabIndex = 2;
      this.btn_range2.Text = "10";
      this.btn_range2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btn_range2.UseVisualStyleBackColor = true;
      this.btn_range2.Click += new System.EventHandler(this.btn_range2_Click);
      // 
      // btn_range1
      // 
      this.btn_range1.Appearance = System.Windows.Forms.Appearance.Button;
      this.btn_range1.Location = new System.Drawing.Point(70, 21);
      this.btn_range1.Name = "btn_range1";
      this.btn_range1.Size = new System.Drawing.Size(40, 23);
      this.btn_range1.TabIndex = 1;
      this.btn_range1.Text = "1";
      this.btn_range1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.btn_range1.UseVisualStyleBackColor = true;
      this.btn_range1.Click += new System.EventHandler(this.btn_range1_Click);
      // 
      // lbl1
      // 
      this.lbl1.AutoSize = true;
      this.lbl1.Location = new System.Drawing.Point(16, 26);
      this.lbl1.Name = "lbl1";
      this.lbl1.Size = new System.Drawing.Size(43, 13);
      this.lbl1.TabIndex = 0;
      this.lbl1.Text = "Bereich";
      // 
      // gb3
      // 
      this.gb3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gb3.Controls.Add(this.lbl3);
      this.gb3.Controls.Add(this.tb_y);
      this.gb3.Controls.Add(this.lbl2);
      this.gb3.Controls.Add(this.tb_x);
      this.gb3.Location = new System.Drawing.Point(341, 165);
      this.gb3.Name = "gb3";
      this.gb3.Size = new System.Drawing.Size(265, 55);
      this.gb3.TabIndex = 3;
      this.gb3.TabStop = false;
      this.gb3.Tag = "";
      this.gb3.Text = "Basispunkt";
      // 
      // lbl3
      // 
      this.lbl3.AutoSize = true;
      this.lbl3.Location = new System.Drawing.Point(144, 22);
      this.lbl3.Name = "lbl3";
      this.lbl3.Size = new System.Drawing.Size(14, 13);
      this.lbl3.TabIndex = 2;
      this.lbl3.Tag = "";
      this.lbl3.Text = "Y";
      // 
      // tb_y
      // 
      this.tb_y.Location = new System.Drawing.Point(167, 19);
      this.tb_y.Name = "tb_y";
      this.tb_y.Size = new System.Drawing.Size(81, 20);
      this.tb_y.TabIndex = 3;
      this.tb_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_y.Validating += new System.ComponentModel.CancelEventHandler(this.tb_y_Validating);
      // 
      // lbl2
      // 
      this.lbl2.AutoSize = true;
      this.lbl2.Location = new System.Drawing.Point(16, 22);
      this.lbl2.Name = "lbl2";
      this.lbl2.Size = new System.Drawing.Size(14, 13);
      this.lbl2.TabIndex = 0;
      this.lbl2.Tag = "";
      this.lbl2.Text = "X";
      // 
      // tb_x
      // 
      this.tb_x.Location = new System.Drawing.Point(39, 19);
      this.tb_x.Name = "tb_x";
      this.tb_x.Size = new System.Drawing.Size(81, 20);
      this.tb_x.TabIndex = 1;
      this.tb_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_x.Validating += new System.ComponentModel.CancelEventHandler(this.tb_x_Validating);
      // 
      // gb4
      // 
      this.gb4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gb4.Controls.Add(this.tb_parm6);
      this.gb4.Controls.Add(this.btn_sw6);
      this.gb4.Controls.Add(this.tb_parm5);
      this.gb4.Controls.Add(this.btn_sw5);
      this.gb4.Controls.Add(this.tb_parm4);
      this.gb4.Controls.Add(this.btn_sw4);
      this.gb4.Controls.Add(this.tb_parm3);
      this.gb4.Controls.Add(this.btn_sw3);
      this.gb4.Controls.Add(this.tb_parm2);
      this.gb4.Controls.Add(this.btn_sw2);
      this.gb4.Controls.Add(this.tb_parm1);
      this.gb4.Controls.Add(this.btn_sw1);
      this.gb4.Location = new System.Drawing.Point(340, 226);
      this.gb4.Name = "gb4";
      this.gb4.Size = new System.Drawing.Size(266, 218);
      this.gb4.TabIndex = 4;
      this.gb4.TabStop = false;
      this.gb4.Text = "Parameter";
      // 
      // tb_parm6
      // 
      this.tb_parm6.Location = new System.Drawing.Point(167, 177);
      this.tb_parm6.Name = "tb_parm6";
      this.tb_parm6.Size = new System.Drawing.Size(81, 20);
      this.tb_parm6.TabIndex = 11;
      this.tb_parm6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm6.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm6_Validating);
      // 
      // btn_sw6
      // 
      this.btn_sw6.Location = new System.Drawing.Point(19, 175);
      this.btn_sw6.Name = "btn_sw6";
      this.btn_sw6.Size = new System.Drawing.Size(138, 23);
      this.btn_sw6.TabIndex = 10;
      this.btn_sw6.Tag = "";
      this.btn_sw6.Text = "button6";
      this.btn_sw6.UseVisualStyleBackColor = true;
      this.btn_sw6.Click += new System.EventHandler(this.btn_sw6_Click);
      // 
      // tb_parm5
      // 
      this.tb_parm5.Location = new System.Drawing.Point(167, 148);
      this.tb_parm5.Name = "tb_parm5";
      this.tb_parm5.Size = new System.Drawing.Size(81, 20);
      this.tb_parm5.TabIndex = 9;
      this.tb_parm5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm5.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm5_Validating);
      // 
      // btn_sw5
      // 
      this.btn_sw5.Location = new System.Drawing.Point(19, 146);
      this.btn_sw5.Name = "btn_sw5";
      this.btn_sw5.Size = new System.Drawing.Size(138, 23);
      this.btn_sw5.TabIndex = 8;
      this.btn_sw5.Tag = "";
      this.btn_sw5.Text = "button5";
      this.btn_sw5.UseVisualStyleBackColor = true;
      this.btn_sw5.Click += new System.EventHandler(this.btn_sw5_Click);
      // 
      // tb_parm4
      // 
      this.tb_parm4.Location = new System.Drawing.Point(167, 119);
      this.tb_parm4.Name = "tb_parm4";
      this.tb_parm4.Size = new System.Drawing.Size(81, 20);
      this.tb_parm4.TabIndex = 7;
      this.tb_parm4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm4.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm4_Validating);
      // 
      // btn_sw4
      // 
      this.btn_sw4.Location = new System.Drawing.Point(19, 117);
      this.btn_sw4.Name = "btn_sw4";
      this.btn_sw4.Size = new System.Drawing.Size(138, 23);
      this.btn_sw4.TabIndex = 6;
      this.btn_sw4.Tag = "";
      this.btn_sw4.Text = "button4";
      this.btn_sw4.UseVisualStyleBackColor = true;
      this.btn_sw4.Click += new System.EventHandler(this.btn_sw4_Click);
      // 
      // tb_parm3
      // 
      this.tb_parm3.Location = new System.Drawing.Point(167, 90);
      this.tb_parm3.Name = "tb_parm3";
      this.tb_parm3.Size = new System.Drawing.Size(81, 20);
      this.tb_parm3.TabIndex = 5;
      this.tb_parm3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm3.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm3_Validating);
      // 
      // btn_sw3
      // 
      this.btn_sw3.Location = new System.Drawing.Point(19, 88);
      this.btn_sw3.Name = "btn_sw3";
      this.btn_sw3.Size = new System.Drawing.Size(138, 23);
      this.btn_sw3.TabIndex = 4;
      this.btn_sw3.Tag = "";
      this.btn_sw3.Text = "button3";
      this.btn_sw3.UseVisualStyleBackColor = true;
      this.btn_sw3.Click += new System.EventHandler(this.btn_sw3_Click);
      // 
      // tb_parm2
      // 
      this.tb_parm2.Location = new System.Drawing.Point(167, 61);
      this.tb_parm2.Name = "tb_parm2";
      this.tb_parm2.Size = new System.Drawing.Size(81, 20);
      this.tb_parm2.TabIndex = 3;
      this.tb_parm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm2.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm2_Validating);
      // 
      // btn_sw2
      // 
      this.btn_sw2.Location = new System.Drawing.Point(19, 59);
      this.btn_sw2.Name = "btn_sw2";
      this.btn_sw2.Size = new System.Drawing.Size(138, 23);
      this.btn_sw2.TabIndex = 2;
      this.btn_sw2.Tag = "";
      this.btn_sw2.Text = "button2";
      this.btn_sw2.UseVisualStyleBackColor = true;
      this.btn_sw2.Click += new System.EventHandler(this.btn_sw2_Click);
      // 
      // tb_parm1
      // 
      this.tb_parm1.Location = new System.Drawing.Point(167, 32);
      this.tb_parm1.Name = "tb_parm1";
      this.tb_parm1.Size = new System.Drawing.Size(81, 20);
      this.tb_parm1.TabIndex = 1;
      this.tb_parm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tb_parm1.Validating += new System.ComponentModel.CancelEventHandler(this.tb_parm1_Validating);
      // 
      // btn_sw1
      // 
      this.btn_sw1.Location = new System.Drawing.Point(19, 30);
      this.btn_sw1.Name = "btn_sw1";
      this.btn_sw1.Size = new System.Drawing.Size(138, 23);
      this.btn_sw1.TabIndex = 0;
      this.btn_sw1.Tag = "";
      this.btn_sw1.Text = "button1";
      this.btn_sw1.UseVisualStyleBackColor = true;
      this.btn_sw1.Click += new System.EventHandler(this.btn_sw1_Click);
      // 
      // gb1
      // 
      this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.gb1.Controls.Add(this.btn_hatch);
      this.gb1.Controls.Add(this.btn_layer);
      this.gb1.Controls.Add(this.radio_s);
      this.gb1.Controls.Add(this.radio_f);
      this.gb1.Controls.Add(this.radio_k);
      this.gb1.Location = new System.Drawing.Point(12, 312);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(320, 132);
      this.gb1.TabIndex = 1;
      this.gb1.TabStop = false;
      this.gb1.Text = "Darstellung";
      // 
      // btn_hatch
      // 
      this.btn_hatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btn_hatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btn_hatch.Image = ((System.Drawing.Image)(resources.GetObject("btn_hatch.Image")));
      this.btn_hatch.Location = new System.Drawing.Point(256, 70);
      this.btn_hatch.Margin = new System.Windows.Forms.Padding(1);
      this.btn_hatch.Name = "btn_hatch";
      this.btn_hatch.Size = new System.Drawing.Size(50, 50);
      this.btn_hatch.TabIndex = 4;
      this.btn_hatch.TabStop = true;
      this.btn_hatch.UseVisualStyleBackColor = true;
      this.btn_hatch.Click += new System.EventHandler(this.btn_hatch_CheckedChanged);
      // 
      // btn_layer
      // 
      this.btn_layer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btn_layer.Image = ((System.Drawing.Image)(resources.GetObject("btn_layer.Image")));
      this.btn_layer.Location = new System.Drawing.Point(256, 18);
      this.btn_layer.Margin = new System.Windows.Forms.Padding(1);
      this.btn_layer.Name = "btn_layer";
      this.btn_layer.Size = new System.Drawing.Size(50, 50);
      this.btn_layer.TabIndex = 3;
      this.btn_layer.TabStop = true;
      this.btn_layer.UseVisualStyleBackColor = true;
      this.btn_layer.Click += new System.EventHandler(this.btn_layer_CheckedChanged);
      // 
      // radio_s
      // 
      this.radio_s.AutoSize = true;
      this.radio_s.Location = new System.Drawing.Point(28, 81);
      this.radio_s.Name = "radio_s";
      this.radio_s.Size = new System.Drawing.Size(73, 17);
      this.radio_s.TabIndex = 2;
      this.radio_s.TabStop = true;
      this.radio_s.Text = "Schraffiert";
      this.radio_s.UseVisualStyleBackColor = true;
      this.radio_s.CheckedChanged += new System.EventHandler(this.radio_s_CheckedChanged);
      // 
      // radio_f
      // 
      this.radio_f.AutoSize = true;
      this.radio_f.Location = new System.Drawing.Point(28, 58);
      this.radio_f.Name = "radio_f";
      this.radio_f.Size = new System.Drawing.Size(55, 17);
      this.radio_f.TabIndex = 1;
      this.radio_f.TabStop = true;
      this.radio_f.Text = "Gefüllt";
      this.radio_f.UseVisualStyleBackColor = true;
      this.radio_f.CheckedChanged += new System.EventHandler(this.radio_f_CheckedChanged);
      // 
      // radio_k
      // 
      this.radio_k.AutoSize = true;
      this.radio_k.Location = new System.Drawing.Point(28, 35);
      this.radio_k.Name = "radio_k";
      this.radio_k.Size = new System.Drawing.Size(56, 17);
      this.radio_k.TabIndex = 0;
      this.radio_k.TabStop = true;
      this.radio_k.Text = "Kontur";
      this.radio_k.UseVisualStyleBackColor = true;
      this.radio_k.CheckedChanged += new System.EventHandler(this.radio_k_CheckedChanged);
      // 
      // dp_img
      // 
      this.dp_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.dp_img.BackColor = System.Drawing.SystemColors.Control;
      this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
      this.dp_img.Location = new System.Drawing.Point(12, 12);
      this.dp_img.Name = "dp_img";
      this.dp_img.Size = new System.Drawing.Size(321, 291);
      this.dp_img.TabIndex = 5;
      this.dp_img.TabStop = false;
      // 
      // OutlineDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(614, 482);
      this.Controls.Add(this.gb1);
      this.Controls.Add(this.dp_img);
      this.Controls.Add(this.gb4);
      this.Controls.Add(this.gb3);
      this.Controls.Add(this.gb2);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(630, 518);
      this.Name = "AthOutlineDlg";
      this.Text = "Kontur";
      this.Controls.SetChildIndex(this.gb2, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.gb3, 0);
      this.Controls.SetChildIndex(this.gb4, 0);
      this.Controls.SetChildIndex(this.dp_img, 0);
      this.Controls.SetChildIndex(this.gb1, 0);
      this.panel4.ResumeLayout(false);
      this.gb2.ResumeLayout(false);
      this.gb2.PerformLayout();
      this.gb3.ResumeLayout(false);
      this.gb3.PerformLayout();
      this.gb4.ResumeLayout(false);
      this.gb4.PerformLayout();
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
