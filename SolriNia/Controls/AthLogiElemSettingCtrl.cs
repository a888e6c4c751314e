/*
 * Keeps the element settings in the "*LOGI_ELEM*" configuration entry in step with a panel of
 * controls, and asks a host to refresh a preview. Each control event turns into one string key for
 * ath_logi_elem_setting_action. That method either writes a value with Main.cfgSet or opens a
 * dialog, and it raises UpdateImage only when an ORIG element exists.
 * ath_logi_elem_setting_defaults goes the other way. It combines the config, the *DIM_LDR* entry,
 * drawing system variables and the ORIG drawing's directories into control states, then picks one
 * of three preview events. The two methods share m_defaults_is_running, so the many Checked
 * assignments during a load do not write back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Controls
{
  /// <summary>
  /// Settings panel for generated elements, backed by the "*LOGI_ELEM*" config entry. Each control
  /// change is routed through ath_logi_elem_setting_action with a string key, and
  /// ath_logi_elem_setting_defaults loads the stored values back into the controls.
  /// </summary>
  public class AthLogiElemSettingCtrl : CplDlgModul
  {
    /// <summary>
    /// Only ath_logi_elem_setting_defaults sets this flag, and ath_logi_elem_setting_action returns
    /// at once while it is true. It starts false, so any change made before the first load is
    /// written to the config.
    /// </summary>
    bool m_defaults_is_running = false;
    /// <summary>
    /// Only builds and wires the controls and reads no config, so the controls keep their designer
    /// state until ath_logi_elem_setting_defaults is called.
    /// </summary>
    public AthLogiElemSettingCtrl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The handler does not read Checked, so this radio sends "2D" both when it becomes checked and
    /// when it becomes unchecked. Both radios share one group box, so selecting one unchecks the
    /// other and raises both handlers.
    /// </summary>
    private void radio_2D2_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("2D");
    }

    private void radio_3D2_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("3D");
    }

    private void chk_is_symbol_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("is_symbol");
    }

    private void btn_layer_Click(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("layer");
    }

    private void chk_is_dim_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("is_dim");
    }

    private void chk_is_elem_label_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("is_elem_label");
    }

    private void chk_is_panel_label_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("is_panel_label");
    }

    /// <summary>
    /// Of the checkbox keys, only this one also reloads the whole panel after storing its value.
    /// </summary>
    private void AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("is_bar_label");
    }

    /// <summary>
    /// ath_logi_elem_setting_defaults enables this button only while an ORIG element exists and bar
    /// labels are on.
    /// </summary>
    private void AthLogiElemSettingCtrl_btn_elem_label_bar_Click(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("bar_label");
    }

    /// <summary>
    /// Whatever the text generator dialog returns, no preview or reload follows.
    /// </summary>
    private void btn_txtgen_Click(object sender, EventArgs e)
    {
      ath_logi_elem_setting_action("txtgen");
    }

    /// <summary>
    /// Applies one UI change to the config. The keys are "2D", "3D", "is_symbol", "layer",
    /// "is_dim", "is_elem_label", "is_panel_label", "is_bar_label", "bar_label" and "txtgen"; any
    /// other key only reads the config. A missing config entry becomes an empty DataItem, so
    /// hasOrig is then false and no preview is requested.
    /// </summary>
    public void ath_logi_elem_setting_action(string key)
    {
      // Setting Checked in ath_logi_elem_setting_defaults fires CheckedChanged. Without this
      // guard, loading the panel would write every loaded value straight back to the config.
      if (m_defaults_is_running) return;

      // The whole entry is read once, to find ORIG and to serve as the base of the symbol preview.
      // The cfgSet writes below use a two-part path and do not change this local copy.
      DataItem di = Main.cfgGet("*LOGI_ELEM*");
      if (di == null) di = new DataItem();
      Ename orig = new Ename();
      // orig is filled only when ORIG is present. Without it, no branch below raises UpdateImage.
      bool hasOrig = di.get("ORIG", ref orig);

      if (key == "2D")
      {
        // 2D stores null rather than 0. Defaults reads SOLID as a bool that starts false, so a
        // missing value also selects 2D.
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, null);
      }
      else
      if (key == "3D")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "SOLID" }, 1);
      }
      else
      if (key == "is_symbol")
      {
        // SYMBOL is stored as 1 or 0 from the checkbox, and defaults reads it back into a bool to
        // set the same checkbox.
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "SYMBOL" }, (AthLogiElemSettingCtrl_chk_is_symbol.Checked ? 1 : 0));
        // The local copy also gets the new SYMBOL value, because di was read before the cfgSet
        // above and the preview must show the new state.
        di.set("SYMBOL", (AthLogiElemSettingCtrl_chk_is_symbol.Checked ? 1 : 0));
        if (hasOrig)
        {
          // do_image gates only the preview; the config write above happens either way.
          if (do_image == true)
          {
            // The preview receives a copy with MTX cleared; di itself keeps its MTX.
            DataItem newDi = new DataItem(di);
            newDi.set("MTX", null);
            if (UpdateImage != null) UpdateImage(this, orig, newDi);
          }
        }
      }
      else
      if (key == "layer")
      {
        // The CFG pointer is opened read-write on the same entry for the dialog. The using block
        // disposes it when the branch ends, whether or not the dialog returns true.
        using (DtaFilePointer defaults = DtaFilePointer.open(DtaType.CFG, DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
        {
          // Only a true result from the dialog triggers the reread and the preview; otherwise
          // nothing runs after the dialog.
          if (AthLogiElemSettingCtrl_btn_layer.openDlg("LOGI_ELEM", defaults) == true)
          {
            // Reread after the dialog so the preview uses the layers the dialog just wrote. This
            // replaces di, including the SYMBOL change above.
            di = new DataItem();
            di = Main.cfgGet("*LOGI_ELEM*");
            if (hasOrig)
            {
              if (do_image == true)
              {
                DataItem newDi = new DataItem(di);
                newDi.set("MTX", null);
                if (UpdateImage != null) UpdateImage(this, orig, newDi);
              }
            }
          }
        }
      }
      else
      if (key == "is_dim")
      {
        // This branch, like the IS_ELEM_LABEL and IS_PANEL_LABEL branches, only stores 1 or 0.
        // None of them requests a preview or reloads the panel.
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_DIM" }, (AthLogiElemSettingCtrl_chk_is_dim.Checked ? 1 : 0));
      }
      else
      if (key == "is_elem_label")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_ELEM_LABEL" }, (AthLogiElemSettingCtrl_chk_is_elem_label.Checked ? 1 : 0));
      }
      else
      if (key == "is_panel_label")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_PANEL_LABEL" }, (AthLogiElemSettingCtrl_chk_is_panel_label.Checked ? 1 : 0));
      }
      else
      if (key == "is_bar_label")
      {
        Main.cfgSet(new object[] { "*LOGI_ELEM*", "IS_BAR_LABEL" }, (AthLogiElemSettingCtrl_chk_is_bar_label.Checked ? 1 : 0));
        // Reloads the whole panel so the bar label button is enabled or disabled to match the new
        // state. The guard keeps this reload from re-entering.
        ath_logi_elem_setting_defaults();
      }
      else
      if (key == "bar_label")
      {
        // The bar label dialog is created and shown through menu. This branch writes nothing to
        // *LOGI_ELEM* itself and does not reload the panel.
        SolriNia.Dialoge.LogiElemLabelBarDlg logiElemDlg = new SolriNia.Dialoge.LogiElemLabelBarDlg();
        logiElemDlg.menu();
      }
      else
      if (key == "txtgen")
      {
        using (DtaFilePointer defaults = DtaFilePointer.open(DtaType.CFG, DtaFilePointer.kReadWrite, "*LOGI_ELEM*"))
        {
          // The return value of openDlg is discarded; no reread or preview follows.
          AthLogiElemSettingCtrl_btn_txtgen.openDlg("LOGI_ELEM", defaults);
        }
      }
    }

    /// <summary>
    /// Loads the config and drawing state into the controls and requests a preview. It must set
    /// m_defaults_is_running first and clear it at the end, because the control assignments below
    /// raise change events.
    /// </summary>
    public void ath_logi_elem_setting_defaults()
    {
      m_defaults_is_running = true;

      // ORIG is read the same way as in ath_logi_elem_setting_action. Here hasOrig also decides
      // both drawing directory checks and which preview case runs.
      DataItem di = Main.cfgGet("*LOGI_ELEM*");
      if (di == null) di = new DataItem();
      Ename orig = new Ename();
      bool hasOrig = di.get("ORIG", ref orig);

      // A missing SOLID or SYMBOL leaves the initial false, which selects 2D and leaves the symbol
      // box unticked.
      bool islogiElemSolid = false; Main.cfgGet(new object[] { "*LOGI_ELEM*", "SOLID" }, ref islogiElemSolid);
      bool isSymbol = false; Main.cfgGet(new object[] { "*LOGI_ELEM*", "SYMBOL" }, ref isSymbol);
      DtaFilePointer fp = new DtaFilePointer();
      // fp is opened on the ORIG drawing only; otherwise it stays a default pointer.
      if (hasOrig == true) fp = DtaFilePointer.open(DtaType.DWG, DtaFilePointer.kReadWrite, orig, null);
      object[] xrs = new object[0];
      bool isDim = true;
      // Without ORIG, dimensioning counts as available. With ORIG, it depends on the drawing
      // having a DIMENSION/DIM directory. The checkbox is ticked only when both the config and the
      // drawing allow it.
      if (hasOrig == true) isDim = Main.xrDir(fp, new DataKey(new string[] { "DIMENSION", "DIM" }), ref xrs);
      // close runs in both cases, including on the default pointer when no ORIG drawing was
      // opened.
      DtaFilePointer.close(ref fp);
      // A missing IS_DIM keeps the default 1; only an explicit 0 turns dimensioning off. The label
      // flags below follow the same rule.
      int isdimensionset = 1; Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_DIM" }, ref isdimensionset);
      bool is_dim = true;
      if (isdimensionset == 0) is_dim = false;
      // Example: IS_DIM stored as 1 in a drawing without a DIMENSION/DIM directory gives true &&
      // false, which is false. IS_DIM stored as 0 gives false whatever the drawing holds.
      is_dim = is_dim && isDim;
      double dimHTXT = Main.dim_htxt();
      // dimanno is cast to int. The second flag passed to dimLayer is true only when dimanno
      // equals 1, because false || x is just x.
      string dimLayerName = Main.dimLayer(true, false || (int)Main.acadGetVar("dimanno") == 1);
      Color dimLayerColor = new Color();
      Main.layerColor(ref dimLayerColor, dimLayerName);
      Color dimDimColor = new Color();
      Color dimColor = new Color();
      // The dimclrt system variable is cast to int. Any index other than 0 or 256 is used directly
      // as the swatch colour.
      int dimColorIndex = (int)Main.acadGetVar("dimclrt");
      // Colour index 0 (ByBlock) or 256 (ByLayer) has no colour of its own, so the dimension layer
      // colour is shown instead.
      if (CplArray.Contains(new int[] { 0, 256 }, dimColorIndex)) dimDimColor = dimLayerColor;
      else dimDimColor.setColorIndex(dimColorIndex);
      bool dimIsAnnoScale = false;
      // The leader settings come from the separate *DIM_LDR* entry, not from *LOGI_ELEM*.
      Main.cfgGet(new object[] { "*DIM_LDR*", "ANNOSCALE" }, ref dimIsAnnoScale);
      System.String ldrLayerName = "";
      Main.cfgGet(new object[] { "*DIM_LDR*", "LAYER" }, ref ldrLayerName);
      // An empty configured leader layer falls back to the derived leader layer, which becomes
      // annotative when ANNOSCALE is set.
      if(ldrLayerName.Length == 0) ldrLayerName = Main.ldrLayer(false,false || dimIsAnnoScale);
      Color ldrLayerColor = new Color();
      Main.layerColor(ref ldrLayerColor, ldrLayerName);
      int leaderColorIndex = 0;
      // The leader text colour comes from the configured DIMCLRT if present, otherwise from the
      // dimension text colour above.
      if (Main.cfgGet(new object[] { "*DIM_LDR*", "DIMCLRT" }, ref leaderColorIndex) == true) dimColor.setColorIndex(leaderColorIndex);
      else dimColor = dimDimColor;
      // The effective leader text height is computed from the whole *DIM_LDR* entry, passed on as
      // cfgGet returns it.
      double leaderHeff = cpl.ldrTxtHeff(Main.cfgGet("*DIM_LDR*"));
      string leaderDimstyle = (string)Main.acadGetVar("dimstyle");
      // Starts from the current dimstyle system variable; the config value replaces it only when
      // present.
      Main.cfgGet(new object[] { "*DIM_LDR*", "DIMSTYLE" }, ref leaderDimstyle);

      // A second pointer is opened for the label check and, unlike the first, is closed only when
      // it was actually opened.
      if(hasOrig == true) fp = DtaFilePointer.open(DtaType.DWG, DtaFilePointer.kReadWrite, orig, null);
      xrs = new object[0];
      bool isLabel = true;
      if(hasOrig == true) isLabel = Main.xrDir(fp, new DataKey(new string[] { "DIMENSION", "LABEL" }), ref xrs);
      if(hasOrig == true) DtaFilePointer.close(ref fp);
      int isElemLabel = 1; Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_ELEM_LABEL" }, ref isElemLabel);
      bool is_elem_label = true; if (isElemLabel == 0) is_elem_label = false;
      int isPanelLabel = 1; Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_PANEL_LABEL" }, ref isPanelLabel);
      bool is_panel_label = true; if (isPanelLabel == 0) is_panel_label = false;
      // Panel labels, like dimensions, also require the drawing directory (DIMENSION/LABEL).
      // Element and bar labels depend on the config alone.
      is_panel_label = is_panel_label && isLabel;
      // Bar labels follow the same missing-means-on rule. Their checkbox is enabled later only
      // when an ORIG element exists.
      int isBarLabel = 1; Main.cfgGet(new object[] { "*LOGI_ELEM*", "IS_BAR_LABEL" }, ref isBarLabel);
      bool is_bar_label = true; if (isBarLabel == 0) is_bar_label = false;

      VertexArray logiInputVL = new VertexArray();
      Main.cfgGet(new object[] { "*LOGI_INPUT*", "VL" }, ref logiInputVL);
      VertexArray logiVL = new VertexArray();
      // An input polyline is previewed only when no ORIG element exists and it has at least two
      // vertices.
      if(logiInputVL != null && logiInputVL.len() > 1 && hasOrig == false)
      {/* get offsets */
        double[] logiInputDL = new double[] { };
        Main.cfgGet(new object[] { "*LOGI_INPUT*", "DL" }, ref logiInputDL);
        // Without stored offsets, one offset of 0.0 is used per vertex. For example, 3 vertices
        // give {0.0, 0.0, 0.0}.
        if(logiInputDL.Length == 0) { if(logiInputVL.len() > 0) { for(logiInputDL = new double[] { 0.0 }; logiInputDL.Length < logiInputVL.len(); logiInputDL = CplArray.Append(logiInputDL, logiInputDL[logiInputDL.Length-1])) {} } }
        // logiVL is a copy of the input vertices offset by logiInputDL, so the input polyline
        // itself reaches UpdateImage2 unchanged.
        if(logiInputVL.len() > 0 && logiInputDL.Length > 0) { logiVL = new VertexArray(logiInputVL); logiVL.offset(logiInputDL);}
      }
      // There are three preview cases. With ORIG, the element data is used and bar labels can be
      // edited. With input vertices only, the input and offset polylines are sent. Otherwise the
      // preview is cleared.
      if(hasOrig == true)
      { AthLogiElemSettingCtrl_chk_is_bar_label.Enabled = true;
        // The bar label edit button is usable only while bar labels are on.
        AthLogiElemSettingCtrl_btn_elem_label_bar.Enabled = is_bar_label;
        if (do_image == true)
        { DataItem newDi = new DataItem(di);
          newDi.set("MTX", null);
          if (UpdateImage != null) UpdateImage(this, orig, newDi);
        }
      }
      else
      { if(logiInputVL != null && logiInputVL.len() > 0 && logiVL.len() > 0)
        { AthLogiElemSettingCtrl_chk_is_bar_label.Enabled = false;
          AthLogiElemSettingCtrl_btn_elem_label_bar.Enabled = false;
          // UpdateImage2 receives the input polyline, its offset copy and an empty DataItem.
          if (do_image == true) { if (UpdateImage2 != null) UpdateImage2(this, logiInputVL, logiVL, new DataItem()); }
        }
        else
        { AthLogiElemSettingCtrl_chk_is_bar_label.Enabled = false;
          AthLogiElemSettingCtrl_btn_elem_label_bar.Enabled = false;
          // With neither ORIG nor usable input vertices, the host is told to clear the preview.
          if (do_image == true) { if (ClearImage != null) ClearImage(this, EventArgs.Empty); }
        }
      }

      // Both radios are cleared before one is set, so the state is correct even if neither was
      // checked before.
      AthLogiElemSettingCtrl_radio_2D.Checked = false;
      AthLogiElemSettingCtrl_radio_3D.Checked = false;
      // Example: a SOLID that reads as true checks 3D; a missing or false value checks 2D.
      if (islogiElemSolid == true) AthLogiElemSettingCtrl_radio_3D.Checked = true;
      else AthLogiElemSettingCtrl_radio_2D.Checked = true;

      /* Symbol */
      AthLogiElemSettingCtrl_chk_is_symbol.Checked = isSymbol;

      /* Bemaßung */
      AthLogiElemSettingCtrl_lbl_dim_heff.Text = dimHTXT.ToString();
      // The annotative icon is shown only when dimanno is exactly 1.
      AthLogiElemSettingCtrl_pb_dim_annoscale.Visible = (((int)Main.acadGetVar("dimanno") == 1) ? true : false);
      // The dimension style label shows the dimstyle system variable directly. The leader style
      // label further down uses DIMSTYLE from *DIM_LDR* when it is configured.
      AthLogiElemSettingCtrl_lbl_dimstyle.Text = (string)Main.acadGetVar("dimstyle");
      AthLogiElemSettingCtrl_pb_dim_lcolor.Visible = true;
      AthLogiElemSettingCtrl_pb_dim_lcolor.BackColor = dimLayerColor.asColor();
      AthLogiElemSettingCtrl_pb_dim_dimclrt.Enabled = true;
      AthLogiElemSettingCtrl_pb_dim_dimclrt.BackColor = dimDimColor.asColor();
      AthLogiElemSettingCtrl_lbl_dim_layertxt.Text = dimLayerName;
      AthLogiElemSettingCtrl_chk_is_dim.Checked = is_dim;
      // When the drawing has no dimension directory, the checkbox is disabled and shown unticked.
      AthLogiElemSettingCtrl_chk_is_dim.Enabled = isDim;

      /* Beschriftung LdrSettings */
      AthLogiElemSettingCtrl_pb_ldr_annoscale.Visible = (dimIsAnnoScale == true) ? true : false;
      // The heights are shown with plain ToString, in the current culture and without rounding.
      AthLogiElemSettingCtrl_lbl_ldr_heff.Text = leaderHeff.ToString();
      AthLogiElemSettingCtrl_lbl_ldr_dimstyle.Text = leaderDimstyle;
      AthLogiElemSettingCtrl_pb_ldr_lcolor.Visible = true;
      AthLogiElemSettingCtrl_pb_ldr_lcolor.BackColor = ldrLayerColor.asColor();
      AthLogiElemSettingCtrl_pb_ldr_dimclrt.Visible = true;
      AthLogiElemSettingCtrl_pb_ldr_dimclrt.BackColor = dimColor.asColor();
      AthLogiElemSettingCtrl_lbl_ldr_layertxt.Text = ldrLayerName;

      /* Beschriftung elemente */
      AthLogiElemSettingCtrl_chk_is_elem_label.Checked = is_elem_label;
      AthLogiElemSettingCtrl_chk_is_panel_label.Checked = is_panel_label;
      // Because the guard is still set, this assignment does not reach the "is_bar_label" branch,
      // so defaults cannot call itself again.
      AthLogiElemSettingCtrl_chk_is_bar_label.Checked = is_bar_label;
      // Panel labels can be switched only when the drawing has a label directory.
      AthLogiElemSettingCtrl_chk_is_panel_label.Enabled = isLabel;

      // From here on, control changes write to the config again.
      m_defaults_is_running = false;
    }
    #region event AthLogiElemSettingCtrl_UI_event UpdateImage
    /// <summary>
    /// UpdateImage previews an existing ORIG element, UpdateImage2 previews an input polyline with
    /// its offset, and ClearImage empties the preview. Each is raised only while do_image is true
    /// and a handler is attached.
    /// </summary>
    public event UpdateImageEventHandler UpdateImage;
    public event UpdateImage2EventHandler UpdateImage2;
    public event EventHandler ClearImage;
    #endregion
    /// <summary>
    /// Preview events are raised only while this is true. Otherwise the settings are stored without
    /// any preview request.
    /// </summary>
    public bool do_image = false;
    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      // Only the designer component container is disposed here; the base class handles the
      // controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// These are designer-created controls. The handlers above read their Checked state, and
    /// defaults sets their Text, colours, Enabled and Visible.
    /// </summary>
    private GroupBox AthLogiElemSettingCtrl_gb6;
    private CplTxtgenButton AthLogiElemSettingCtrl_btn_txtgen;
    private CheckBox AthLogiElemSettingCtrl_chk_is_panel_label;
    private PictureBox AthLogiElemSettingCtrl_pb_ldr_dimclrt;
    private CheckBox AthLogiElemSettingCtrl_chk_is_elem_label;
    private Label AthLogiElemSettingCtrl_lbl4;
    private PictureBox AthLogiElemSettingCtrl_pb_ldr_annoscale;
    private Label AthLogiElemSettingCtrl_lbl_ldr_dimstyle;
    private Label AthLogiElemSettingCtrl_lbl_ldr_layertxt;
    private Label AthLogiElemSettingCtrl_lbl5;
    private PictureBox AthLogiElemSettingCtrl_pb_ldr_lcolor;
    private Label AthLogiElemSettingCtrl_lbl_ldr_heff;
    private Label AthLogiElemSettingCtrl_lbl6;
    private GroupBox AthLogiElemSettingCtrl_gb3;
    private RadioButton AthLogiElemSettingCtrl_radio_3D;
    private RadioButton AthLogiElemSettingCtrl_radio_2D;
    private GroupBox AthLogiElemSettingCtrl_gb5;
    private PictureBox AthLogiElemSettingCtrl_pb_dim_dimclrt;
    private CheckBox AthLogiElemSettingCtrl_chk_is_dim;
    private Label AthLogiElemSettingCtrl_lbl1;
    private PictureBox AthLogiElemSettingCtrl_pb_dim_annoscale;
    private Label AthLogiElemSettingCtrl_lbl_dimstyle;
    private Label AthLogiElemSettingCtrl_lbl_dim_layertxt;
    private Label AthLogiElemSettingCtrl_lbl2;
    private PictureBox AthLogiElemSettingCtrl_pb_dim_lcolor;
    private Label AthLogiElemSettingCtrl_lbl_dim_heff;
    private Label AthLogiElemSettingCtrl_lbl3;
    private GroupBox AthLogiElemSettingCtrl_gb4;
    private CplLayerButton AthLogiElemSettingCtrl_btn_layer;
    private CheckBox AthLogiElemSettingCtrl_chk_is_symbol;
    private CheckBox AthLogiElemSettingCtrl_chk_is_bar_label;
    private CplLabelEditButton AthLogiElemSettingCtrl_btn_elem_label_bar;

    /// <summary>
    /// Creates the four group boxes with their controls and subscribes every change and click
    /// handler used above. The two radios sit together in one group box, which makes them mutually
    /// exclusive.
    /// </summary>
    private void InitializeComponent()
    {
      this.AthLogiElemSettingCtrl_gb6 = new System.Windows.Forms.GroupBox();
      this.AthLogiElemSettingCtrl_btn_elem_label_bar = new SolriNia.Controls.CplLabelEditButton();
      this.AthLogiElemSettingCtrl_chk_is_bar_label = new System.Windows.Forms.CheckBox();
      this.AthLogiElemSettingCtrl_btn_txtgen = new SolriNia.Controls.CplTxtgenButton();
      this.AthLogiElemSettingCtrl_chk_is_panel_label = new System.Windows.Forms.CheckBox();
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_chk_is_elem_label = new System.Windows.Forms.CheckBox();
      this.AthLogiElemSettingCtrl_lbl4 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl5 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_lbl_ldr_heff = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl6 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_gb3 = new System.Windows.Forms.GroupBox();
      this.AthLogiElemSettingCtrl_radio_3D = new System.Windows.Forms.RadioButton();
      this.AthLogiElemSettingCtrl_radio_2D = new System.Windows.Forms.RadioButton();
      this.AthLogiElemSettingCtrl_gb5 = new System.Windows.Forms.GroupBox();
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_chk_is_dim = new System.Windows.Forms.CheckBox();
      this.AthLogiElemSettingCtrl_lbl1 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_pb_dim_annoscale = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_lbl_dimstyle = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl2 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_pb_dim_lcolor = new System.Windows.Forms.PictureBox();
      this.AthLogiElemSettingCtrl_lbl_dim_heff = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_lbl3 = new System.Windows.Forms.Label();
      this.AthLogiElemSettingCtrl_gb4 = new System.Windows.Forms.GroupBox();
      this.AthLogiElemSettingCtrl_btn_layer = new SolriNia.Controls.CplLayerButton();
      this.AthLogiElemSettingCtrl_chk_is_symbol = new System.Windows.Forms.CheckBox();
      this.AthLogiElemSettingCtrl_gb6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_dimclrt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_annoscale)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_lcolor)).BeginInit();
      this.AthLogiElemSettingCtrl_gb3.SuspendLayout();
      this.AthLogiElemSettingCtrl_gb5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_dimclrt)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_annoscale)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_lcolor)).BeginInit();
      this.AthLogiElemSettingCtrl_gb4.SuspendLayout();
      this.SuspendLayout();
      // 
      // AthLogiElemSettingCtrl_gb6
      // 
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_btn_elem_label_bar);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_chk_is_bar_label);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_btn_txtgen);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_chk_is_panel_label);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_pb_ldr_dimclrt);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_chk_is_elem_label);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl4);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_pb_ldr_annoscale);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl_ldr_layertxt);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl5);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_pb_ldr_lcolor);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl_ldr_heff);
      this.AthLogiElemSettingCtrl_gb6.Controls.Add(this.AthLogiElemSettingCtrl_lbl6);
      this.AthLogiElemSettingCtrl_gb6.Location = new System.Drawing.Point(3, 228);
      this.AthLogiElemSettingCtrl_gb6.Name = "AthLogiElemSettingCtrl_gb6";
      this.AthLogiElemSettingCtrl_gb6.Size = new System.Drawing.Size(387, 149);
      this.AthLogiElemSettingCtrl_gb6.TabIndex = 3;
      this.AthLogiElemSettingCtrl_gb6.TabStop = false;
      this.AthLogiElemSettingCtrl_gb6.Text = "Beschriftung";
      // 
      // AthLogiElemSettingCtrl_btn_elem_label_bar
      // 
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Location = new System.Drawing.Point(90, 114);
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Name = "AthLogiElemSettingCtrl_btn_elem_label_bar";
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Size = new System.Drawing.Size(36, 23);
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.TabIndex = 47;
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Tag = "";
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Text = "...";
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_btn_elem_label_bar.Click += new System.EventHandler(this.AthLogiElemSettingCtrl_btn_elem_label_bar_Click);
      // 
      // AthLogiElemSettingCtrl_chk_is_bar_label
      // 
      this.AthLogiElemSettingCtrl_chk_is_bar_label.AutoSize = true;
      this.AthLogiElemSettingCtrl_chk_is_bar_label.Location = new System.Drawing.Point(19, 118);
      this.AthLogiElemSettingCtrl_chk_is_bar_label.Name = "AthLogiElemSettingCtrl_chk_is_bar_label";
      this.AthLogiElemSettingCtrl_chk_is_bar_label.Size = new System.Drawing.Size(54, 17);
      this.AthLogiElemSettingCtrl_chk_is_bar_label.TabIndex = 46;
      this.AthLogiElemSettingCtrl_chk_is_bar_label.Text = "Stäbe";
      this.AthLogiElemSettingCtrl_chk_is_bar_label.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_chk_is_bar_label.CheckedChanged += new System.EventHandler(this.AthLogiElemSettingCtrl_chk_is_bar_label_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_btn_txtgen
      // 
      this.AthLogiElemSettingCtrl_btn_txtgen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.AthLogiElemSettingCtrl_btn_txtgen.Image = global::SolriNia.Properties.Resources.label_settings;
      this.AthLogiElemSettingCtrl_btn_txtgen.Location = new System.Drawing.Point(254, 17);
      this.AthLogiElemSettingCtrl_btn_txtgen.Margin = new System.Windows.Forms.Padding(1);
      this.AthLogiElemSettingCtrl_btn_txtgen.Name = "AthLogiElemSettingCtrl_btn_txtgen";
      this.AthLogiElemSettingCtrl_btn_txtgen.Size = new System.Drawing.Size(40, 40);
      this.AthLogiElemSettingCtrl_btn_txtgen.TabIndex = 1;
      this.AthLogiElemSettingCtrl_btn_txtgen.Tag = "btn_txtgen";
      this.AthLogiElemSettingCtrl_btn_txtgen.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_btn_txtgen.Click += new System.EventHandler(this.btn_txtgen_Click);
      // 
      // AthLogiElemSettingCtrl_chk_is_panel_label
      // 
      this.AthLogiElemSettingCtrl_chk_is_panel_label.AutoSize = true;
      this.AthLogiElemSettingCtrl_chk_is_panel_label.Location = new System.Drawing.Point(19, 74);
      this.AthLogiElemSettingCtrl_chk_is_panel_label.Name = "AthLogiElemSettingCtrl_chk_is_panel_label";
      this.AthLogiElemSettingCtrl_chk_is_panel_label.Size = new System.Drawing.Size(66, 17);
      this.AthLogiElemSettingCtrl_chk_is_panel_label.TabIndex = 2;
      this.AthLogiElemSettingCtrl_chk_is_panel_label.Text = "Einsätze";
      this.AthLogiElemSettingCtrl_chk_is_panel_label.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_chk_is_panel_label.CheckedChanged += new System.EventHandler(this.chk_is_panel_label_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_pb_ldr_dimclrt
      // 
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.Location = new System.Drawing.Point(254, 94);
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.Name = "AthLogiElemSettingCtrl_pb_ldr_dimclrt";
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.Size = new System.Drawing.Size(14, 14);
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.TabIndex = 45;
      this.AthLogiElemSettingCtrl_pb_ldr_dimclrt.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_chk_is_elem_label
      // 
      this.AthLogiElemSettingCtrl_chk_is_elem_label.AutoSize = true;
      this.AthLogiElemSettingCtrl_chk_is_elem_label.Location = new System.Drawing.Point(19, 30);
      this.AthLogiElemSettingCtrl_chk_is_elem_label.Name = "AthLogiElemSettingCtrl_chk_is_elem_label";
      this.AthLogiElemSettingCtrl_chk_is_elem_label.Size = new System.Drawing.Size(64, 17);
      this.AthLogiElemSettingCtrl_chk_is_elem_label.TabIndex = 0;
      this.AthLogiElemSettingCtrl_chk_is_elem_label.Text = "Element";
      this.AthLogiElemSettingCtrl_chk_is_elem_label.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_chk_is_elem_label.CheckedChanged += new System.EventHandler(this.chk_is_elem_label_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_lbl4
      // 
      this.AthLogiElemSettingCtrl_lbl4.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl4.Location = new System.Drawing.Point(152, 75);
      this.AthLogiElemSettingCtrl_lbl4.Name = "AthLogiElemSettingCtrl_lbl4";
      this.AthLogiElemSettingCtrl_lbl4.Size = new System.Drawing.Size(75, 13);
      this.AthLogiElemSettingCtrl_lbl4.TabIndex = 3;
      this.AthLogiElemSettingCtrl_lbl4.Text = "Bemaßungsstil";
      // 
      // AthLogiElemSettingCtrl_pb_ldr_annoscale
      // 
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.BackColor = System.Drawing.Color.Transparent;
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.Location = new System.Drawing.Point(254, 73);
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.Name = "AthLogiElemSettingCtrl_pb_ldr_annoscale";
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.Size = new System.Drawing.Size(17, 17);
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.TabIndex = 44;
      this.AthLogiElemSettingCtrl_pb_ldr_annoscale.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_lbl_ldr_dimstyle
      // 
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.Location = new System.Drawing.Point(277, 75);
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.Name = "AthLogiElemSettingCtrl_lbl_ldr_dimstyle";
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.Size = new System.Drawing.Size(44, 13);
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.TabIndex = 4;
      this.AthLogiElemSettingCtrl_lbl_ldr_dimstyle.Text = "dimstyle";
      // 
      // AthLogiElemSettingCtrl_lbl_ldr_layertxt
      // 
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.Location = new System.Drawing.Point(277, 115);
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.Name = "AthLogiElemSettingCtrl_lbl_ldr_layertxt";
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.Size = new System.Drawing.Size(29, 13);
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.TabIndex = 8;
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.Tag = "";
      this.AthLogiElemSettingCtrl_lbl_ldr_layertxt.Text = "layer";
      // 
      // AthLogiElemSettingCtrl_lbl5
      // 
      this.AthLogiElemSettingCtrl_lbl5.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl5.Location = new System.Drawing.Point(152, 95);
      this.AthLogiElemSettingCtrl_lbl5.Name = "AthLogiElemSettingCtrl_lbl5";
      this.AthLogiElemSettingCtrl_lbl5.Size = new System.Drawing.Size(70, 13);
      this.AthLogiElemSettingCtrl_lbl5.TabIndex = 5;
      this.AthLogiElemSettingCtrl_lbl5.Text = "Texthöhe eff.";
      // 
      // AthLogiElemSettingCtrl_pb_ldr_lcolor
      // 
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.BackColor = System.Drawing.Color.OrangeRed;
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.Location = new System.Drawing.Point(254, 115);
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.Name = "AthLogiElemSettingCtrl_pb_ldr_lcolor";
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.Size = new System.Drawing.Size(14, 14);
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.TabIndex = 43;
      this.AthLogiElemSettingCtrl_pb_ldr_lcolor.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_lbl_ldr_heff
      // 
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.Location = new System.Drawing.Point(277, 95);
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.Name = "AthLogiElemSettingCtrl_lbl_ldr_heff";
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.Size = new System.Drawing.Size(25, 13);
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.TabIndex = 6;
      this.AthLogiElemSettingCtrl_lbl_ldr_heff.Text = "heff";
      // 
      // AthLogiElemSettingCtrl_lbl6
      // 
      this.AthLogiElemSettingCtrl_lbl6.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl6.Location = new System.Drawing.Point(152, 115);
      this.AthLogiElemSettingCtrl_lbl6.Name = "AthLogiElemSettingCtrl_lbl6";
      this.AthLogiElemSettingCtrl_lbl6.Size = new System.Drawing.Size(33, 13);
      this.AthLogiElemSettingCtrl_lbl6.TabIndex = 7;
      this.AthLogiElemSettingCtrl_lbl6.Text = "Layer";
      // 
      // AthLogiElemSettingCtrl_gb3
      // 
      this.AthLogiElemSettingCtrl_gb3.Controls.Add(this.AthLogiElemSettingCtrl_radio_3D);
      this.AthLogiElemSettingCtrl_gb3.Controls.Add(this.AthLogiElemSettingCtrl_radio_2D);
      this.AthLogiElemSettingCtrl_gb3.Location = new System.Drawing.Point(3, 3);
      this.AthLogiElemSettingCtrl_gb3.Name = "AthLogiElemSettingCtrl_gb3";
      this.AthLogiElemSettingCtrl_gb3.Size = new System.Drawing.Size(387, 52);
      this.AthLogiElemSettingCtrl_gb3.TabIndex = 0;
      this.AthLogiElemSettingCtrl_gb3.TabStop = false;
      this.AthLogiElemSettingCtrl_gb3.Text = "Erzeugen";
      // 
      // AthLogiElemSettingCtrl_radio_3D
      // 
      this.AthLogiElemSettingCtrl_radio_3D.AutoSize = true;
      this.AthLogiElemSettingCtrl_radio_3D.Location = new System.Drawing.Point(155, 19);
      this.AthLogiElemSettingCtrl_radio_3D.Name = "AthLogiElemSettingCtrl_radio_3D";
      this.AthLogiElemSettingCtrl_radio_3D.Size = new System.Drawing.Size(96, 17);
      this.AthLogiElemSettingCtrl_radio_3D.TabIndex = 1;
      this.AthLogiElemSettingCtrl_radio_3D.TabStop = true;
      this.AthLogiElemSettingCtrl_radio_3D.Text = "Volumenkörper";
      this.AthLogiElemSettingCtrl_radio_3D.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_radio_3D.CheckedChanged += new System.EventHandler(this.radio_3D2_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_radio_2D
      // 
      this.AthLogiElemSettingCtrl_radio_2D.AutoSize = true;
      this.AthLogiElemSettingCtrl_radio_2D.Location = new System.Drawing.Point(19, 19);
      this.AthLogiElemSettingCtrl_radio_2D.Name = "AthLogiElemSettingCtrl_radio_2D";
      this.AthLogiElemSettingCtrl_radio_2D.Size = new System.Drawing.Size(60, 17);
      this.AthLogiElemSettingCtrl_radio_2D.TabIndex = 0;
      this.AthLogiElemSettingCtrl_radio_2D.TabStop = true;
      this.AthLogiElemSettingCtrl_radio_2D.Text = "Ansicht";
      this.AthLogiElemSettingCtrl_radio_2D.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_radio_2D.CheckedChanged += new System.EventHandler(this.radio_2D2_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_gb5
      // 
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_pb_dim_dimclrt);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_chk_is_dim);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl1);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_pb_dim_annoscale);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl_dimstyle);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl_dim_layertxt);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl2);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_pb_dim_lcolor);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl_dim_heff);
      this.AthLogiElemSettingCtrl_gb5.Controls.Add(this.AthLogiElemSettingCtrl_lbl3);
      this.AthLogiElemSettingCtrl_gb5.Location = new System.Drawing.Point(3, 134);
      this.AthLogiElemSettingCtrl_gb5.Name = "AthLogiElemSettingCtrl_gb5";
      this.AthLogiElemSettingCtrl_gb5.Size = new System.Drawing.Size(387, 88);
      this.AthLogiElemSettingCtrl_gb5.TabIndex = 2;
      this.AthLogiElemSettingCtrl_gb5.TabStop = false;
      this.AthLogiElemSettingCtrl_gb5.Text = "Bemaßung";
      // 
      // AthLogiElemSettingCtrl_pb_dim_dimclrt
      // 
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.BackColor = System.Drawing.Color.OrangeRed;
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.Location = new System.Drawing.Point(254, 39);
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.Name = "AthLogiElemSettingCtrl_pb_dim_dimclrt";
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.Size = new System.Drawing.Size(14, 14);
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.TabIndex = 45;
      this.AthLogiElemSettingCtrl_pb_dim_dimclrt.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_chk_is_dim
      // 
      this.AthLogiElemSettingCtrl_chk_is_dim.AutoSize = true;
      this.AthLogiElemSettingCtrl_chk_is_dim.Location = new System.Drawing.Point(19, 20);
      this.AthLogiElemSettingCtrl_chk_is_dim.Name = "AthLogiElemSettingCtrl_chk_is_dim";
      this.AthLogiElemSettingCtrl_chk_is_dim.Size = new System.Drawing.Size(64, 17);
      this.AthLogiElemSettingCtrl_chk_is_dim.TabIndex = 0;
      this.AthLogiElemSettingCtrl_chk_is_dim.Text = "Element";
      this.AthLogiElemSettingCtrl_chk_is_dim.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_chk_is_dim.CheckedChanged += new System.EventHandler(this.chk_is_dim_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl_lbl1
      // 
      this.AthLogiElemSettingCtrl_lbl1.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl1.Location = new System.Drawing.Point(152, 20);
      this.AthLogiElemSettingCtrl_lbl1.Name = "AthLogiElemSettingCtrl_lbl1";
      this.AthLogiElemSettingCtrl_lbl1.Size = new System.Drawing.Size(75, 13);
      this.AthLogiElemSettingCtrl_lbl1.TabIndex = 1;
      this.AthLogiElemSettingCtrl_lbl1.Text = "Bemaßungsstil";
      // 
      // AthLogiElemSettingCtrl_pb_dim_annoscale
      // 
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.BackColor = System.Drawing.Color.Transparent;
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.BackgroundImage = global::SolriNia.Properties.Resources.annoscale;
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.Location = new System.Drawing.Point(254, 18);
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.Name = "AthLogiElemSettingCtrl_pb_dim_annoscale";
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.Size = new System.Drawing.Size(17, 17);
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.TabIndex = 44;
      this.AthLogiElemSettingCtrl_pb_dim_annoscale.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_lbl_dimstyle
      // 
      this.AthLogiElemSettingCtrl_lbl_dimstyle.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_dimstyle.Location = new System.Drawing.Point(277, 20);
      this.AthLogiElemSettingCtrl_lbl_dimstyle.Name = "AthLogiElemSettingCtrl_lbl_dimstyle";
      this.AthLogiElemSettingCtrl_lbl_dimstyle.Size = new System.Drawing.Size(44, 13);
      this.AthLogiElemSettingCtrl_lbl_dimstyle.TabIndex = 2;
      this.AthLogiElemSettingCtrl_lbl_dimstyle.Text = "dimstyle";
      // 
      // AthLogiElemSettingCtrl_lbl_dim_layertxt
      // 
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.Location = new System.Drawing.Point(277, 60);
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.Name = "AthLogiElemSettingCtrl_lbl_dim_layertxt";
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.Size = new System.Drawing.Size(29, 13);
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.TabIndex = 6;
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.Tag = "";
      this.AthLogiElemSettingCtrl_lbl_dim_layertxt.Text = "layer";
      // 
      // AthLogiElemSettingCtrl_lbl2
      // 
      this.AthLogiElemSettingCtrl_lbl2.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl2.Location = new System.Drawing.Point(152, 40);
      this.AthLogiElemSettingCtrl_lbl2.Name = "AthLogiElemSettingCtrl_lbl2";
      this.AthLogiElemSettingCtrl_lbl2.Size = new System.Drawing.Size(70, 13);
      this.AthLogiElemSettingCtrl_lbl2.TabIndex = 3;
      this.AthLogiElemSettingCtrl_lbl2.Text = "Texthöhe eff.";
      // 
      // AthLogiElemSettingCtrl_pb_dim_lcolor
      // 
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.BackColor = System.Drawing.Color.OrangeRed;
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.Location = new System.Drawing.Point(254, 60);
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.Name = "AthLogiElemSettingCtrl_pb_dim_lcolor";
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.Size = new System.Drawing.Size(14, 14);
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.TabIndex = 43;
      this.AthLogiElemSettingCtrl_pb_dim_lcolor.TabStop = false;
      // 
      // AthLogiElemSettingCtrl_lbl_dim_heff
      // 
      this.AthLogiElemSettingCtrl_lbl_dim_heff.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl_dim_heff.Location = new System.Drawing.Point(277, 40);
      this.AthLogiElemSettingCtrl_lbl_dim_heff.Name = "AthLogiElemSettingCtrl_lbl_dim_heff";
      this.AthLogiElemSettingCtrl_lbl_dim_heff.Size = new System.Drawing.Size(25, 13);
      this.AthLogiElemSettingCtrl_lbl_dim_heff.TabIndex = 4;
      this.AthLogiElemSettingCtrl_lbl_dim_heff.Text = "heff";
      // 
      // AthLogiElemSettingCtrl_lbl3
      // 
      this.AthLogiElemSettingCtrl_lbl3.AutoSize = true;
      this.AthLogiElemSettingCtrl_lbl3.Location = new System.Drawing.Point(152, 60);
      this.AthLogiElemSettingCtrl_lbl3.Name = "AthLogiElemSettingCtrl_lbl3";
      this.AthLogiElemSettingCtrl_lbl3.Size = new System.Drawing.Size(33, 13);
      this.AthLogiElemSettingCtrl_lbl3.TabIndex = 5;
      this.AthLogiElemSettingCtrl_lbl3.Text = "Layer";
      // 
      // AthLogiElemSettingCtrl_gb4
      // 
      this.AthLogiElemSettingCtrl_gb4.Controls.Add(this.AthLogiElemSettingCtrl_btn_layer);
      this.AthLogiElemSettingCtrl_gb4.Controls.Add(this.AthLogiElemSettingCtrl_chk_is_symbol);
      this.AthLogiElemSettingCtrl_gb4.Location = new System.Drawing.Point(3, 61);
      this.AthLogiElemSettingCtrl_gb4.Name = "AthLogiElemSettingCtrl_gb4";
      this.AthLogiElemSettingCtrl_gb4.Size = new System.Drawing.Size(387, 67);
      this.AthLogiElemSettingCtrl_gb4.TabIndex = 1;
      this.AthLogiElemSettingCtrl_gb4.TabStop = false;
      this.AthLogiElemSettingCtrl_gb4.Text = "Darstellen";
      // 
      // AthLogiElemSettingCtrl_btn_layer
      // 
      this.AthLogiElemSettingCtrl_btn_layer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.AthLogiElemSettingCtrl_btn_layer.Image = global::SolriNia.Properties.Resources.layer_settings;
      this.AthLogiElemSettingCtrl_btn_layer.Location = new System.Drawing.Point(254, 17);
      this.AthLogiElemSettingCtrl_btn_layer.Margin = new System.Windows.Forms.Padding(1);
      this.AthLogiElemSettingCtrl_btn_layer.Name = "AthLogiElemSettingCtrl_btn_layer";
      this.AthLogiElemSettingCtrl_btn_layer.Size = new System.Drawing.Size(40, 40);
      this.AthLogiElemSettingCtrl_btn_layer.TabIndex = 1;
      this.AthLogiElemSettingCtrl_btn_layer.Tag = "btn_layer";
      this.AthLogiElemSettingCtrl_btn_layer.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_btn_layer.Click += new System.EventHandler(this.btn_layer_Click);
      // 
      // AthLogiElemSettingCtrl_chk_is_symbol
      // 
      this.AthLogiElemSettingCtrl_chk_is_symbol.AutoSize = true;
      this.AthLogiElemSettingCtrl_chk_is_symbol.Location = new System.Drawing.Point(19, 30);
      this.AthLogiElemSettingCtrl_chk_is_symbol.Name = "AthLogiElemSettingCtrl_chk_is_symbol";
      this.AthLogiElemSettingCtrl_chk_is_symbol.Size = new System.Drawing.Size(60, 17);
      this.AthLogiElemSettingCtrl_chk_is_symbol.TabIndex = 0;
      this.AthLogiElemSettingCtrl_chk_is_symbol.Text = "Symbol";
      this.AthLogiElemSettingCtrl_chk_is_symbol.UseVisualStyleBackColor = true;
      this.AthLogiElemSettingCtrl_chk_is_symbol.CheckedChanged += new System.EventHandler(this.chk_is_symbol_CheckedChanged);
      // 
      // AthLogiElemSettingCtrl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.AthLogiElemSettingCtrl_gb6);
      this.Controls.Add(this.AthLogiElemSettingCtrl_gb3);
      this.Controls.Add(this.AthLogiElemSettingCtrl_gb5);
      this.Controls.Add(this.AthLogiElemSettingCtrl_gb4);
      this.Name = "AthLogiElemSettingCtrl";
      this.Size = new System.Drawing.Size(399, 385);
      this.AthLogiElemSettingCtrl_gb6.ResumeLayout(false);
      this.AthLogiElemSettingCtrl_gb6.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_dimclrt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_annoscale)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_ldr_lcolor)).EndInit();
      this.AthLogiElemSettingCtrl_gb3.ResumeLayout(false);
      this.AthLogiElemSettingCtrl_gb3.PerformLayout();
      this.AthLogiElemSettingCtrl_gb5.ResumeLayout(false);
      this.AthLogiElemSettingCtrl_gb5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_dimclrt)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_annoscale)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AthLogiElemSettingCtrl_pb_dim_lcolor)).EndInit();
      this.AthLogiElemSettingCtrl_gb4.ResumeLayout(false);
      this.AthLogiElemSettingCtrl_gb4.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
