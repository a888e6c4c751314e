/*
 * Two dialogs built on CplForm. PanelCsDimDlg mirrors six check boxes into flags under the config
 * key "PANEL_CS_DIM": a checked box stores 1 and an unchecked box stores null, and
 * ath_panel_cs_dim_defaults reads the flags back into the boxes. PanelSealSelectDlg lists the seal
 * entries built by ath_panel_seal_lst, stores the chosen name and the resulting seal data under
 * "*PANEL_EDIT*"/"SEAL", and draws a preview of that data. In both dialogs DlgInit fills the
 * resource and help maps before the defaults method loads the controls. In both,
 * m_defaults_is_running stops the event handlers from writing config while the defaults method is
 * setting controls itself.
 */
using Cpl_Net;
using System;
using System.Drawing;
using System.Windows.Forms;
using SolriNia.Basics;
using SolriNia.Controls;
using static SolriNia.Basics.BarAttachDlg;
namespace SolriNia.Dialoge
{
  public partial class PanelCsDimDlg : CplForm
  {
    public PanelCsDimDlg() : base()
    {
      InitializeComponent();

      // Set only after InitializeComponent has assigned every control field.
      m_isInitialized = true;
    }
    public override void DlgInit()
    {
      setFormText("ATH_PANEL_022", "Bemaßungseinstellungen");
      m_helpTopic = "ath_panel_cs_dim";
      m_bez = "PANEL_CS_DIM";

      // The resource map is filled before the defaults run, so captions are set before any check
      // state is loaded.
      setRscMAP();
      setHelpMAP();

      ath_panel_cs_dim_defaults();
    }
    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_PANEL_023", "Horizontal"));
      RSC_MAP.Add(new CtrlResourceItem(step_chk.Name, "ATH_PANEL_025", "Überstand"));
      RSC_MAP.Add(new CtrlResourceItem(asw_chk.Name, "ATH_PANEL_026", "Aufnahme Kastenpaneel"));
      RSC_MAP.Add(new CtrlResourceItem(len_chk.Name, "ATH_PANEL_024", "Länge"));
      RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_CS_PANEL_001", "Vertikal"));
      RSC_MAP.Add(new CtrlResourceItem(gd_chk.Name, "ATH_PANEL_028", "Einspannung"));
      RSC_MAP.Add(new CtrlResourceItem(hsw_chk.Name, "ATH_PANEL_029", "Höhe Kastenpaneel"));
      RSC_MAP.Add(new CtrlResourceItem(sn_chk.Name, "ATH_PANEL_027", "Schichten"));

      // Called once, after every entry has been added, so the whole map is present when the form's
      // controls are passed to upd.
      upd("RSC", this.Controls);
    }
    private void setHelpMAP()
    {
      HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }
    private void len_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("len");
    }
    private void step_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("step");
    }
    private void asw_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("asw");
    }
    private void sn_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("sn");
    }
    private void gd_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("gd");
    }
    private void hsw_chk_CheckedChanged(object sender, EventArgs e)
    {
      ath_panel_cs_dim_action("hsw");
    }
    private void ath_panel_cs_dim_action(string key)
    {
      // Setting Checked in ath_panel_cs_dim_defaults raises CheckedChanged. Without this return,
      // each of those assignments would write its own value back to the config and could call the
      // defaults method again from inside itself.
      if (this.m_defaults_is_running) return;
      

      // Snapshot of the whole key, taken before the write, for the case below where the parent key
      // reads back as null.
      DataItem retainedData = Main.cfgGet("PANEL_CS_DIM");

      if (key == "len")
      {
        // Only presence matters: any non-null value counts as set, because the defaults method
        // tests for != null. Unchecking "Länge" therefore writes null under LEN instead of 0.
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "LEN"}, len_chk.Checked ? (object)1 : null);
      }
      else if (key == "step")
      {
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "STEP" }, step_chk.Checked ? (object)1 : null);
      }
      else if (key == "asw")
      {
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "ASW" }, asw_chk.Checked ? (object)1 : null);
      }
      else if (key == "sn")
      {
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "SN" }, sn_chk.Checked ? (object)1 : null);
      }
      else if (key == "gd")
      {
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "GD" }, gd_chk.Checked ? (object)1 : null);
      }
      else if (key == "hsw")
      {
        Main.cfgSet(new object[] { "PANEL_CS_DIM", "HSW" }, hsw_chk.Checked ? (object)1 : null);
      }
     
      // Der Defaults-Daten-Schlüssel darf  nicht gelöscht werden
      if (Main.cfgGet("PANEL_CS_DIM") == null)
      {
        // The snapshot taken before the write is put back under the parent key.
        Main.cfgSet("PANEL_CS_DIM", retainedData);

        // The boxes are reloaded from whatever the restored key now holds, so the UI matches the
        // config again.
        ath_panel_cs_dim_defaults();
      }
    }
    private void ath_panel_cs_dim_defaults()
    {
      // Stays true for all six assignments below, so their CheckedChanged events return at once.
      m_defaults_is_running = true;

      // A box is checked whenever its flag has any non-null value.
      len_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "LEN" }) != null ;
      asw_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "ASW" }) != null;
      step_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "STEP" }) != null;
      sn_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "SN" }) != null;
      gd_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "GD" }) != null;
      hsw_chk.Checked = Main.cfgGet(new object[] { "PANEL_CS_DIM", "HSW" }) != null;

      m_defaults_is_running = false;
    }
  }
  public partial class PanelSealSelectDlg: CplForm
  {
    public PanelSealSelectDlg() : base()
    {
      InitializeComponent();

      m_isInitialized = true;
    }
    public override void DlgInit()
    {
      setFormText("ATH_DCL_DRAW_083", "Randverbund");
      
      // Keeps a help topic set by the caller, as ath_panel_seal_select does, and falls back to
      // "ath_glpk" when it is null or empty.
      m_helpTopic = (m_helpTopic == null || m_helpTopic.Length == 0) ? "ath_glpk" : m_helpTopic;
      m_bez = "PANEL_SEAL_SELECT";

      setRscMAP();
      setHelpMAP();

      ath_panel_seal_defaults();
    }
    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(lbl.Name, "ATH_DCL_DRAW_084", "Auswahl"));
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
      upd("RSC", this.Controls);
    }
    private void setHelpMAP()
    {
      HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }

    private void name_lb_SelectedIndexChanged(object sender, EventArgs e)
    {
      ath_panel_seal_action("name");
    }
    private void ath_panel_seal_action(string key)
    {
      // Setting SelectedIndex in ath_panel_seal_defaults raises SelectedIndexChanged, and this
      // return keeps that from counting as a user choice.
      if (this.m_defaults_is_running) return;


      int nbr = 1;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR" }, ref nbr);
      // Built with the same NBR as in the defaults method, so keys[i] here matches the i-th list
      // box row there.
      DataItem seal_lst = ath_panel_seal_lst(nbr, null);
      string name = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name);
      if (key == "name")
      {
        string txt = "";
        int i = name_lb.SelectedIndex;
        object[] keys = new object[0];
        if(seal_lst != null) seal_lst.getKeyList(ref keys);
        // SelectedIndex is -1 when nothing is selected. An index beyond the key list also leaves
        // txt empty, and nothing is written.
        if (i != -1 && i < keys.Length)
        {
          txt = (string)keys[i];
        }

        // Choosing the entry that is already stored does nothing. Only a real change is written
        // and triggers a full reload and redraw.
        if (txt != "" && txt != name)
        {
          Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME"}, txt);
          ath_panel_seal_defaults();
        }
      }  
    }
    private void ath_panel_seal_defaults()
    {
      m_defaults_is_running = true;

      Ename panelObj = new Ename();

      DtaFilePointer panelDfp = new DtaFilePointer();

      // If no panel object is obtained, panelDfp stays the pointer constructed above.
      if (Main.editObj(ref panelObj, "PANEL"))
      {
        panelDfp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, panelObj);
      }
      lUnit unit_scale = Main.acadUnitGet();
      lUnit scale = 0;
      // The panel's stored INSUNIT is the source unit. When it cannot be read, scale equals the
      // drawing unit and the conversions below go from a unit to the same unit.
      if (!panelDfp.lobjGet(new object[] { "", "INSUNIT" }, ref scale)) scale = unit_scale;
      // Allgemeine SystemDaten
      int nbr = 1;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NBR"}, ref nbr);
      DataItem seal_lst = ath_panel_seal_lst(nbr, null);
      string name = "";
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, ref name);
      object[] keys = new object[] { };
      // A stored name missing from the list falls back to the first key. For example, "ITS_3" is
      // stored while NBR is 1: the list has no triple entries, so the first key returned is used
      // instead.
      if(seal_lst.get(name) == null)
      {
        if (seal_lst != null) seal_lst.getKeyList(ref keys);
        name = keys.Length > 0 ? (string)keys[0] : "";
      }
      // 16, 3, 3 and 16 are the starting values passed by ref for SZR, GE1, GD1 and SZR2.
      double size_x = 16;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR"}, ref size_x);
      double gap_wse = 3;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GE1"}, ref gap_wse);
      double gap_gas = 3;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "GD1"}, ref gap_gas);
      double size_x2 = 16;
      Main.cfgGet(new object[] { "*PANEL_EDIT*", "SEAL", "SZR2" }, ref size_x2);
      // Each value is converted from the panel's unit to the current drawing unit before the seal
      // is built.
      Main.acad_unit_cv(ref size_x, scale, unit_scale);
      Main.acad_unit_cv(ref gap_wse, scale, unit_scale);
      Main.acad_unit_cv(ref gap_gas, scale, unit_scale);
      Main.acad_unit_cv(ref size_x2, scale, unit_scale);
      // name is passed by ref, and whatever it holds afterwards is what gets stored under NAME
      // below.
      DtaFilePointer seal_dfp = Main.panelSeal(ref name, size_x, gap_wse, gap_gas, size_x2);
      DataItem seal_data = seal_dfp.get(null);
      // The same data is stored here and later copied into the device pointer for the preview.
      Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "DATA" }, seal_data);
      Main.cfgSet(new object[] { "*PANEL_EDIT*", "SEAL", "NAME" }, name);
      // Namen, Listen
      name_lb.Items.Clear();
      
      // keys may still be empty here, because it is only filled above when the stored name was
      // missing. It is read again so the list box always gets the full key list.
      if (seal_lst != null) seal_lst.getKeyList(ref keys);

      string label;
      for (int i = 0; i < keys.Length; ++i)
      {
        label = "";
        // Only entries with a LABEL are added. Every entry from ath_panel_seal_lst has one, so row
        // i corresponds to keys[i], which ath_panel_seal_action relies on.
        if (seal_lst.get(new object[] { (string)keys[i], "LABEL" }, ref label))
        {
          name_lb.Items.Add(label);
        }
      }
      int index = -1;
      // The SelectedIndexChanged event raised by this selection is suppressed by
      // m_defaults_is_running.
      index = CplArray.IndexOf(keys, name);
      if (index != -1)
      {
        name_lb.SelectedIndex = index;
      }
      // Image
      DtaFilePointer deviceDfp = DtaFilePointer.open(DtaType.DEVICE, DtaFilePointer.kReadWrite);
      // The seal data goes into a temporary device pointer, which is passed to image_bar and
      // closed right after drawing.
      deviceDfp.set(null, seal_data);
      // Clearing first keeps the previous seal's preview from remaining under the new one.
      img_dp.gdx().clear();
      image_bar(img_dp.gdx(), deviceDfp, null);
      DtaFilePointer.close(ref deviceDfp);
      // Fits the drawing into the control after it has been drawn.
      img_dp.zoomExtents();
      DtaFilePointer.close(ref panelDfp);
      m_defaults_is_running = false;
    }
    public static bool ath_panel_seal_select()
    {
      PanelSealSelectDlg dlg = new PanelSealSelectDlg();
      dlg.m_helpTopic = "ath_glpk";
      // Preset to 5, so the method returns true only when m_ret has been set to 1 while the dialog
      // was shown.
      dlg.m_ret = 5;
      // The VIEW_A entry under "*ATH_BAR*" is set to null before the dialog opens.
      Main.cfgSet(new object[] { "*ATH_BAR*", "VIEW_A" }, null);
      dlg.ShowDialog();
      return (dlg.m_ret == 1);
    }
    private static string ath_panel_seal_label(string name)
    {
      // Maps each known seal name to a message key. Any other name, null included, gets "PANE35".
      if (name == "ITS") return "PANE19";
      if (name == "ITS_3") return "PANE20";
      if (name == "SWISS") return "PANE21";
      if (name == "SWISS_3") return "PANE22";
      if (name == "SWISSV") return "PANE23";
      if (name == "SWISSV_3") return "PANE24";
      if (name == "THERMIX") return "PANE25";
      if (name == "THERMIX_3") return "PANE26";
      if (name == "TPS") return "PANE27";
      if (name == "TPS_3") return "PANE28";
      if (name == "STHG") return "PANE29";
      if (name == "STHG_3") return "PANE30";
      if (name == "STEEL") return "PANE31";
      if (name == "STEEL_3") return "PANE32";
      if (name == "ALU") return "PANE33";
      if (name == "ALU_3") return "PANE34";

      return "PANE35";
    }
    static public DataItem ath_panel_seal_lst(int n, string country)
    {
      // Every seal type gets a LABEL and an SZR. Each LABEL comes from Main.getMsg with the key
      // from ath_panel_seal_label and the German text given next to it.
      DataItem lst = new DataItem();
      // 1-fach
      lst.set(new object[] {"ITS", "LABEL"}, Main.getMsg(ath_panel_seal_label("ITS"), "ITS", country));
      lst.set(new object[] {"ITS", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"ITS_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("ITS_3"), "ITS 3-fach", country));
        lst.set(new object[] {"ITS_3", "SZR"}, 2);
        lst.set(new object[] {"ITS_3", "ASSOC"}, "ITS");
      }
      // 1-fach
      lst.set(new object[] {"SWISS", "LABEL"}, Main.getMsg(ath_panel_seal_label("SWISS"), "Swisspacer", country));
      lst.set(new object[] {"SWISS", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"SWISS_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("SWISS_3"), "Swisspacer 3-fach", country));
        lst.set(new object[] {"SWISS_3", "SZR"}, 2);
        lst.set(new object[] {"SWISS_3", "ASSOC"}, "SWISS");
      }
      // 1-fach
      lst.set(new object[] {"SWISSV", "LABEL"}, Main.getMsg(ath_panel_seal_label("SWISSV"), "Swisspacer V", country));
      lst.set(new object[] {"SWISSV", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"SWISSV_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("SWISSV_3"), "Swisspacer V 3-fach", country));
        lst.set(new object[] {"SWISSV_3", "SZR"}, 2);
        lst.set(new object[] {"SWISSV_3", "ASSOC"}, "SWISSV");
      }
      // 1-fach
      lst.set(new object[] {"THERMIX", "LABEL"}, Main.getMsg(ath_panel_seal_label("THERMIX"), "Thermix", country));
      lst.set(new object[] {"THERMIX", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"THERMIX_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("THERMIX_3"), "Thermix 3-fach", country));
        lst.set(new object[] {"THERMIX_3", "SZR"}, 2);
        lst.set(new object[] {"THERMIX_3", "ASSOC"}, "THERMIX");
      }
      // 1-fach
      lst.set(new object[] {"TPS", "LABEL"}, Main.getMsg(ath_panel_seal_label("TPS"), "TPS", country));
      lst.set(new object[] {"TPS", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"TPS_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("TPS_3"), "TPS 3-fach", country));
        lst.set(new object[] {"TPS_3", "SZR"}, 2);
        lst.set(new object[] {"TPS_3", "ASSOC"}, "TPS");
      }
      // 1-fach
      lst.set(new object[] {"STHG", "LABEL"}, Main.getMsg(ath_panel_seal_label("STHG"), "Edelstahl", country));
      lst.set(new object[] {"STHG", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"STHG_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("STHG_3"), "Edelstahl 3-fach", country));
        lst.set(new object[] {"STHG_3", "SZR"}, 2);
        lst.set(new object[] {"STHG_3", "ASSOC"}, "STHG");
      }
      // 1-fach
      lst.set(new object[] {"STEEL", "LABEL"}, Main.getMsg(ath_panel_seal_label("STEEL"), "Stahl galvan.", country));
      lst.set(new object[] {"STEEL", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"STEEL_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("STEEL_3"), "Stahl galvan. 3-fach", country));
        lst.set(new object[] {"STEEL_3", "SZR"}, 2);
        lst.set(new object[] {"STEEL_3", "ASSOC"}, "STEEL");
      }
      // 1-fach
      lst.set(new object[] {"ALU", "LABEL"}, Main.getMsg(ath_panel_seal_label("ALU"), "Aluminium", country));
      lst.set(new object[] {"ALU", "SZR"}, 1);
      // 3-fach
      if (1 < n)
      {
        lst.set(new object[] {"ALU_3", "LABEL"}, Main.getMsg(ath_panel_seal_label("ALU_3"), "Aluminium 3-fach", country));
        lst.set(new object[] {"ALU_3", "SZR"}, 2);
        lst.set(new object[] {"ALU_3", "ASSOC"}, "ALU");
      }
      // The caller owns the returned list. A new one is built on every call, so the labels follow
      // the given country each time.
      return lst;
    }
  }
}
