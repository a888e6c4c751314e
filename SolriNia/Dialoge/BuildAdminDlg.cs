/*
 * Runs a project-manager dialog over a tree of projects and their sub-orders, with tabs for main
 * properties, numbering tags and an address. The dialog keeps its shared state in the
 * configuration node *BUILD*: OBJ is the selected object, ACT tells whether one is active, MODE
 * names the visible tab and COUNTRY the label language. Control events pass a key string to one
 * action method per tab, which opens the selected object's data record, writes the edited value
 * and closes the record again. The matching defaults methods reload the controls from the data
 * while m_defaults_is_running is set, so their own control assignments do not re-enter the
 * actions. Static helpers rebuild an object's BUILD cache and text lines, list sub-orders, purge
 * subtrees and import projects from a drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cpl_Net;
using Cpl = Cpl_Net.Main;
using SolriNia.Basics;
using SolriNia.Controls;

namespace SolriNia.Dialoge
{
  /// <summary>
  /// Keeps no selection in fields of its own. Every handler rereads OBJ, ACT, MODE and COUNTRY from
  /// the *BUILD* configuration node, and the tree view and these methods stay in step through that
  /// node.
  /// </summary>
  public class BuildAdminDlg : CplForm
  {
    #region CplForm Members

    /// <summary>
    /// The class style hides and disables the window's close box, so the dialog closes only through
    /// its own buttons.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        // Starts from the base parameters, so the class style bit is added to whatever the base
        // form already sets and does not replace it.
        CreateParams vResult = base.CreateParams;
        vResult.ClassStyle |= 0x200; //CS_NOCLOSE
        return vResult;
      }
    }

    #endregion

    /// <summary>
    /// Designer container for components that need disposal. The context menu is created with it in
    /// InitializeComponent, and Dispose releases it.
    /// </summary>
    System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Construction only builds the controls and sets m_isInitialized. No object data is read until
    /// DlgInit runs.
    /// </summary>
    public BuildAdminDlg(IntPtr hWnd)
    {
      InitializeComponent();

      m_isInitialized = true;
    }

    /// <summary>
    /// The tree is loaded before the defaults because they read the selection it sets.
    /// </summary>
    public override void DlgInit()
    {
      // Caption comes from the ATH_BUILD_001 message, with the German text as the fallback
      // argument.
      setFormText("ATH_BUILD_001", "Projektmanager");

      m_helpTopic = "ATH_BUILD_ADMIN";
      m_bez = "BUILD_ADMIN";

      // Both maps are filled before any data is loaded. setRscMAP ends by applying its map to the
      // controls, so the labels carry their resource texts before the tree and tabs are filled.
      setRscMAP();
      setHelpMAP();

      project_tv.reload();

      // The counter area under the tree is filled first, then the Main tab. The designer selects
      // index 0, the Main tab, so only its defaults are loaded at start.
      ath_build_main_defaults0();
      ath_build_main_defaults();
    }

    #region Resource- und Hilfemap
    //================== Start Resource- und Hilfemap
    private void setRscMAP()
    {
      //==== Ressource- / Hilfemap ====
      RSC_MAP.Add(new CtrlResourceItem(add_btn.Name, "ATH_BUILD_002\\...", "Hinzufuegen..."));
      // The backslash-dot suffix on some keys belongs to the resource key string and is passed
      // through to CtrlResourceItem unchanged.
      RSC_MAP.Add(new CtrlResourceItem(rem_btn.Name, "ATH_BUILD_003", "Entfernen"));
      RSC_MAP.Add(new CtrlResourceItem(rename_btn.Name, "ATH_BUILD_004\\...", "Umbenennen..."));
      RSC_MAP.Add(new CtrlResourceItem(import_btn.Name, "ATH_BUILD_005\\...", "Import..."));
      // The close caption is mapped onto btn_OK, whose designer text is already Schließen.
      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_BUILD_042", "Schließen"));

      // Tab pages are mapped by control name like labels, so their captions come from the same
      // resource lookup.
      RSC_MAP.Add(new CtrlResourceItem(main_tab.Name, "ATH_BUILD_006", "Eigenschaften"));
      RSC_MAP.Add(new CtrlResourceItem(label_lbl.Name, "ATH_BUILD_007", "Bezeichnung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_BUILD_012", "Architekt"));
      RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_BUILD_013", "Hersteller"));
      RSC_MAP.Add(new CtrlResourceItem(lbl9.Name, "ATH_BUILD_014", "Sachbearbeiter"));
      RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_BUILD_015", "Bauphase"));
      RSC_MAP.Add(new CtrlResourceItem(lbl13.Name, "ATH_BUILD_016", "Baukennung"));
      RSC_MAP.Add(new CtrlResourceItem(lbl15.Name, "ATH_BUILD_017", "Lage"));
      RSC_MAP.Add(new CtrlResourceItem(lbl17.Name, "ATH_BUILD_018", "Etage"));

      RSC_MAP.Add(new CtrlResourceItem(tagging_tab.Name, "ATH_BUILD_040", "Kennung (Tag)"));
      RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_BUILD_043", "Stäbe"));
      RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_BUILD_044", "Füllungen"));
      RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_BUILD_045", "Einsatzelemente"));

      RSC_MAP.Add(new CtrlResourceItem(address_tab.Name, "ATH_BUILD_041", "Adresse"));
      // The address labels take keys from the ATH_LOGI group. The phone, second phone, e-mail and
      // internet labels use ATH_BUILD keys.
      RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_LOGI_068", "Anrede"));
      RSC_MAP.Add(new CtrlResourceItem(label3.Name, "ATH_LOGI_069", "Name1"));
      RSC_MAP.Add(new CtrlResourceItem(label4.Name, "ATH_LOGI_070", "Name2"));
      RSC_MAP.Add(new CtrlResourceItem(lbl8.Name, "ATH_LOGI_071", "Strasse"));
      RSC_MAP.Add(new CtrlResourceItem(label5.Name, "ATH_LOGI_072", "PLZ,Ort"));
      RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_LOGI_073", "Land"));
      RSC_MAP.Add(new CtrlResourceItem(label6.Name, "ATH_BUILD_028", "Telefon"));
      RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_BUILD_029", "Telefon2"));
      RSC_MAP.Add(new CtrlResourceItem(label7.Name, "ATH_LOGI_075", "Fax"));
      RSC_MAP.Add(new CtrlResourceItem(lbl14.Name, "ATH_BUILD_030", "E-mail"));
      RSC_MAP.Add(new CtrlResourceItem(label8.Name, "ATH_BUILD_031", "Internet"));

      // Called once the map is complete, so every entry above is handed to upd in one pass over
      // the form's Controls.
      upd("RSC", Controls);
    }
    private void setHelpMAP()
    {
      // Help texts are attached only to the three footer buttons. The tree, tabs and editors get
      // no help entry here.
      HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
      HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
    }
    //================== Ende Resource- und Hilfemap
    #endregion

    private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Selecting a node goes through the tree-level dispatcher. The tree's action may change OBJ
      // and ACT, and the counters and the current tab are then reloaded.
      ath_build_main_action0("project");
    }
    private void add_btn_Click(object sender, EventArgs e)
    {
      // The add button and the add menu item, bound to the Insert key, both run the same "add"
      // branch.
      ath_build_main_action0("add");
    }
    private void rem_btn_Click(object sender, EventArgs e)
    {
      // The remove button and the menu item bound to the Delete key share the "rem" branch.
      ath_build_main_action0("rem");
    }
    private void rename_btn_Click(object sender, EventArgs e)
    {
      // Rename from the button and from the context menu run the same branch.
      ath_build_main_action0("rename");
    }
    private void import_btn_Click(object sender, EventArgs e)
    {
      // Import only changes the tree when the import helper reports objects.
      ath_build_main_action0("import");
    }
    private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Tab changes use the tree-level dispatcher, so storing MODE and loading the new tab happen
      // in one place.
      ath_build_main_action0("tab_change");
    }
    private void add_context_menu_Click(object sender, EventArgs e)
    {
      // Same action as add_btn_Click.
      ath_build_main_action0("add");
    }
    private void rem_context_menu_Click(object sender, EventArgs e)
    {
      ath_build_main_action0("rem");
    }
    private void rename_context_menu_Click(object sender, EventArgs e)
    {
      ath_build_main_action0("rename");
    }

    private void country_cb_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Routed to the Main action. When a defaults method selects a country, the event still
      // fires, but the guard at the top of the action drops it.
      ath_build_main_action("country");
    }
    private void label_edit_btn_Click(object sender, EventArgs e)
    {
      // Opens the label editor for the stored label, not for the text currently shown in label_tb.
      ath_build_main_action("label_edit");
    }
    /// <summary>
    /// Modified filters out focus changes with no edit, so unchanged fields are not rewritten.
    /// </summary>
    private void label_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_main_action("label");
    }
    private void is_architect_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Toggling a checkbox either opens the field for an own value or clears the own value and
      // shows the value buildDataGet returns.
      ath_build_main_action("is_architect");
    }
    /// <summary>
    /// Leave fires without any edit check, so the field is trimmed and stored each time it loses
    /// focus.
    /// </summary>
    private void architect_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("architect");
    }
    private void is_manufacturer_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern as the architect pair, for MANUFACTURER.
      ath_build_main_action("is_manufacturer");
    }
    private void manufacturer_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("manufacturer");
    }
    private void is_person_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for PERSONINCHARGE.
      ath_build_main_action("is_person");
    }
    private void person_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("person");
    }
    private void is_phase_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for PHASE.
      ath_build_main_action("is_phase");
    }
    private void phase_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("phase");
    }
    private void is_build_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for BUILD_ID.
      ath_build_main_action("is_build");
    }
    private void build_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("build");
    }
    private void is_location_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for LOCATION.
      ath_build_main_action("is_location");
    }
    private void location_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("location");
    }
    private void is_floor_chk_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for FLOOR.
      ath_build_main_action("is_floor");
    }
    private void floor_tb_Leave(object sender, EventArgs e)
    {
      ath_build_main_action("floor");
    }
    private void txtgen_btn_Click(object sender, EventArgs e)
    {
      // Opens the text generator for the selected object through the Main action.
      ath_build_main_action("txtgen");
    }

    private void bar_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Tag fields use Validating with the Modified check, so a prefix is normalised and stored
      // only after the user has typed into it.
      if (((cplTextBox)sender).Modified) ath_build_tagging_action("bar");
    }
    private void panel_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_tagging_action("panel");
    }
    private void elem_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_tagging_action("elem");
    }

    private void is_address_chk_CheckedChanged(object sender, EventArgs e)
    {
      // This handler has no Modified check, so any change of Checked reaches the address action.
      // Changes made while a defaults method runs are dropped by the guard.
      ath_build_address_action("is_address");
    }
    private void title_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Each address field writes only after an edit, so tabbing through the fields leaves stored
      // values untouched.
      if (((cplTextBox)sender).Modified) ath_build_address_action("title");
    }
    private void name1_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("name1");
    }
    private void name2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("name2");
    }
    private void street_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("street");
    }
    private void zip_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("zip");
    }
    private void place_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("place");
    }
    private void country_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("country");
    }
    private void phone_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("phone");
    }
    private void phone2_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("phone2");
    }
    private void fax_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("fax");
    }
    private void mail_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("mail");
    }
    private void url_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified) ath_build_address_action("url");
    }

    #region Main
    /// <summary>
    /// Handles tree-level actions (select, add, remove, rename, import, tab switch). Each one can
    /// change the selected object, so the panel for the current MODE is rebuilt afterwards.
    /// </summary>
    private void ath_build_main_action0(string key)
    {
      // The defaults methods assign Text, Checked and SelectedIndex, and those assignments raise
      // the same events that route here. This guard stops a refresh from writing the values it is
      // loading straight back into the data.
      if (m_defaults_is_running) return;

      // ACT is read first because the data record below is opened only while an object is active.
      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      // An ACT of 0 means the view has no active object. In that state the data pointer is never
      // opened and the handlers work on an empty pointer.
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      // ok is false when no OBJ is stored. No record is opened then, and obj stays the fresh
      // Ename.
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      // The pointer starts as an empty instance, so it is null only when open() fails for a stored
      // object. In that case nothing is done.
      if (obj_fp == null) return;

      //Verhalten 
      string mode = "";
      // MODE decides which tab is reloaded after a change. An empty or unknown MODE reloads only
      // the counters.
      Cpl.cfgGet(new object[] { "*BUILD*", "MODE" }, ref mode);

      //Änderungen
      bool is_change = false;

      // The branches are exclusive. A branch sets is_change when the tree or the selection may
      // differ afterwards.
      if (key == "project")
      {
        //Ansicht und Curservalues werden ggf geändert
        project_tv.action();

        is_change = true;
      }

      else if (key == "add")
      {
        //OBJ und COUNTRY wird ggf geändert
        BuildObjNewDlg.callingDlg = "";
        // The new-object dialog runs with an empty callingDlg. Only a confirmed dialog reloads the
        // tree and refreshes the panels.
        if (BuildObjNewDlg.ath_build_obj_new())
        {
          //Listenansicht müss aktualisiert werden
          project_tv.reload();

          is_change = true;
        }
      }

      else if (key == "rem")
      {
        //Objekt löschen
        cpl_build_purge(obj);

        // The record was opened only for an active object, so only then does it get the null write
        // after the purge.
        if (!b_act)
        {
          //Zeiger zurücksetzen
          obj_fp.lobjSet(null, null);
        }

        // After a delete, selection moves to the previous sibling, or to the parent if the node
        // was first among its siblings. The target must also be a mapped tree node, otherwise the
        // selection resets to the top.
        TreeNode tn = project_tv.SelectedNode.PrevNode == null ? project_tv.SelectedNode.Parent : project_tv.SelectedNode.PrevNode;
        // tn_null is true both for a missing node and for a node that has no entry in the tree's
        // Map. Example: with siblings A, B and C, removing C selects B, and removing A selects the
        // parent of A.
        bool tn_null = tn == null || !project_tv.Map.ContainsKey(tn);
        if (tn != null && !tn_null)
        {
          //Vorne
          Ename tn_obj = project_tv.Map[tn];
          // The new selection's Ename goes straight into OBJ, so the defaults calls below read the
          // neighbour.
          Cpl.cfgSet(new object[] { "*BUILD*", "OBJ" }, tn_obj);
          // ACT is decremented but clamped at zero, so 3 becomes 2 and 0 stays 0. An ACT of 0
          // keeps the "no active object" state.
          Cpl.cfgSet(new object[] { "*BUILD*", "ACT" }, Math.Max(0, i_act - 1));
        }
        else
        {
          //Oben
          Cpl.cfgSet(new object[] { "*BUILD*", "OBJ" }, null);
          // With OBJ null and ACT 0 the view has no active object, and the defaults below disable
          // the panels.
          Cpl.cfgSet(new object[] { "*BUILD*", "ACT" }, 0);
        }

        //Listenansicht müss aktualisiert werden
        project_tv.reload();

        is_change = true;
      }

      else if (key == "rename")
      {
        // The rename menu's result is not read, so the tree is reloaded and the panels refreshed
        // on every call.
        BuildObjRenameDlg.ath_build_obj_rename_menu();
        project_tv.reload();

        is_change = true;
      }

      else if (key == "import")
      {
        // The tree is reloaded only when ath_dwg_build_import reports at least one imported
        // object.
        if (ath_dwg_build_import())
        {
          project_tv.reload();
          is_change = true;
        }
      }

      //Update??
      if (is_change)
      {
        // The counters are refreshed for every change, whatever the MODE.
        ath_build_main_defaults0();

        // These MODE values match the ones the tab_change branch stores below.
        if ("MAIN" == mode)
        {
          ath_build_main_defaults();
        }
        else if ("TAGGING" == mode)
        {
          ath_build_tagging_defaults();
        }
        else if ("ADDRESS" == mode)
        {
          ath_build_address_defaults();
        }
      }

      //Clicken in den Tabs
      else if (key == "tab_change")
      {
        // The tree is refreshed before MODE is stored so the new tab reads the current selection.
        project_tv.defaults();

        // Tabs are compared by reference against the three designer pages. Any other selection
        // leaves MODE unchanged.
        if (TabCtrl.SelectedTab == main_tab)
        {
          Cpl.cfgSet(new object[] { "*BUILD*", "MODE" }, "MAIN");
          ath_build_main_defaults();
        }
        else if (TabCtrl.SelectedTab == tagging_tab)
        {
          Cpl.cfgSet(new object[] { "*BUILD*", "MODE" }, "TAGGING");
          ath_build_tagging_defaults();
        }
        else if (TabCtrl.SelectedTab == address_tab)
        {
          Cpl.cfgSet(new object[] { "*BUILD*", "MODE" }, "ADDRESS");
          ath_build_address_defaults();
        }
      }

      // The pointer is closed only when OBJ was read. When OBJ was missing, the pointer is the
      // empty local instance.
      if (ok) DtaFilePointer.close(ref obj_fp);
    }
    /// <summary>
    /// Fills the object counters under the tree: own children (EL) and all references. It also
    /// stores the resolved COUNTRY back into the configuration.
    /// </summary>
    private void ath_build_main_defaults0()
    {
      // Set before any control is touched, so events raised by the label writes below are ignored.
      // It is cleared again at the end, and this method has no early return.
      m_defaults_is_running = true;
      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Länderkennug
      string country = "";
      // Falls back to the global _COUNTRY when the dialog has no COUNTRY of its own.
      if (!Cpl.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country)) Cpl.cfgGet("_COUNTRY", ref country);

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      // As in the action methods, the record opens only for an active object. With ACT 0, obj_fp
      // stays an empty instance.
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);

      //Kurservalues
      Ename[] objects = new Ename[0];
      // References are looked up only for a non-zero Ename. An empty Ename leaves the count at 0.
      if (obj != null && obj.e0 != 0 && obj.e1 != 0) Cpl.buildObjRefs(obj, ref objects);

      //Kurservalues
      Cpl.cfgSet(new object[] { "*BUILD*", "ACT" }, i_act);
      // ACT is written back unchanged and COUNTRY with the resolved value. A dialog without its
      // own COUNTRY keeps the _COUNTRY fallback from then on.
      Cpl.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country);

      //Liste muss aktualisiert werdem
      project_tv.defaults();

      // With no active object the counter labels are blanked rather than hidden.
      if (b_act)
      {
        //Objektbereich ausschalten
        Label[] lbls = new Label[]
        {
          objects_lbl, total_lbl, //Anzahl
          obj_txt_lbl, own_txt_lbl, total_txt_lbl //Txt
        };
        // Clears both the captions and the numbers, so the area reads empty rather than showing
        // stale counts.
        foreach (Label lbl in lbls) lbl.Text = "";
      }

      else
      {
        //Objektbreich einschalten
        obj_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_046", "Objekte");
        own_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_047", "Eigene");
        total_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_038", "Gesamt");

        Ename[] children = new Ename[0];
        // EL is read from the selected object's own record. The total counter instead uses the
        // references found through buildObjRefs.
        obj_fp.get("EL", ref children);

        // Example: an object with 2 EL entries and 5 references shows 2 next to the own caption
        // and 5 next to the total caption.
        objects_lbl.Text = children.Length.ToString();
        total_lbl.Text = objects.Length.ToString();
      }
      if (ok) DtaFilePointer.close(ref obj_fp);

      m_defaults_is_running = false;
    }

    /// <summary>
    /// Writes one edited property of the selected object. Projects store values directly. A
    /// sub-order stores its own value only while the matching checkbox is set; otherwise it shows
    /// the value resolved through buildDataGet.
    /// </summary>
    private void ath_build_main_action(string key)
    {
      // Same guard as the tree-level dispatcher. Control writes made by a defaults method are not
      // stored again.
      if (m_defaults_is_running) return;

      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);

      //Objekt ermitteln
      Ename obj = new Ename();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      DtaFilePointer obj_fp = new DtaFilePointer();
      // Here the record is opened whenever OBJ exists, without looking at ACT.
      if (ok) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      if (obj_fp == null) return;

      //Objekttype
      string type = "";
      // TYPE is read from the root of the record. Only the exact string "PROJECT" makes is_project
      // true.
      obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      //Aktion
      bool is_action = !ok;

      //Kurservalues
      string country = "";
      // COUNTRY is read as stored. The defaults methods write a resolved value into it, so the
      // _COUNTRY fallback is not needed here.
      Cpl.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country);

      string name = "";
      // name holds the raw LABEL value. bezGet below picks its text for a given country.
      obj_fp.lobjGet("LABEL", ref name);

      //Land ändern
      if (key == "country")
      {
        // The combo index is turned into a country code. It becomes the new COUNTRY and relabels
        // the text box at once.
        string country_xn = country_cb.getCountryCode(country_cb.SelectedIndex);
        Cpl.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country_xn);

        //Bezeichnung
        label_tb.Text = Cpl.bezGet(name, country_xn);

        //Liste updaten
        if (country_xn != country)
        {
          project_tv.reload();
        }
      }

      //Bezeichnung ändern
      else if (key == "label_edit")
      {
        // An empty result means the edit dialog was cancelled, and nothing is written.
        string label_edit = label_edit_btn.Clicked(name, country);
        // Label changes made in the edit dialog are written only when an OBJ was read.
        if (label_edit.Length > 0)
        {
          //Eintragen
          if (ok) obj_fp.set("LABEL", label_edit);

          //Fenster
          label_tb.Text = Cpl.bezGet(label_edit, country);

          //Liste updaten
          if (name != label_edit)
          {
            project_tv.reload();
            // Timestamps and caches are refreshed only when the edit produced a label that differs
            // from the stored one.
            ath_build_main_time_set(obj, date_lbl, time_lbl);
          }
        }
      }

      //Bezeichnung bestätigt
      else if (key == "label")
      {
        // Validate updates name by ref from the text box and the current country before the label
        // is stored.
        label_tb.Validate(ref name, country);

        //Eintragen
        obj_fp.set("LABEL", name);

        //Liste updaten
        project_tv.reload();

        // The confirmed-text branch reloads the tree and stamps the time on every call, without
        // comparing old and new label.
        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Architekt
      else if (key == "is_architect")
      {
        // Checking clears the field and moves focus there. Nothing is stored until the field loses
        // focus and the architect branch runs.
        if (is_architect_chk.Checked)
        {
          architect_tb.Text = "";
          architect_tb.Enabled = true;
          architect_tb.Focus();
        }

        else
        {
          // The empty own value is written before buildDataGet runs, so the text shown is read
          // after the change.
          obj_fp.lobjSet("ARCHITECT", "");
          architect_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "ARCHITECT", ref value);
          architect_tb.Text = value;

          // Unchecking counts as an edit, so the change time and caches are refreshed.
          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "architect")
      {
        // Each text field below follows one pattern. The value is trimmed before storing. An empty
        // result falls back to the resolved value and unchecks the box, so the box stays editable
        // only for projects.
        string value = architect_tb.Text.Trim();
        // The trimmed text is written back to the box, so leading and trailing blanks disappear
        // from the view as well.
        architect_tb.Text = value;
        obj_fp.lobjSet("ARCHITECT", value);

        // Unchecking here re-enters this method through CheckedChanged with key "is_architect".
        // That call writes "" again.
        if ("" == value)
        {
          architect_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "ARCHITECT", ref value2);
          architect_tb.Text = value2;

          is_architect_chk.Checked = false;
        }

        // Runs after every leave of the field, whether or not the text changed.
        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Hersteller
      else if (key == "is_manufacturer")
      {
        // MANUFACTURER follows the same steps as the architect checkbox branch.
        if (is_manufacturer_chk.Checked)
        {
          manufacturer_tb.Text = "";
          manufacturer_tb.Enabled = true;
          manufacturer_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("MANUFACTURER", "");
          manufacturer_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "MANUFACTURER", ref value);
          manufacturer_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "manufacturer")
      {
        // Same trim, store and fallback steps as the architect field.
        string value = manufacturer_tb.Text.Trim();
        manufacturer_tb.Text = value;
        obj_fp.lobjSet("MANUFACTURER", value);

        if ("" == value)
        {
          manufacturer_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "MANUFACTURER", ref value2);
          manufacturer_tb.Text = value2;

          is_manufacturer_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Person
      else if (key == "is_person")
      {
        // PERSONINCHARGE follows the architect checkbox steps. Its box is person_tb.
        if (is_person_chk.Checked)
        {
          person_tb.Text = "";
          person_tb.Enabled = true;
          person_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("PERSONINCHARGE", "");
          person_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "PERSONINCHARGE", ref value);
          person_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "person")
      {
        // Same steps for PERSONINCHARGE.
        string value = person_tb.Text.Trim();
        person_tb.Text = value;
        obj_fp.lobjSet("PERSONINCHARGE", value);

        if ("" == value)
        {
          person_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "PERSONINCHARGE", ref value2);
          person_tb.Text = value2;

          is_person_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Bauphase
      else if (key == "is_phase")
      {
        // PHASE checkbox, same steps.
        if (is_phase_chk.Checked)
        {
          phase_tb.Text = "";
          phase_tb.Enabled = true;
          phase_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("PHASE", "");
          phase_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "PHASE", ref value);
          phase_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "phase")
      {
        // PHASE field, same steps.
        string value = phase_tb.Text.Trim();
        phase_tb.Text = value;
        obj_fp.lobjSet("PHASE", value);

        if ("" == value)
        {
          phase_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "PHASE", ref value2);
          phase_tb.Text = value2;

          is_phase_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Bau-Id
      else if (key == "is_build")
      {
        // BUILD_ID is stored under that key, while its controls are named build_*.
        if (is_build_chk.Checked)
        {
          build_tb.Text = "";
          build_tb.Enabled = true;
          build_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("BUILD_ID", "");
          build_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "BUILD_ID", ref value);
          build_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "build")
      {
        // BUILD_ID field, same trim, store and fallback steps.
        string value = build_tb.Text.Trim();
        build_tb.Text = value;
        obj_fp.lobjSet("BUILD_ID", value);

        if ("" == value)
        {
          build_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "BUILD_ID", ref value2);
          build_tb.Text = value2;

          is_build_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Lage
      else if (key == "is_location")
      {
        // LOCATION checkbox, same steps.
        if (is_location_chk.Checked)
        {
          location_tb.Text = "";
          location_tb.Enabled = true;
          location_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("LOCATION", "");
          location_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "LOCATION", ref value);
          location_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "location")
      {
        // LOCATION field, same steps.
        string value = location_tb.Text.Trim();
        location_tb.Text = value;
        obj_fp.lobjSet("LOCATION", value);

        if ("" == value)
        {
          location_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "LOCATION", ref value2);
          location_tb.Text = value2;

          is_location_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      //Etage
      else if (key == "is_floor")
      {
        // FLOOR checkbox, same steps.
        if (is_floor_chk.Checked)
        {
          floor_tb.Text = "";
          floor_tb.Enabled = true;
          floor_tb.Focus();
        }

        else
        {
          obj_fp.lobjSet("FLOOR", "");
          floor_tb.Enabled = false;

          string value = "";
          Cpl.buildDataGet(obj, "FLOOR", ref value);
          floor_tb.Text = value;

          ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }
      else if (key == "floor")
      {
        // FLOOR field, same steps.
        string value = floor_tb.Text.Trim();
        floor_tb.Text = value;
        obj_fp.lobjSet("FLOOR", value);

        if ("" == value)
        {
          floor_tb.Enabled = is_project;

          string value2 = "";
          Cpl.buildDataGet(obj, "FLOOR", ref value2);
          floor_tb.Text = value2;

          is_floor_chk.Checked = false;
        }

        ath_build_main_time_set(obj, date_lbl, time_lbl);
      }

      else if (key == "txtgen")
      {
        //Datenänderung
        cpl_build_obj_upd(obj);

        //Dialog
        DtaFilePointer txtgen_fp = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, obj);
        // cpl_build_obj_upd has already run, so the dialog opens on a current BUILD record. The
        // using block disposes the BUILD pointer when the dialog returns.
        using (txtgen_fp)
        {
          // Timestamps are touched only when the dialog reports a change.
          if (txtgen_btn.openDlg("BUILD", txtgen_fp)) ath_build_main_time_set(obj, date_lbl, time_lbl);
        }
      }

      // Closed only when OBJ was read, matching the open above.
      if (ok) DtaFilePointer.close(ref obj_fp);
    }
    /// <summary>
    /// Loads the Main tab for the selected object. There are three states: nothing active (all
    /// disabled), a project (all fields editable, checkboxes off), and a sub-order (checkbox marks
    /// an own value, text shows the resolved value).
    /// </summary>
    private void ath_build_main_defaults()
    {
      // Set before country_cb.selectCountry and the control writes below, which would otherwise
      // raise events that reach the actions.
      m_defaults_is_running = true;
      //Ansicht aktualisieren
      string name = "";
      string label = "";
      string offer = "";
      Ename[] objects = new Ename[0];

      //Komponentensteuerung
      bool is_project = false;
      bool is_address = false;

      //Objekt ermitteln
      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      Ename obj = new Ename();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      bool b_act = i_act == 0;

      string country = "";
      // Same COUNTRY fallback to _COUNTRY as in the counter refresh.
      if (!Cpl.cfgGet(new object[] { "*BUILD*", "COUNTRY" }, ref country)) Cpl.cfgGet("_COUNTRY", ref country);

      // Storing ACT and the resolved COUNTRY lets later actions read COUNTRY without the fallback.
      Cpl.cfgSet(new object[] { "*BUILD*", "ACT" }, i_act);
      Cpl.cfgSet(new object[] { "*BUILD*", "COUNTRY" }, country);

      //Iso
      country_cb.selectCountry(country);

      //Objekt:= In Ansicht exisitiert kein Objekt
      DtaFilePointer obj_fp = null;
      // With ACT 0, obj is set to null, so nothing below reads the stored OBJ.
      if (b_act)
      {
        name = "";
        obj = null;
      }

      //Objekt:= Mit Objekt arbeiten
      else
      {
        // A failed open is replaced by an empty pointer, so the reads below run without null
        // checks.
        if (ok) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
        if (obj_fp == null) obj_fp = new DtaFilePointer();

        //Objekttype
        string type = "";
        // The type decides between the project and sub-order layouts further down.
        obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

        is_project = ok && "PROJECT" == type;
        // A failed OBJ lookup turns the branch below into the "nothing active" state.
        b_act = !ok;

        name = "";
        // NAME, LABEL and OFFER are read raw. LABEL is turned into text for COUNTRY only when it
        // is shown.
        obj_fp.lobjGet("NAME", ref name);
        label = "";
        obj_fp.lobjGet("LABEL", ref label);
        offer = "";
        obj_fp.lobjGet("OFFER", ref offer);

        // cpl_build_obj_address returns null unless some ADDRESS field is non-empty, so is_address
        // means the object holds an own address.
        DataItem address = cpl_build_obj_address(obj_fp);
        is_address = address != null;

        objects = new Ename[0];
        // The remove button below depends on this count. An object still referenced cannot be
        // removed.
        if (obj.e0 != 0 && obj.e1 != 0) Cpl.buildObjRefs(obj, ref objects);
      }

      //Komponentensteuerung
      if (b_act)
      {
        // These labels are hidden rather than cleared, so they keep their last text until a
        // project is shown again.
        Label[] lbls = new Label[] 
        {
          name_lbl, name_txt_lbl,
          offer_lbl, offer_txt_lbl
        };
        foreach (Label lbl in lbls) lbl.Visible = false;

        label_tb.Text = "";
        // The label box is emptied and disabled, so no edit can be written while nothing is
        // active.
        label_tb.Enabled = false;

        lbls = new Label[] 
        {
          create_lbl, date_lbl, time_lbl, //Info
          create_txt_lbl, chg_txt_lbl //Txt
        };
        foreach (Label lbl in lbls) lbl.Visible = false;

        TextBox[] tbxs = new TextBox[]
        {
          architect_tb, 
          manufacturer_tb, 
          person_tb, 
          phase_tb,
          build_tb,
          location_tb, 
          floor_tb
        };
        // The seven inherited-field boxes are emptied and locked.
        for (int i = 0; i < tbxs.Length; i++)
        {
          TextBox tbx = tbxs[i];
          tbx.Text = "";
          tbx.Enabled = false;
        }

        CheckBox[] chks = new CheckBox[]
        {
          is_architect_chk,
          is_manufacturer_chk,
          is_person_chk,
          is_phase_chk,
          is_build_chk,
          is_location_chk,
          is_floor_chk,
          is_address_chk
        };
        for (int i = 0; i < chks.Length; i++)
        {
          CheckBox chk = chks[i];
          // Setting Checked to false raises CheckedChanged. The guard turns that into a no-op.
          chk.Checked = false;
          chk.Enabled = false;
        }

        // Buttons that need a selected object are disabled. Add and import are not touched and
        // stay available.
        rename_btn.Enabled = false;
        rem_btn.Enabled = false;
        txtgen_btn.Enabled = false;
        label_edit_btn.Enabled = false;
      }
      else if (is_project)
      {
        Control[] ctrls = new Control[]
        {
          name_lbl, name_txt_lbl,
          offer_lbl, offer_txt_lbl
        };
        // Projects show the name and offer rows, which the empty state hides.
        foreach (Control ctrl in ctrls) ctrl.Visible = true;

        label_tb.Enabled = true;
        label_tb.Enabled = true;

        Label[] lbls = new Label[] 
        {
          create_lbl, date_lbl, time_lbl, //Info
          create_txt_lbl, chg_txt_lbl //Txt
        };
        foreach (Label lbl in lbls) lbl.Visible = true;
        // Captions are set from messages each time, because the empty state may have hidden them.
        create_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_010", "Erstellt");
        chg_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_011", "Geaendert");

        double create = 0;
        if (obj_fp == null) obj_fp = new DtaFilePointer();
        obj_fp.lobjGet(new object[] { "", "CREATE" }, ref create);
        string str_create = "";
        // strDate returns false when it cannot format the value, and the label then keeps its
        // previous text.
        if (Cpl.strDate(ref str_create, create)) { create_lbl.Text = str_create; }

        double change = 0;
        obj_fp.lobjGet(new object[] { "", "CHANGE" }, ref change);
        string str_change = "";
        if (Cpl.strDate(ref str_change, change)) { date_lbl.Text = str_change; }

        double time = 0;
        // Date and time both come from the same CHANGE value and are formatted two ways.
        obj_fp.lobjGet(new object[] { "", "CHANGE" }, ref time);
        string str_time = "";
        if (Cpl.strTime(ref str_time, time)) time_lbl.Text = str_time;

        name_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_023", "Auftrag");
        // For a project the name row is captioned with the ATH_BUILD_023 message.
        name_lbl.Text = name;

        // The stored label is shown in the text for the current COUNTRY.
        label_tb.Text = Cpl.bezGet(label, country);

        offer_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_009", "Angebot");
        offer_lbl.Text = offer;

        string d_architect = "";
        obj_fp.lobjGet("ARCHITECT", ref d_architect);
        architect_tb.Text = d_architect;
        // Projects are the top of the inheritance, so their fields are always editable and the
        // checkboxes stay unused.
        architect_tb.Enabled = true; //projekt: Eingabe ohne is_
        is_architect_chk.Checked = false;
        is_architect_chk.Enabled = false;

        string d_manufacturer = "";
        obj_fp.lobjGet("MANUFACTURER", ref d_manufacturer);
        manufacturer_tb.Text = d_manufacturer;
        manufacturer_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_manufacturer_chk.Checked = false;
        is_manufacturer_chk.Enabled = false;

        string d_personincharge = "";
        obj_fp.lobjGet("PERSONINCHARGE", ref d_personincharge);
        person_tb.Text = d_personincharge;
        person_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_person_chk.Checked = false;
        is_person_chk.Enabled = false;

        string d_phase = "";
        obj_fp.lobjGet("PHASE", ref d_phase);
        phase_tb.Text = d_phase;
        phase_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_phase_chk.Checked = false;
        is_phase_chk.Enabled = false;

        string d_build_id = "";
        obj_fp.lobjGet("BUILD_ID", ref d_build_id);
        build_tb.Text = d_build_id;
        build_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_build_chk.Checked = false;
        is_build_chk.Enabled = false;

        string d_location = "";
        obj_fp.lobjGet("LOCATION", ref d_location);
        location_tb.Text = d_location;
        location_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_location_chk.Checked = false;
        is_location_chk.Enabled = false;

        string d_floor = "";
        obj_fp.lobjGet("FLOOR", ref d_floor);
        floor_tb.Text = d_floor;
        floor_tb.Enabled = true; //projekt:  Eingabe ohne is_
        is_floor_chk.Checked = false;
        is_floor_chk.Enabled = false;

        // Projects have no own-address checkbox. The Address tab treats a project as always having
        // an address.
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;

        // Removal is allowed only when nothing references the object.
        rem_btn.Enabled = objects.Length == 0;
        // Rename, text generation and label editing are available for any active project.
        rename_btn.Enabled = true;
        txtgen_btn.Enabled = true;
        label_edit_btn.Enabled = true;
      }
      else
      {
        // The name and offer rows keep their visibility from the last state. Only their texts are
        // changed here.
        label_tb.Enabled = true;

        // Sub-orders reuse the same created and changed rows as projects.
        create_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_010", "Erstellt");
        chg_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_011", "Geaendert");

        double create = 0;
        if (obj_fp == null) obj_fp = new DtaFilePointer();
        obj_fp.lobjGet(new object[] { "", "CREATE" }, ref create);
        string str_create = "";
        if (Cpl.strDate(ref str_create, create)) { create_lbl.Text = str_create; }

        double change = 0;
        obj_fp.lobjGet(new object[] { "", "CHANGE" }, ref change);
        string str_change = "";
        if (Cpl.strDate(ref str_change, change)) { date_lbl.Text = str_change; }

        double time = 0;
        obj_fp.lobjGet(new object[] { "", "CHANGE" }, ref time);
        string str_time = "";
        if (Cpl.strTime(ref str_time, time)) time_lbl.Text = str_time;

        // Sub-orders reuse the name row with their own caption and leave the offer row empty.
        name_txt_lbl.Text = Cpl.getMsg("ATH_BUILD_033","Teilauftrag");
        name_lbl.Text = name;

        label_tb.Text = Cpl.bezGet(label, country);

        offer_txt_lbl.Text = "";
        offer_lbl.Text = "";

        //Eigene Daten
        string d_architect = "";
        obj_fp.lobjGet("ARCHITECT", ref d_architect);
        // A stored non-empty own value marks the field as set locally. The checkbox and the box's
        // enabled state follow that flag.
        bool is_architect = d_architect != "";

        string d_manufacturer = "";
        obj_fp.lobjGet("MANUFACTURER", ref d_manufacturer);
        bool is_manufacturer = d_manufacturer != "";

        string d_personincharge = "";
        obj_fp.lobjGet("PERSONINCHARGE", ref d_personincharge);
        bool is_person = d_personincharge != "";

        string d_phase = "";
        obj_fp.lobjGet("PHASE", ref d_phase);
        bool is_phase = d_phase != "";

        string d_build_id = "";
        obj_fp.lobjGet("BUILD_ID", ref d_build_id);
        bool is_build_id = d_build_id != "";

        string d_location = "";
        obj_fp.lobjGet("LOCATION", ref d_location);
        bool is_location = d_location != "";

        string d_floor = "";
        obj_fp.lobjGet("FLOOR", ref d_floor);
        bool is_floor = d_floor != "";

        //Gesamtdaten
        string d_architect_total = "";
        // The box shows the value buildDataGet returns, not the own value read above. The own
        // value only decides Checked and Enabled.
        Cpl.buildDataGet(obj, "ARCHITECT", ref d_architect_total);
        architect_tb.Text = d_architect_total;
        architect_tb.Enabled = is_architect;
        is_architect_chk.Checked = is_architect;
        // Sub-order checkboxes are enabled, so an own value can be turned on or off.
        is_architect_chk.Enabled = true;

        string d_manufacturer_total = "";
        Cpl.buildDataGet(obj, "MANUFACTURER", ref d_manufacturer_total);
        manufacturer_tb.Text = d_manufacturer_total;
        manufacturer_tb.Enabled = is_manufacturer;
        is_manufacturer_chk.Checked = is_manufacturer;
        is_manufacturer_chk.Enabled = true;

        string d_personincharge_total = "";
        Cpl.buildDataGet(obj, "PERSONINCHARGE", ref d_personincharge_total);
        person_tb.Text = d_personincharge_total;
        person_tb.Enabled = is_person;
        is_person_chk.Checked = is_person;
        is_person_chk.Enabled = true;

        string d_phase_total = "";
        Cpl.buildDataGet(obj, "PHASE", ref d_phase_total);
        phase_tb.Text = d_phase_total;
        phase_tb.Enabled = is_phase;
        is_phase_chk.Checked = is_phase;
        is_phase_chk.Enabled = true;

        string d_build_id_total = "";
        Cpl.buildDataGet(obj, "BUILD_ID", ref d_build_id_total);
        build_tb.Text = d_build_id_total;
        build_tb.Enabled = is_build_id;
        is_build_chk.Checked = is_build_id;
        is_build_chk.Enabled = true;

        string d_location_total = "";
        Cpl.buildDataGet(obj, "LOCATION", ref d_location_total);
        location_tb.Text = d_location_total;
        location_tb.Enabled = is_location;
        is_location_chk.Checked = is_location;
        is_location_chk.Enabled = true;

        string d_floor_total = "";
        Cpl.buildDataGet(obj, "FLOOR", ref d_floor_total);
        floor_tb.Text = d_floor_total;
        floor_tb.Enabled = is_floor;
        is_floor_chk.Checked = is_floor;
        is_floor_chk.Enabled = true;

        // Only Checked is set here. The Address tab's defaults set its enabled state.
        is_address_chk.Checked = is_address;

        // The same reference rule as for projects decides whether the object can be removed.
        rem_btn.Enabled = objects.Length == 0;
        rename_btn.Enabled = true;
        txtgen_btn.Enabled = true;
        label_edit_btn.Enabled = true;
      }
      // Closed only when OBJ was read. A replacement empty pointer is left unclosed.
      if (ok) DtaFilePointer.close(ref obj_fp);
      m_defaults_is_running = false;
    }
    #endregion
    #region Tagging
    /// <summary>
    /// Stores numbering prefixes (TAG/BAR, PANEL, ELEM) on the selected object. The defaults only
    /// enable these fields for projects.
    /// </summary>
    private void ath_build_tagging_action(string key)
    {
      // Same guard as the other actions, so tag values loaded by the defaults are not stored
      // again.
      if (m_defaults_is_running) return;

      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      // As in the other actions, the record opens only for an active object.
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      if (obj_fp == null) return;

      //Objekttype
      string type = "";
      obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      //Stab
      if (key == "bar")
      {
        // Trimmed first, then passed through strIncrement with a step of 0.
        string value = bar_tb.Text.Trim();
        // The value is normalised with strIncrement and a step of 0 before storing. Only bar_tb
        // shows the normalised text back.
        Cpl.strIncrement(ref value, 0);
        bar_tb.Text = value;
        obj_fp.lobjSet(new object[] { "TAG", "BAR" }, value);
      }
      //Platte
      else if (key == "panel")
      {
        string value = panel_tb.Text.Trim();
        Cpl.strIncrement(ref value, 0);
        // The PANEL prefix is normalised and stored in the same way as BAR.
        obj_fp.lobjSet(new object[] { "TAG", "PANEL" }, value);
      }
      //Element
      else if (key == "elem")
      {
        string value = elem_tb.Text.Trim();
        Cpl.strIncrement(ref value, 0);
        // The ELEM prefix is normalised and stored in the same way.
        obj_fp.lobjSet(new object[] { "TAG", "ELEM" }, value);
      }

      // Closed only when OBJ was read.
      if (ok) DtaFilePointer.close(ref obj_fp);
    }
    /// <summary>
    /// Projects show and edit their own tags. Sub-orders show the tags of their project read-only.
    /// With nothing active, the fields are cleared.
    /// </summary>
    private void ath_build_tagging_defaults()
    {
      // The guard covers the text box writes below. The early return further down clears it too.
      m_defaults_is_running = true;
      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      // The early exit must clear the guard itself, because the clear at the end is skipped.
      if (obj_fp == null) { m_defaults_is_running = false; return; }

      //Objekttype
      string type = "";
      obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      //Komponenten aktualisieren
      if (b_act)
      {
        TextBox[] tbxs = new TextBox[]
        {
          bar_tb, panel_tb, elem_tb
        };
        // Empty and disabled while nothing is active.
        foreach (TextBox tbx in tbxs)
        {
          tbx.Enabled = false;
          tbx.Text = "";
        }
      }

      else if (is_project)
      {
        string bar, panel, elem;
        bar = ""; panel = ""; elem = "";
        // A project reads its own TAG values and can edit them.
        obj_fp.lobjGet(new object[] { "TAG", "BAR" }, ref bar);
        obj_fp.lobjGet(new object[] { "TAG", "PANEL" }, ref panel);
        obj_fp.lobjGet(new object[] { "TAG", "ELEM" }, ref elem);

        bar_tb.Text = bar;
        panel_tb.Text = panel;
        elem_tb.Text = elem;

        TextBox[] tbxs = new TextBox[]
        {
          bar_tb, panel_tb, elem_tb
        };
        foreach (TextBox tbx in tbxs) tbx.Enabled = true;
      }

      else
      {
        // The owning project is found through buildObjProject and opened separately. Its pointer
        // is closed right after the three reads.
        Ename project = Cpl.buildObjProject(obj);
        DtaFilePointer project_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, project);
        // An empty pointer stands in when the project cannot be opened, and the fields then read
        // as empty.
        if (project_fp == null) project_fp = new DtaFilePointer();

        string bar, panel, elem;
        bar = ""; panel = ""; elem = "";
        project_fp.lobjGet(new object[] { "TAG", "BAR" }, ref bar);
        project_fp.lobjGet(new object[] { "TAG", "PANEL" }, ref panel);
        project_fp.lobjGet(new object[] { "TAG", "ELEM" }, ref elem);
        DtaFilePointer.close(ref project_fp);

        bar_tb.Text = bar;
        panel_tb.Text = panel;
        elem_tb.Text = elem;

        TextBox[] tbxs = new TextBox[]
        {
          bar_tb, panel_tb, elem_tb
        };
        // Boxes are locked, so these shown values cannot be edited here.
        foreach (TextBox tbx in tbxs) tbx.Enabled = false;
      }

      // Closed only when OBJ was read.
      if (ok) DtaFilePointer.close(ref obj_fp);
      m_defaults_is_running = false;
    }
    #endregion
    #region Adresse
    /// <summary>
    /// Writes address fields of the selected object. The checkbox copies or clears a sub-order's
    /// own address.
    /// </summary>
    private void ath_build_address_action(string key)
    {
      // Same guard as the other actions.
      if (m_defaults_is_running) return;

      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      // As in the other actions, the record opens only for an active object.
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      if (obj_fp == null) return;

      //Objekttype
      string type = "";
      obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      //Ein/Ausblenden
      if (key == "is_address")
      {
        //Adressfelder
        object[] adress_field_at = new object[0];
        // dir lists the field keys under the object's own ADDRESS. An object with no ADDRESS
        // entries yields an empty list, and the loops below copy or clear nothing.
        if (obj_fp != null) obj_fp.dir("ADDRESS", ref adress_field_at);

        // Turning the address on copies every resolved field into the object's own ADDRESS. This
        // makes the sub-order start from the inherited values.
        if (is_address_chk.Checked)
        {
          //Editoren ein- oder ausblenden
          bool value_init = false;
          foreach (object fidx in adress_field_at)
          {
            //Wert holen
            string value = "";
            // Each value is resolved through buildDataGet on the ADDRESS path, then written into
            // the object's own record under the same key.
            Cpl.buildDataGet(obj, new object[] { "ADDRESS", fidx }, ref value);

            if ("" != value) value_init = true;

            obj_fp.lobjSet(new object[] { "ADDRESS", fidx }, value);
          }

          //Falls keins vorhanden:= Fälschlicherweise aus
          if (!value_init) obj_fp.lobjSet(new object[] { "ADDRESS", "NAME1" }, "...");
        }
        else
        {
          // Turning it off blanks each own field. The defaults then fall back to inherited values.
          foreach (object fidx in adress_field_at) obj_fp.lobjSet(new object[] { "ADDRESS", fidx }, "");
        }

        // Both directions of the checkbox count as an edit and refresh the change time and caches.
        ath_build_main_time_set(obj, date_lbl, time_lbl);
        // Reloads the tab so the enabled state follows the new data.
        ath_build_address_defaults();
      }

      else
      {
        //Titel
        if (key == "title")
        {
          // Each field is trimmed, shown trimmed and written to its own key under ADDRESS. An
          // empty result stores "" and keeps the key.
          string txt1 = title_tb.Text.Trim();
          title_tb.Text = txt1;
          obj_fp.lobjSet(new object[] { "ADDRESS", "TITLE" }, txt1);
        }
        else if (key == "name1")
        {
          string txt2 = name1_tb.Text.Trim();
          name1_tb.Text = txt2;
          obj_fp.lobjSet(new object[] { "ADDRESS", "NAME1" }, txt2);
        }
        else if (key == "name2")
        {
          string txt3 = name2_tb.Text.Trim();
          name2_tb.Text = txt3;
          obj_fp.lobjSet(new object[] { "ADDRESS", "NAME2" }, txt3);
        }
        else if (key == "street")
        {
          string txt4 = street_tb.Text.Trim();
          street_tb.Text = txt4;
          obj_fp.lobjSet(new object[] { "ADDRESS", "STREET" }, txt4);
        }

        else if (key == "zip")
        {
          string txt6 = zip_tb.Text.Trim();
          zip_tb.Text = txt6;
          obj_fp.lobjSet(new object[] { "ADDRESS", "ZIP" }, txt6);
        }
        else if (key == "place")
        {
          string txt7 = place_tb.Text.Trim();
          place_tb.Text = txt7;
          obj_fp.lobjSet(new object[] { "ADDRESS", "PLACE" }, txt7);
        }
        else if (key == "country")
        {
          string txt8 = country_tb.Text.Trim();
          country_tb.Text = txt8;
          obj_fp.lobjSet(new object[] { "ADDRESS", "COUNTRY" }, txt8);
        }
        else if (key == "phone")
        {
          string txt9 = phone_tb.Text.Trim();
          phone_tb.Text = txt9;
          obj_fp.lobjSet(new object[] { "ADDRESS", "PHONE" }, txt9);
        }
        else if (key == "phone2")
        {
          string txt10 = phone2_tb.Text.Trim();
          phone2_tb.Text = txt10;
          obj_fp.lobjSet(new object[] { "ADDRESS", "PHONE2" }, txt10);
        }
        else if (key == "fax")
        {
          string txt11 = fax_tb.Text.Trim();
          fax_tb.Text = txt11;
          obj_fp.lobjSet(new object[] { "ADDRESS", "FAX" }, txt11);
        }
        else if (key == "mail")
        {
          string txt12 = mail_tb.Text.Trim();
          mail_tb.Text = txt12;
          obj_fp.lobjSet(new object[] { "ADDRESS", "MAIL" }, txt12);
        }
        else if (key == "url")
        {
          string txt13 = url_tb.Text.Trim();
          url_tb.Text = txt13;
          obj_fp.lobjSet(new object[] { "ADDRESS", "URL" }, txt13);
        }
      }

      // Closed only when OBJ was read.
      if (ok) DtaFilePointer.close(ref obj_fp);
    }
    /// <summary>
    /// Projects always have editable fields and a disabled checkbox. Sub-orders are editable only
    /// when any own ADDRESS field is non-empty. Displayed values are always the resolved ones.
    /// </summary>
    private void ath_build_address_defaults()
    {
      // Set before the checkbox and text box writes below, which would otherwise reach the address
      // action.
      m_defaults_is_running = true;
      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      DtaFilePointer obj_fp = new DtaFilePointer();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (ok && !b_act) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
      // The early exit clears the guard before leaving.
      if (obj_fp == null) { m_defaults_is_running = false; return; }

      //Objekttype
      string type = "";
      obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      //Existenzprüfung
      bool is_address = is_project; //Projekt hat ausblenden
      object[] adress_field_at = new object[0];
      if (obj_fp != null) obj_fp.dir("ADDRESS", ref adress_field_at);
      // The foreach casts each key to string. The own values set is_address, while the texts shown
      // below come from buildDataGet.
      foreach (string fidx in adress_field_at)
      {
        //Wert holen
        string value = "";
        obj_fp.lobjGet(new object[] { "ADDRESS", fidx }, ref value);

        //Exist?
        if (value != "") is_address = true;
      }

      if (b_act)
      {
        // Nothing active: the checkbox is off and locked.
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;
      }
      else if (is_project)
      {
        is_address_chk.Checked = false;
        is_address_chk.Enabled = false;
      }
      else
      {
        // A sub-order's checkbox mirrors whether it holds any own address value.
        is_address_chk.Checked = is_address;
        is_address_chk.Enabled = true;
      }

      //Eingabefeld ausschalten
      Control[] ctrls = new Control[]
      {
        title_tb, name1_tb, name2_tb, 
        street_tb, zip_tb, place_tb, country_tb, phone_tb, 
        phone2_tb, fax_tb, mail_tb, url_tb
      };
      foreach (Control ctrl in ctrls) ctrl.Enabled = is_address; //Projekt hat ausblenden

      // Resolved values are loaded only for a non-empty Ename. Otherwise the fields are blanked.
      if (obj.e0 != 0 && obj.e1 != 0)
      {
        string title = "";
        // With is_address false the boxes are disabled but still filled, so a sub-order shows
        // read-only values that are not its own.
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "TITLE" }, ref title);
        title_tb.Text = title;

        string name1 = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "NAME1" }, ref name1);
        name1_tb.Text = name1;

        string name2 = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "NAME2" }, ref name2);
        name2_tb.Text = name2;

        string street = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "STREET" }, ref street);
        street_tb.Text = street;

        string zip = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "ZIP" }, ref zip);
        zip_tb.Text = zip;

        string place = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "PLACE" }, ref place);
        place_tb.Text = place;

        string country = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "COUNTRY" }, ref country);
        country_tb.Text = country;

        string phone = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "PHONE" }, ref phone);
        phone_tb.Text = phone;

        string phone2 = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "PHONE2" }, ref phone2);
        phone2_tb.Text = phone2;

        string fax = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "FAX" }, ref fax);
        fax_tb.Text = fax;

        string mail = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "MAIL" }, ref mail);
        mail_tb.Text = mail;

        string url = "";
        Cpl.buildDataGet(obj, new object[] { "ADDRESS", "URL" }, ref url);
        url_tb.Text = url;
      }
      else
      {
        //Eingabefeld reseten
        foreach (Control ctrl in ctrls) ctrl.Text = "";
      }

      // Closed only when OBJ was read.
      if (ok) DtaFilePointer.close(ref obj_fp);
      m_defaults_is_running = false;
    }
    #endregion

    #region Static Utility
    /// <summary>
    /// Deletes bottom-up: every SUB child is purged first, so a node's own record is removed only
    /// when no SUB and no EL entries remain. A node that still holds EL entries is kept, and so is
    /// every ancestor above it.
    /// </summary>
    private void cpl_build_purge(Ename obj)
    {
      // For a null or empty Ename the pointer stays an empty instance and is not closed at the
      // end.
      DtaFilePointer obj_fp = new DtaFilePointer();
      if (!Ename.isNullOrEmpty(obj)) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);

      Ename[] children_at = new Ename[0];
      if (obj_fp.get("SUB", ref children_at))
      {
        // Recursion goes depth-first, so the deepest sub-orders are handled first.
        foreach (Ename child_ic in children_at) cpl_build_purge(child_ic);
      }

      // The SUB list is read again after the recursion because purged children may have cleared
      // it. A null set removes this node's record.
      if (!obj_fp.get("SUB", ref children_at) && !obj_fp.get("EL", ref children_at)) obj_fp.set(null, null);

      // Closed under the same condition as the open.
      if (!Ename.isNullOrEmpty(obj)) DtaFilePointer.close(ref obj_fp);
    }

    /// <summary>
    /// Collects sub-order NAMEs depth-first in pre-order (a child, then its descendants, then the
    /// next child) and appends them to nam_lst. A null list starts empty.
    /// </summary>
    public static string[] cpl_build_project_lot_names(Ename top_ename, string[] nam_lst)
    {
      // Lets callers start the walk without an array.
      if (nam_lst == null) nam_lst = new string[0];

      DtaFilePointer top_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, top_ename);

      Ename[] lb_at = new Ename[0];
      if (top_fp.get("SUB", ref lb_at))
      {
        foreach (Ename lb_ic in lb_at)
        {
          DtaFilePointer lb_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, lb_ic);
          string nam_ix = "";
          // A sub-order that cannot be opened still adds an empty name, keeping one entry per
          // sub-order.
          if (lb_fp != null) lb_fp.lobjGet("NAME", ref nam_ix);
          // Append returns a new array, so nam_lst is reassigned before it is passed into the
          // recursion. Example: sub-orders A, which has A1, and B give [A, A1, B].
          nam_lst = CplArray.Append(nam_lst, nam_ix);
          nam_lst = cpl_build_project_lot_names(lb_ic, nam_lst);
          // Each sub-order's pointer is closed after its subtree has been walked.
          DtaFilePointer.close(ref lb_fp);
        }
      }

      DtaFilePointer.close(ref top_fp);

      return nam_lst;
    }

    /// <summary>
    /// Joins the two names with a space and trims the result, e.g. "P1" and "A7" give "P1 A7", and
    /// "P1" with "" gives "P1".
    /// </summary>
    public static string cpl_build_libname(string project, string offer)
    {
      return (Cpl.strName(project) + " " + Cpl.strName(offer)).Trim();
    }
    /// <summary>
    /// Returns "" unless both NAME and OFFER can be read.
    /// </summary>
    public static string cpl_build_obj_libname(DtaFilePointer obj)
    {
      if (obj == null) return "";

      string pNam = "";
      bool ok_for_name = obj.lobjGet("NAME", ref pNam);
      string pOff = "";
      bool ok_for_offer = obj.lobjGet("OFFER", ref pOff);
      // Both reads must succeed. A record without an OFFER entry yields "" even when NAME exists.
      if (ok_for_name && ok_for_offer)
        return cpl_build_libname(pNam, pOff);

      else
        return "";
    }

    /// <summary>
    /// Stamps the object's change time, rebuilds its cache and the cache of every sub-order below
    /// it, then shows the current local date and time. Null labels are skipped.
    /// </summary>
    public static void ath_build_main_time_set(Ename obj, Label date_lbl, Label time_lbl)
    {
      DtaFilePointer obj_fp = new DtaFilePointer();
      // A null or empty Ename leaves obj_fp as an empty instance. It is still passed to the stamp
      // call but is not closed.
      bool ob = obj != null && obj.e0 != 0 && obj.e1 != 0;
      if (ob) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);

      cpl.lobj_time_stamp(obj_fp);

      // The object's cache is rebuilt after the stamp, so its CHANGE field carries the new time.
      cpl_build_obj_upd(obj);

      Ename lot;
      // Sub-order caches are rebuilt as well, because each one copies the project's NAME, LABEL
      // and OFFER and the fields resolved through its lot into its own record.
      Ename[] lots = cpl_build_obj_lots_all(obj);
      foreach (Ename i_lot in lots)
      {
        lot = i_lot;
        cpl_build_obj_upd(lot);
      }

      // The labels show the local clock, not the stored CHANGE value read back.
      if (date_lbl != null) date_lbl.Text = System.DateTime.Now.ToShortDateString();
      if (time_lbl != null) time_lbl.Text = System.DateTime.Now.ToLongTimeString();

      if (ob) DtaFilePointer.close(ref obj_fp);
    }
    #endregion
    #region Informations-Update Cache
    /// <summary>
    /// Rebuilds the BUILD cache record of one object: project and sub-order names and labels, text
    /// settings, inherited people and place fields, timestamps, and the generated text lines.
    /// Returns null for a null or empty Ename.
    /// </summary>
    public static DataItem cpl_build_obj_upd(Ename obj)
    {
      // && binds tighter than ||, so this returns null for a null obj or when e0 and e1 are both
      // zero.
      if (obj == null || obj.e0 == 0 && obj.e1 == 0) return null;

      DtaFilePointer buildUpd_fp = new DtaFilePointer();
      buildUpd_fp = DtaFilePointer.open(DtaType.BUILD, DtaFilePointer.kReadWrite, obj);

      // An existing record is updated in place, so fields not set below keep their earlier values.
      DataItem upd = buildUpd_fp.get(null) == null ? new DataItem() : buildUpd_fp.get(null);

      // Project and lot are resolved from the object. When either is missing, an empty pointer
      // stands in so the reads below need no null checks.
      Ename project = Cpl.buildObjProject(obj);
      DtaFilePointer project_fp = new DtaFilePointer();
      bool pro = project != null && project.e0 != 0 && project.e1 != 0;
      if (pro) project_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, project);
      if (project_fp == null) project_fp = new DtaFilePointer();

      Ename lot = Cpl.buildObjLot(obj);
      DtaFilePointer lot_fp = new DtaFilePointer();
      bool lbb = lot != null && lot.e0 != 0 && lot.e1 != 0;
      if (lbb) lot_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, lot);
      if (lot_fp == null) lot_fp = new DtaFilePointer();

      string name = "";
      bool pnm = project_fp.lobjGet("NAME", ref name);
      string label = "";
      bool pbz = project_fp.lobjGet("LABEL", ref label);
      string offer = "";
      // An empty OFFER counts as missing.
      bool pof = project_fp.lobjGet("OFFER", ref offer) && offer != "";

      string lName = "";
      string lNBZ = "";
      bool lnm = false;
      bool lnz = false;
      // Sub-order fields are filled only when the object's lot differs from its project. A project
      // itself therefore gets no LOT entries.
      if (project != null && lot != null && !project.Equals(lot))
      {
        lnm = lot_fp.lobjGet("NAME", ref lName);
        lnz = lot_fp.lobjGet("LABEL", ref lNBZ);
      }

      //Neu schreiben
      upd.set("TYPE", "BUILD");
      // A failed read writes null, so an earlier cached value is replaced and not kept.
      upd.set("PROJECT", pnm ? name : null);
      upd.set("PROJECT_LABEL", pbz ? label : null);
      upd.set("OFFER", pof ? offer : null);

      upd.set("LOT", lnm ? lName : null);
      upd.set("LOT_LABEL", lnz ? lNBZ : null);

      //Ausgabestatus
      int txtgen = 0;
      // TXTGEN, TXTLINE and TXTSEQU get defaults only when absent, which keeps user settings from
      // the text dialog.
      if (!upd.get("TXTGEN", ref txtgen))
      {
        // The default TXTGEN value is derived by objTxtBit from the record built so far.
        upd.set("TXTGEN", Cpl.objTxtBit(upd, false));
      }

      //Textüberschriften
      int[] txtheader_ai = new int[0];
      if (!upd.get("TXTLINE", ref txtheader_ai))
      {
        // Default text line headers for the BUILD kind come from objTxtLine.
        upd.set("TXTLINE", Cpl.objTxtLine("BUILD"));
      }

      //Textsortierung
      int[] txtsequ_ai = new int[0];
      if (!upd.get("TXTSEQU", ref txtheader_ai))
      {
        upd.set("TXTSEQU", Cpl.objTxtSequ("BUILD"));
      }

      //Lot-dependet Upd

      string[] key_at = new string[]
      {
        "PERSONINCHARGE", "ARCHITECT", "MANUFACTURER",
        "PHASE", "BUILD_ID", "LOCATION", "FLOOR"
      };
      // Inherited values are copied only when non-empty. An emptied value therefore leaves the
      // earlier cached entry in place.
      foreach (string key in key_at)
      {
        string value = "";
        // Values are resolved through the lot returned by buildObjLot, not through obj itself.
        Cpl.buildDataGet(lot, key, ref value);
        if (value != "") upd.set(key, value);
      }


      //Zeitstempel Aktivator Hinzufügen
      if (obj != null && obj.e0 != 0 && obj.e1 != 0)
      {
        // Timestamps come from the data record and are copied only when they can be read.
        DtaFilePointer obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);
        if (obj_fp != null)
        {
          double create = 0;
          if (obj_fp.lobjGet(new object[] { "", "CREATE" }, ref create)) upd.set("CREATE", create);

          double change = 0;
          if (obj_fp.lobjGet(new object[] { "", "CHANGE" }, ref change)) upd.set("CHANGE", change);

          DtaFilePointer.close(ref obj_fp);
        }
      }

      //Trace der upd- informationen
      buildUpd_fp.set(null, upd);

      //Txtgen aktualisieren
      DtaFilePointer obj_txt_fp = DtaFilePointer.open(DtaType.TEXT, DtaFilePointer.kReadWrite, obj);
      string[] txtgen_at = new string[0];
      // The TEXT record's TXT lines are rewritten only when objTxtGen succeeds. Otherwise the
      // previous lines stay.
      if (Cpl.objTxtGen(ref txtgen_at, upd)) obj_txt_fp.set("TXT", txtgen_at);
      DtaFilePointer.close(ref obj_txt_fp);

      DtaFilePointer.close(ref lot_fp);
      if (pro) DtaFilePointer.close(ref project_fp);
      DtaFilePointer.close(ref buildUpd_fp);

      // Returns the same DataItem that was written, so callers can read the refreshed fields
      // without reopening the record.
      return upd;
    }
    #endregion

    #region Cache-Informationen
    /// <summary>
    /// Returns all sub-orders below the object at any depth, sorted by NAME.
    /// </summary>
    public static Ename[] cpl_build_obj_lots_all(Ename obj_ename)
    {
      // A null or empty Ename leaves an empty pointer, whose SUB read below finds no sub-orders.
      DtaFilePointer obj_fp = new DtaFilePointer();
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj_ename);

      Ename[] lot_at = new Ename[0];

      Ename child;
      if (obj_fp.get("SUB", ref lot_at))
      {
        foreach (Ename i_child in lot_at)
        {
          child = i_child;
          // The array grows while it is enumerated. Enumeration uses the array captured at the
          // start, so only direct children recurse here.
          lot_at = CplArray.Append(lot_at, cpl_build_obj_lots_all(child));
        }
      }

      // The map keyed by NAME provides the order. Example: SUB [B, A], where A holds A1, gathers
      // [B, A, A1], which the map orders as A, A1, B.
      CplMap<string, Ename> sorted_map = new CplMap<string, Ename>();
      foreach (Ename i_lb in lot_at)
      {
        Ename lb = i_lb;
        DtaFilePointer lb_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, lb);

        string name = "";
        // Sub-orders whose record cannot be opened or has no NAME are not added to the map.
        if (lb_fp != null && lb_fp.lobjGet("NAME", ref name)) sorted_map.Add(name, lb);

        DtaFilePointer.close(ref lb_fp);
      }

      // Closed under the same condition as the open.
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0) DtaFilePointer.close(ref obj_fp);

      // Sorted values overwrite the array from index 0. Entries without a readable NAME are left
      // out of the map.
      sorted_map.Values.CopyTo(lot_at, 0);

      return lot_at;
    }

    /// <summary>
    /// Returns only direct sub-orders, sorted by NAME. Unreadable ones are keyed by an empty name.
    /// </summary>
    public static Ename[] cpl_build_obj_lots(Ename obj_ename)
    {
      DtaFilePointer obj_fp = new DtaFilePointer();
      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0)
        obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj_ename);

      Ename[] lot_at = new Ename[0];
      // A missing SUB leaves lot_at empty, and the method returns an empty array.
      bool lot_ok = obj_fp.get("SUB", ref lot_at);

      CplMap<string, Ename> sorted_map = new CplMap<string, Ename>();
      foreach (Ename i_lb in lot_at)
      {
        Ename lb = i_lb;
        DtaFilePointer lb_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, lb);

        string name = "";
        if (lb_fp != null) lb_fp.lobjGet("NAME", ref name);

        // Entries are added even when no name could be read, so each direct sub-order is counted.
        sorted_map.Add(name, lb);

        DtaFilePointer.close(ref lb_fp);
      }

      if (obj_ename != null && obj_ename.e0 != 0 && obj_ename.e1 != 0) DtaFilePointer.close(ref obj_fp);

      // A fresh array sized to the map count receives the sorted values.
      lot_at = new Ename[sorted_map.Count];
      sorted_map.Values.CopyTo(lot_at, 0);

      return lot_at;
    }

    /// <summary>
    /// Returns the ADDRESS item only when at least one field is non-empty; otherwise it returns
    /// null. Callers use null as "no own address".
    /// </summary>
    public static DataItem cpl_build_obj_address(DtaFilePointer obj_fp_xr)
    {
      bool ok = false;

      object[] adress_at = new object[0];
      // A null pointer leaves the key list empty, and the method returns null.
      if (obj_fp_xr != null) obj_fp_xr.dir("ADDRESS", ref adress_at);
      foreach (string an in adress_at)
      {
        //nicht schön aber schnell
        string i_value = "";
        // Each key's value is read again through lobjGet. One non-empty field is enough.
        obj_fp_xr.lobjGet(new object[] { "ADDRESS", an }, ref i_value);
        if (i_value != "") ok = true;
      }

      // The whole ADDRESS item is returned, including its empty fields.
      return ok ? obj_fp_xr.get("ADDRESS") : null;
    }

    /// <summary>
    /// Imports projects from one chosen drawing. Returns true only if the import dialog left
    /// objects to import.
    /// </summary>
    public static bool ath_dwg_build_import()
    {
      string[] paths = Cpl.dlFileSelect(Cpl.getMsg("ATH_OBJ027", "Öffnen"), "dwg;dxf;dwt", "", 1728);
      // Cancelling the file dialog returns false without touching the configuration.
      if (paths == null || paths.Length == 0) return false;

      // The path is kept in CplBuildTreeView's static field for the length of the import and reset
      // to null at the end.
      CplBuildTreeView.m_fileName = paths[0];

      //Setzt das Objekt und das Land kurzzeitig auf nil
      DataItem impOld = Cpl.cfgGet("*BUILD*");
      // The whole *BUILD* node is saved and cleared, so the import dialog starts without this
      // dialog's OBJ and COUNTRY. It is restored afterwards.
      Cpl.cfgSet("*BUILD*", null);

      Ename[] obj_at = new Ename[0];

      // The drawing is held open only for the duration of the import dialog and closed afterwards.
      if (CplBuildTreeView.m_fileName != null) CplBuildTreeView.m_fileID = Cpl.dwgOpen(CplBuildTreeView.m_fileName);
      bool dlg_ok = BuildImportDlg.ath_build_import_menu();
      if (dlg_ok)
      {
        //Die wurde kurzzeitig im cfg abgelegt:= Auslesen
        Cpl.cfgGet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, ref obj_at);

        // Each Ename from that list is imported with a null second argument.
        foreach (Ename obj in obj_at) Cpl.buildObjImport(obj, null);
      }
      if (CplBuildTreeView.m_fileName != null) Cpl.dwgClose(CplBuildTreeView.m_fileID.Value);

      //Geposeter Zustand cfg wird wiederhergestellt
      Cpl.cfgSet("*BUILD*", impOld);

      CplBuildTreeView.m_fileName = null;

      // The result counts the Enames read from the configuration. A confirmed dialog that chose
      // nothing still returns false.
      return obj_at.Length > 0;
    }
    #endregion

    #region Contextmenue
    /// <summary>
    /// Uses the same enable rules as the buttons. Remove needs an active, unreferenced object;
    /// rename needs an active object.
    /// </summary>
    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Item texts are set from messages on every opening, not through the resource map.
      add_context_menu.Text = Cpl.getMsg("ATH_DCL_ST3D_082", "Hinzu");
      rem_context_menu.Text = Cpl.getMsg("ATH_DCL_0000_044", "Entf");
      rename_context_menu.Text = Cpl.getMsg("ATH_BUILD_004", "Umbenennen");

      int i_act = 0;
      Cpl.cfgGet(new object[] { "*BUILD*", "ACT" }, ref i_act);
      bool b_act = i_act == 0;

      //Objekt ermitteln
      Ename obj = new Ename();
      bool ok = Cpl.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      DtaFilePointer obj_fp = new DtaFilePointer();
      // Opened whenever OBJ exists. The null check before reading TYPE covers a failed open.
      if (ok) obj_fp = DtaFilePointer.open(DtaType.DATA, DtaFilePointer.kReadWrite, obj);

      //Objekttype
      string type = "";
      if (obj_fp != null) obj_fp.lobjGet(new object[] { "", "TYPE" }, ref type);

      bool is_project = ok && "PROJECT" == type;

      Ename[] lbrefs = new Ename[0];
      // References are looked up only for an Ename whose e0 and e1 are both non-zero.
      if (obj.e0 != 0 && obj.e1 != 0) Cpl.buildObjRefs(obj, ref lbrefs);

      //Komponenten aktualisieren
      if (b_act)
      {
        // Nothing active: remove and rename are unavailable, add stays enabled.
        rem_context_menu.Enabled = false;
        rename_context_menu.Enabled = false;
      }

      else if (is_project)
      {
        // The project and sub-order branches set the same states.
        rem_context_menu.Enabled = lbrefs.Length == 0;
        rename_context_menu.Enabled = true;
      }

      else
      {
        rem_context_menu.Enabled = lbrefs.Length == 0;
        rename_context_menu.Enabled = true;
      }

      // Closed only when OBJ was read.
      if (ok) DtaFilePointer.close(ref obj_fp);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Releases the designer container, then lets the base form dispose the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private System.Windows.Forms.Label obj_txt_lbl;
    private System.Windows.Forms.Label own_txt_lbl;
    private System.Windows.Forms.Label objects_lbl;
    private System.Windows.Forms.Label total_txt_lbl;
    private System.Windows.Forms.Label total_lbl;
    private System.Windows.Forms.Button add_btn;
    private System.Windows.Forms.Button rem_btn;
    private System.Windows.Forms.Button rename_btn;
    private System.Windows.Forms.Button import_btn;
    /// <summary>
    /// Its SelectedIndexChanged event drives MODE through the tab_change branch.
    /// </summary>
    private System.Windows.Forms.TabControl TabCtrl;
    private System.Windows.Forms.TabPage main_tab;
    private System.Windows.Forms.TabPage tagging_tab;
    private System.Windows.Forms.TabPage address_tab;
    private System.Windows.Forms.Label lbl5;
    private System.Windows.Forms.CheckBox is_architect_chk;
    private cplTextBox architect_tb;
    private System.Windows.Forms.Label lbl7;
    private System.Windows.Forms.CheckBox is_manufacturer_chk;
    private cplTextBox manufacturer_tb;
    private System.Windows.Forms.Label lbl9;
    private System.Windows.Forms.CheckBox is_person_chk;
    private cplTextBox person_tb;
    private System.Windows.Forms.Label lbl11;
    private System.Windows.Forms.CheckBox is_phase_chk;
    private cplTextBox phase_tb;
    private System.Windows.Forms.Label lbl13;
    private System.Windows.Forms.CheckBox is_build_chk;
    private cplTextBox build_tb;
    private System.Windows.Forms.Label lbl15;
    private System.Windows.Forms.CheckBox is_location_chk;
    private cplTextBox location_tb;
    private System.Windows.Forms.Label lbl17;
    private System.Windows.Forms.CheckBox is_floor_chk;
    private cplTextBox floor_tb;
    /// <summary>
    /// Shows the label text for the current COUNTRY. Validate writes the edited text back into the
    /// raw label.
    /// </summary>
    private CplLabelTextBox label_tb;
    private CplLabelEditButton label_edit_btn;
    /// <summary>
    /// Selecting an entry changes COUNTRY and relabels the label box.
    /// </summary>
    private CplCountryComboBox country_cb;
    private System.Windows.Forms.Label label_lbl;
    private System.Windows.Forms.Label lbl4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbl6;
    private cplTextBox bar_tb;
    private cplTextBox panel_tb;
    private cplTextBox elem_tb;
    private System.Windows.Forms.CheckBox is_address_chk;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lbl8;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lbl10;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lbl12;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label lbl14;
    private System.Windows.Forms.Label label8;
    private cplTextBox title_tb;
    private cplTextBox name1_tb;
    private cplTextBox name2_tb;
    private cplTextBox street_tb;
    private cplTextBox country_tb;
    private cplTextBox phone_tb;
    private cplTextBox phone2_tb;
    private cplTextBox fax_tb;
    private cplTextBox mail_tb;
    private cplTextBox url_tb;
    private cplTextBox zip_tb;
    private cplTextBox place_tb;
    /// <summary>
    /// Holds a Map from tree nodes to Enames, which the remove branch uses to pick the next
    /// selection.
    /// </summary>
    private CplBuildTreeView project_tv;
    private System.Windows.Forms.Label offer_txt_lbl;
    private System.Windows.Forms.Label offer_lbl;
    private System.Windows.Forms.Label create_txt_lbl;
    private System.Windows.Forms.Label create_lbl;
    private System.Windows.Forms.Label chg_txt_lbl;
    private System.Windows.Forms.Label date_lbl;
    private System.Windows.Forms.Label time_lbl;
    private System.Windows.Forms.Label name_txt_lbl;
    private System.Windows.Forms.Label name_lbl;
    /// <summary>
    /// Opens the text-generation dialog on the object's BUILD record.
    /// </summary>
    private CplTxtgenButton txtgen_btn;
    /// <summary>
    /// Attached to project_tv. Its Opening handler enables the items with the same rules the
    /// defaults use for the buttons.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem add_context_menu;
    private System.Windows.Forms.ToolStripMenuItem rem_context_menu;
    private System.Windows.Forms.ToolStripMenuItem rename_context_menu;

    /// <summary>
    /// Builds the three tab pages and wires each editor to a handler. Main fields use Leave, tag
    /// and address fields use Validating, and checkboxes use CheckedChanged.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildAdminDlg));
      this.obj_txt_lbl = new System.Windows.Forms.Label();
      this.own_txt_lbl = new System.Windows.Forms.Label();
      this.objects_lbl = new System.Windows.Forms.Label();
      this.total_txt_lbl = new System.Windows.Forms.Label();
      this.total_lbl = new System.Windows.Forms.Label();
      this.add_btn = new System.Windows.Forms.Button();
      this.rem_btn = new System.Windows.Forms.Button();
      this.rename_btn = new System.Windows.Forms.Button();
      this.import_btn = new System.Windows.Forms.Button();
      this.TabCtrl = new System.Windows.Forms.TabControl();
      this.main_tab = new System.Windows.Forms.TabPage();
      this.txtgen_btn = new SolriNia.Controls.CplTxtgenButton();
      this.name_txt_lbl = new System.Windows.Forms.Label();
      this.name_lbl = new System.Windows.Forms.Label();
      this.offer_txt_lbl = new System.Windows.Forms.Label();
      this.offer_lbl = new System.Windows.Forms.Label();
      this.create_txt_lbl = new System.Windows.Forms.Label();
      this.create_lbl = new System.Windows.Forms.Label();
      this.chg_txt_lbl = new System.Windows.Forms.Label();
      this.date_lbl = new System.Windows.Forms.Label();
      this.time_lbl = new System.Windows.Forms.Label();
      this.label_tb = new SolriNia.Controls.CplLabelTextBox();
      this.label_edit_btn = new SolriNia.Controls.CplLabelEditButton();
      this.country_cb = new SolriNia.Controls.CplCountryComboBox();
      this.label_lbl = new System.Windows.Forms.Label();
      this.lbl5 = new System.Windows.Forms.Label();
      this.is_architect_chk = new System.Windows.Forms.CheckBox();
      this.floor_tb = new SolriNia.Controls.cplTextBox();
      this.architect_tb = new SolriNia.Controls.cplTextBox();
      this.is_floor_chk = new System.Windows.Forms.CheckBox();
      this.lbl7 = new System.Windows.Forms.Label();
      this.lbl17 = new System.Windows.Forms.Label();
      this.is_manufacturer_chk = new System.Windows.Forms.CheckBox();
      this.location_tb = new SolriNia.Controls.cplTextBox();
      this.manufacturer_tb = new SolriNia.Controls.cplTextBox();
      this.is_location_chk = new System.Windows.Forms.CheckBox();
      this.lbl9 = new System.Windows.Forms.Label();
      this.lbl15 = new System.Windows.Forms.Label();
      this.is_person_chk = new System.Windows.Forms.CheckBox();
      this.build_tb = new SolriNia.Controls.cplTextBox();
      this.person_tb = new SolriNia.Controls.cplTextBox();
      this.is_build_chk = new System.Windows.Forms.CheckBox();
      this.lbl11 = new System.Windows.Forms.Label();
      this.lbl13 = new System.Windows.Forms.Label();
      this.is_phase_chk = new System.Windows.Forms.CheckBox();
      this.phase_tb = new SolriNia.Controls.cplTextBox();
      this.tagging_tab = new System.Windows.Forms.TabPage();
      this.lbl4 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.lbl6 = new System.Windows.Forms.Label();
      this.bar_tb = new SolriNia.Controls.cplTextBox();
      this.panel_tb = new SolriNia.Controls.cplTextBox();
      this.elem_tb = new SolriNia.Controls.cplTextBox();
      this.address_tab = new System.Windows.Forms.TabPage();
      this.is_address_chk = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.lbl8 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.lbl10 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.lbl12 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.lbl14 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.title_tb = new SolriNia.Controls.cplTextBox();
      this.name1_tb = new SolriNia.Controls.cplTextBox();
      this.name2_tb = new SolriNia.Controls.cplTextBox();
      this.street_tb = new SolriNia.Controls.cplTextBox();
      this.country_tb = new SolriNia.Controls.cplTextBox();
      this.phone_tb = new SolriNia.Controls.cplTextBox();
      this.phone2_tb = new SolriNia.Controls.cplTextBox();
      this.fax_tb = new SolriNia.Controls.cplTextBox();
      this.mail_tb = new SolriNia.Controls.cplTextBox();
      this.url_tb = new SolriNia.Controls.cplTextBox();
      this.zip_tb = new SolriNia.Controls.cplTextBox();
      this.place_tb = new SolriNia.Controls.cplTextBox();
      this.project_tv = new SolriNia.Controls.CplBuildTreeView();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.add_context_menu = new System.Windows.Forms.ToolStripMenuItem();
      this.rem_context_menu = new System.Windows.Forms.ToolStripMenuItem();
      this.rename_context_menu = new System.Windows.Forms.ToolStripMenuItem();
      this.panel4.SuspendLayout();
      this.TabCtrl.SuspendLayout();
      this.main_tab.SuspendLayout();
      this.tagging_tab.SuspendLayout();
      this.address_tab.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(528, 422);
      this.panel4.Size = new System.Drawing.Size(231, 24);
      this.panel4.TabIndex = 0;
      // 
      // btn_OK
      // 
      this.btn_OK.Location = new System.Drawing.Point(78, 1);
      this.btn_OK.Text = "Schließen";
      // 
      // btn_Help
      // 
      this.btn_Help.TabIndex = 1;
      // 
      // obj_txt_lbl
      // 
      this.obj_txt_lbl.AutoSize = true;
      this.obj_txt_lbl.Location = new System.Drawing.Point(12, 339);
      this.obj_txt_lbl.Name = "obj_txt_lbl";
      this.obj_txt_lbl.Size = new System.Drawing.Size(44, 13);
      this.obj_txt_lbl.TabIndex = 2;
      this.obj_txt_lbl.Text = "Objekte";
      // 
      // own_txt_lbl
      // 
      this.own_txt_lbl.AutoSize = true;
      this.own_txt_lbl.Location = new System.Drawing.Point(95, 339);
      this.own_txt_lbl.Name = "own_txt_lbl";
      this.own_txt_lbl.Size = new System.Drawing.Size(40, 13);
      this.own_txt_lbl.TabIndex = 3;
      this.own_txt_lbl.Text = "Eigene";
      // 
      // objects_lbl
      // 
      this.objects_lbl.AutoSize = true;
      this.objects_lbl.Location = new System.Drawing.Point(164, 339);
      this.objects_lbl.Name = "objects_lbl";
      this.objects_lbl.Size = new System.Drawing.Size(28, 13);
      this.objects_lbl.TabIndex = 4;
      this.objects_lbl.Text = "XXX";
      // 
      // total_txt_lbl
      // 
      this.total_txt_lbl.AutoSize = true;
      this.total_txt_lbl.Location = new System.Drawing.Point(225, 339);
      this.total_txt_lbl.Name = "total_txt_lbl";
      this.total_txt_lbl.Size = new System.Drawing.Size(43, 13);
      this.total_txt_lbl.TabIndex = 5;
      this.total_txt_lbl.Text = "Gesamt";
      // 
      // total_lbl
      // 
      this.total_lbl.AutoSize = true;
      this.total_lbl.Location = new System.Drawing.Point(295, 339);
      this.total_lbl.Name = "total_lbl";
      this.total_lbl.Size = new System.Drawing.Size(28, 13);
      this.total_lbl.TabIndex = 6;
      this.total_lbl.Text = "XXX";
      // 
      // add_btn
      // 
      this.add_btn.Location = new System.Drawing.Point(11, 362);
      this.add_btn.Name = "add_btn";
      this.add_btn.Size = new System.Drawing.Size(120, 23);
      this.add_btn.TabIndex = 7;
      this.add_btn.Text = "Hinzufügen...";
      this.add_btn.Click += new System.EventHandler(this.add_btn_Click);
      // 
      // rem_btn
      // 
      this.rem_btn.Location = new System.Drawing.Point(134, 362);
      this.rem_btn.Name = "rem_btn";
      this.rem_btn.Size = new System.Drawing.Size(120, 23);
      this.rem_btn.TabIndex = 8;
      this.rem_btn.Text = "Entfernen";
      this.rem_btn.Click += new System.EventHandler(this.rem_btn_Click);
      // 
      // rename_btn
      // 
      this.rename_btn.Location = new System.Drawing.Point(257, 362);
      this.rename_btn.Name = "rename_btn";
      this.rename_btn.Size = new System.Drawing.Size(120, 23);
      this.rename_btn.TabIndex = 9;
      this.rename_btn.Text = "Umbenennen...";
      this.rename_btn.Click += new System.EventHandler(this.rename_btn_Click);
      // 
      // import_btn
      // 
      this.import_btn.Location = new System.Drawing.Point(134, 391);
      this.import_btn.Name = "import_btn";
      this.import_btn.Size = new System.Drawing.Size(120, 23);
      this.import_btn.TabIndex = 10;
      this.import_btn.Text = "Import..";
      this.import_btn.Click += new System.EventHandler(this.import_btn_Click);
      // 
      // TabCtrl
      // 
      this.TabCtrl.Controls.Add(this.main_tab);
      this.TabCtrl.Controls.Add(this.tagging_tab);
      this.TabCtrl.Controls.Add(this.address_tab);
      this.TabCtrl.Location = new System.Drawing.Point(384, 12);
      this.TabCtrl.Name = "TabCtrl";
      this.TabCtrl.SelectedIndex = 0;
      this.TabCtrl.Size = new System.Drawing.Size(377, 402);
      this.TabCtrl.TabIndex = 11;
      this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
      // 
      // main_tab
      // 
      this.main_tab.Controls.Add(this.txtgen_btn);
      this.main_tab.Controls.Add(this.name_txt_lbl);
      this.main_tab.Controls.Add(this.name_lbl);
      this.main_tab.Controls.Add(this.offer_txt_lbl);
      this.main_tab.Controls.Add(this.offer_lbl);
      this.main_tab.Controls.Add(this.create_txt_lbl);
      this.main_tab.Controls.Add(this.create_lbl);
      this.main_tab.Controls.Add(this.chg_txt_lbl);
      this.main_tab.Controls.Add(this.date_lbl);
      this.main_tab.Controls.Add(this.time_lbl);
      this.main_tab.Controls.Add(this.label_tb);
      this.main_tab.Controls.Add(this.label_edit_btn);
      this.main_tab.Controls.Add(this.country_cb);
      this.main_tab.Controls.Add(this.label_lbl);
      this.main_tab.Controls.Add(this.lbl5);
      this.main_tab.Controls.Add(this.is_architect_chk);
      this.main_tab.Controls.Add(this.floor_tb);
      this.main_tab.Controls.Add(this.architect_tb);
      this.main_tab.Controls.Add(this.is_floor_chk);
      this.main_tab.Controls.Add(this.lbl7);
      this.main_tab.Controls.Add(this.lbl17);
      this.main_tab.Controls.Add(this.is_manufacturer_chk);
      this.main_tab.Controls.Add(this.location_tb);
      this.main_tab.Controls.Add(this.manufacturer_tb);
      this.main_tab.Controls.Add(this.is_location_chk);
      this.main_tab.Controls.Add(this.lbl9);
      this.main_tab.Controls.Add(this.lbl15);
      this.main_tab.Controls.Add(this.is_person_chk);
      this.main_tab.Controls.Add(this.build_tb);
      this.main_tab.Controls.Add(this.person_tb);
      this.main_tab.Controls.Add(this.is_build_chk);
      this.main_tab.Controls.Add(this.lbl11);
      this.main_tab.Controls.Add(this.lbl13);
      this.main_tab.Controls.Add(this.is_phase_chk);
      this.main_tab.Controls.Add(this.phase_tb);
      this.main_tab.Location = new System.Drawing.Point(4, 22);
      this.main_tab.Name = "main_tab";
      this.main_tab.Padding = new System.Windows.Forms.Padding(3);
      this.main_tab.Size = new System.Drawing.Size(369, 376);
      this.main_tab.TabIndex = 0;
      this.main_tab.Text = "Eigenschaften";
      this.main_tab.UseVisualStyleBackColor = true;
      // 
      // txtgen_btn
      // 
      this.txtgen_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.txtgen_btn.Image = global::SolriNia.Properties.Resources.label_settings;
      this.txtgen_btn.Location = new System.Drawing.Point(30, 329);
      this.txtgen_btn.Margin = new System.Windows.Forms.Padding(1);
      this.txtgen_btn.Name = "txtgen_btn";
      this.txtgen_btn.Size = new System.Drawing.Size(40, 40);
      this.txtgen_btn.TabIndex = 35;
      this.txtgen_btn.Tag = "txtgen_btn";
      this.txtgen_btn.UseVisualStyleBackColor = true;
      this.txtgen_btn.Click += new System.EventHandler(this.txtgen_btn_Click);
      // 
      // name_txt_lbl
      // 
      this.name_txt_lbl.AutoSize = true;
      this.name_txt_lbl.Location = new System.Drawing.Point(27, 14);
      this.name_txt_lbl.Name = "name_txt_lbl";
      this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
      this.name_txt_lbl.TabIndex = 33;
      this.name_txt_lbl.Text = "Auftrag";
      // 
      // name_lbl
      // 
      this.name_lbl.AutoSize = true;
      this.name_lbl.Location = new System.Drawing.Point(127, 14);
      this.name_lbl.Name = "name_lbl";
      this.name_lbl.Size = new System.Drawing.Size(28, 13);
      this.name_lbl.TabIndex = 34;
      this.name_lbl.Text = "XXX";
      // 
      // offer_txt_lbl
      // 
      this.offer_txt_lbl.AutoSize = true;
      this.offer_txt_lbl.Location = new System.Drawing.Point(27, 93);
      this.offer_txt_lbl.Name = "offer_txt_lbl";
      this.offer_txt_lbl.Size = new System.Drawing.Size(47, 13);
      this.offer_txt_lbl.TabIndex = 31;
      this.offer_txt_lbl.Text = "Angebot";
      // 
      // offer_lbl
      // 
      this.offer_lbl.AutoSize = true;
      this.offer_lbl.Location = new System.Drawing.Point(127, 93);
      this.offer_lbl.Name = "offer_lbl";
      this.offer_lbl.Size = new System.Drawing.Size(28, 13);
      this.offer_lbl.TabIndex = 32;
      this.offer_lbl.Text = "XXX";
      // 
      // create_txt_lbl
      // 
      this.create_txt_lbl.AutoSize = true;
      this.create_txt_lbl.Location = new System.Drawing.Point(27, 120);
      this.create_txt_lbl.Name = "create_txt_lbl";
      this.create_txt_lbl.Size = new System.Drawing.Size(38, 13);
      this.create_txt_lbl.TabIndex = 26;
      this.create_txt_lbl.Text = "Erstellt";
      // 
      // create_lbl
      // 
      this.create_lbl.AutoSize = true;
      this.create_lbl.Location = new System.Drawing.Point(105, 120);
      this.create_lbl.Name = "create_lbl";
      this.create_lbl.Size = new System.Drawing.Size(28, 13);
      this.create_lbl.TabIndex = 27;
      this.create_lbl.Text = "XXX";
      // 
      // chg_txt_lbl
      // 
      this.chg_txt_lbl.AutoSize = true;
      this.chg_txt_lbl.Location = new System.Drawing.Point(174, 120);
      this.chg_txt_lbl.Name = "chg_txt_lbl";
      this.chg_txt_lbl.Size = new System.Drawing.Size(28, 13);
      this.chg_txt_lbl.TabIndex = 28;
      this.chg_txt_lbl.Text = "XXX";
      // 
      // date_lbl
      // 
      this.date_lbl.AutoSize = true;
      this.date_lbl.Location = new System.Drawing.Point(235, 120);
      this.date_lbl.Name = "date_lbl";
      this.date_lbl.Size = new System.Drawing.Size(28, 13);
      this.date_lbl.TabIndex = 29;
      this.date_lbl.Text = "XXX";
      // 
      // time_lbl
      // 
      this.time_lbl.AutoSize = true;
      this.time_lbl.Location = new System.Drawing.Point(305, 120);
      this.time_lbl.Name = "time_lbl";
      this.time_lbl.Size = new System.Drawing.Size(28, 13);
      this.time_lbl.TabIndex = 30;
      this.time_lbl.Text = "XXX";
      // 
      // label_tb
      // 
      this.label_tb.Location = new System.Drawing.Point(130, 62);
      this.label_tb.Name = "label_tb";
      this.label_tb.Size = new System.Drawing.Size(184, 20);
      this.label_tb.TabIndex = 3;
      this.label_tb.Validating += new System.ComponentModel.CancelEventHandler(this.label_tb_Validating);
      // 
      // label_edit_btn
      // 
      this.label_edit_btn.Location = new System.Drawing.Point(278, 34);
      this.label_edit_btn.Name = "label_edit_btn";
      this.label_edit_btn.Size = new System.Drawing.Size(36, 23);
      this.label_edit_btn.TabIndex = 2;
      this.label_edit_btn.Tag = "";
      this.label_edit_btn.Text = "...";
      this.label_edit_btn.UseVisualStyleBackColor = true;
      this.label_edit_btn.Click += new System.EventHandler(this.label_edit_btn_Click);
      // 
      // country_cb
      // 
      this.country_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.country_cb.FormattingEnabled = true;
      this.country_cb.Location = new System.Drawing.Point(130, 35);
      this.country_cb.Name = "country_cb";
      this.country_cb.Size = new System.Drawing.Size(142, 21);
      this.country_cb.TabIndex = 1;
      this.country_cb.Tag = "";
      this.country_cb.SelectedIndexChanged += new System.EventHandler(this.country_cb_SelectedIndexChanged);
      // 
      // label_lbl
      // 
      this.label_lbl.AutoSize = true;
      this.label_lbl.Location = new System.Drawing.Point(27, 39);
      this.label_lbl.Name = "label_lbl";
      this.label_lbl.Size = new System.Drawing.Size(69, 13);
      this.label_lbl.TabIndex = 0;
      this.label_lbl.Tag = "";
      this.label_lbl.Text = "Bezeichnung";
      // 
      // lbl5
      // 
      this.lbl5.AutoSize = true;
      this.lbl5.Location = new System.Drawing.Point(27, 146);
      this.lbl5.Name = "lbl5";
      this.lbl5.Size = new System.Drawing.Size(49, 13);
      this.lbl5.TabIndex = 4;
      this.lbl5.Text = "Architekt";
      // 
      // is_architect_chk
      // 
      this.is_architect_chk.AutoSize = true;
      this.is_architect_chk.Location = new System.Drawing.Point(130, 146);
      this.is_architect_chk.Name = "is_architect_chk";
      this.is_architect_chk.Size = new System.Drawing.Size(15, 14);
      this.is_architect_chk.TabIndex = 5;
      this.is_architect_chk.UseVisualStyleBackColor = true;
      this.is_architect_chk.CheckedChanged += new System.EventHandler(this.is_architect_chk_CheckedChanged);
      // 
      // floor_tb
      // 
      this.floor_tb.Location = new System.Drawing.Point(172, 299);
      this.floor_tb.Name = "floor_tb";
      this.floor_tb.Size = new System.Drawing.Size(142, 20);
      this.floor_tb.TabIndex = 24;
      this.floor_tb.Leave += new System.EventHandler(this.floor_tb_Leave);
      // 
      // architect_tb
      // 
      this.architect_tb.Location = new System.Drawing.Point(172, 143);
      this.architect_tb.Name = "architect_tb";
      this.architect_tb.Size = new System.Drawing.Size(142, 20);
      this.architect_tb.TabIndex = 6;
      this.architect_tb.Leave += new System.EventHandler(this.architect_tb_Leave);
      // 
      // is_floor_chk
      // 
      this.is_floor_chk.AutoSize = true;
      this.is_floor_chk.Location = new System.Drawing.Point(130, 302);
      this.is_floor_chk.Name = "is_floor_chk";
      this.is_floor_chk.Size = new System.Drawing.Size(15, 14);
      this.is_floor_chk.TabIndex = 23;
      this.is_floor_chk.UseVisualStyleBackColor = true;
      this.is_floor_chk.CheckedChanged += new System.EventHandler(this.is_floor_chk_CheckedChanged);
      // 
      // lbl7
      // 
      this.lbl7.AutoSize = true;
      this.lbl7.Location = new System.Drawing.Point(27, 172);
      this.lbl7.Name = "lbl7";
      this.lbl7.Size = new System.Drawing.Size(51, 13);
      this.lbl7.TabIndex = 7;
      this.lbl7.Text = "Hersteller";
      // 
      // lbl17
      // 
      this.lbl17.AutoSize = true;
      this.lbl17.Location = new System.Drawing.Point(27, 302);
      this.lbl17.Name = "lbl17";
      this.lbl17.Size = new System.Drawing.Size(35, 13);
      this.lbl17.TabIndex = 22;
      this.lbl17.Text = "Etage";
      // 
      // is_manufacturer_chk
      // 
      this.is_manufacturer_chk.AutoSize = true;
      this.is_manufacturer_chk.Location = new System.Drawing.Point(130, 172);
      this.is_manufacturer_chk.Name = "is_manufacturer_chk";
      this.is_manufacturer_chk.Size = new System.Drawing.Size(15, 14);
      this.is_manufacturer_chk.TabIndex = 8;
      this.is_manufacturer_chk.UseVisualStyleBackColor = true;
      this.is_manufacturer_chk.CheckedChanged += new System.EventHandler(this.is_manufacturer_chk_CheckedChanged);
      // 
      // location_tb
      // 
      this.location_tb.Location = new System.Drawing.Point(172, 273);
      this.location_tb.Name = "location_tb";
      this.location_tb.Size = new System.Drawing.Size(142, 20);
      this.location_tb.TabIndex = 21;
      this.location_tb.Leave += new System.EventHandler(this.location_tb_Leave);
      // 
      // manufacturer_tb
      // 
      this.manufacturer_tb.Location = new System.Drawing.Point(172, 169);
      this.manufacturer_tb.Name = "manufacturer_tb";
      this.manufacturer_tb.Size = new System.Drawing.Size(142, 20);
      this.manufacturer_tb.TabIndex = 9;
      this.manufacturer_tb.Leave += new System.EventHandler(this.manufacturer_tb_Leave);
      // 
      // is_location_chk
      // 
      this.is_location_chk.AutoSize = true;
      this.is_location_chk.Location = new System.Drawing.Point(130, 276);
      this.is_location_chk.Name = "is_location_chk";
      this.is_location_chk.Size = new System.Drawing.Size(15, 14);
      this.is_location_chk.TabIndex = 20;
      this.is_location_chk.UseVisualStyleBackColor = true;
      this.is_location_chk.CheckedChanged += new System.EventHandler(this.is_location_chk_CheckedChanged);
      // 
      // lbl9
      // 
      this.lbl9.AutoSize = true;
      this.lbl9.Location = new System.Drawing.Point(27, 198);
      this.lbl9.Name = "lbl9";
      this.lbl9.Size = new System.Drawing.Size(79, 13);
      this.lbl9.TabIndex = 10;
      this.lbl9.Text = "Sachbearbeiter";
      // 
      // lbl15
      // 
      this.lbl15.AutoSize = true;
      this.lbl15.Location = new System.Drawing.Point(27, 276);
      this.lbl15.Name = "lbl15";
      this.lbl15.Size = new System.Drawing.Size(31, 13);
      this.lbl15.TabIndex = 19;
      this.lbl15.Text = "Lage";
      // 
      // is_person_chk
      // 
      this.is_person_chk.AutoSize = true;
      this.is_person_chk.Location = new System.Drawing.Point(130, 198);
      this.is_person_chk.Name = "is_person_chk";
      this.is_person_chk.Size = new System.Drawing.Size(15, 14);
      this.is_person_chk.TabIndex = 11;
      this.is_person_chk.UseVisualStyleBackColor = true;
      this.is_person_chk.CheckedChanged += new System.EventHandler(this.is_person_chk_CheckedChanged);
      // 
      // build_tb
      // 
      this.build_tb.Location = new System.Drawing.Point(172, 247);
      this.build_tb.Name = "build_tb";
      this.build_tb.Size = new System.Drawing.Size(142, 20);
      this.build_tb.TabIndex = 18;
      this.build_tb.Leave += new System.EventHandler(this.build_tb_Leave);
      // 
      // person_tb
      // 
      this.person_tb.Location = new System.Drawing.Point(172, 195);
      this.person_tb.Name = "person_tb";
      this.person_tb.Size = new System.Drawing.Size(142, 20);
      this.person_tb.TabIndex = 12;
      this.person_tb.Leave += new System.EventHandler(this.person_tb_Leave);
      // 
      // is_build_chk
      // 
      this.is_build_chk.AutoSize = true;
      this.is_build_chk.Location = new System.Drawing.Point(130, 250);
      this.is_build_chk.Name = "is_build_chk";
      this.is_build_chk.Size = new System.Drawing.Size(15, 14);
      this.is_build_chk.TabIndex = 17;
      this.is_build_chk.UseVisualStyleBackColor = true;
      this.is_build_chk.CheckedChanged += new System.EventHandler(this.is_build_chk_CheckedChanged);
      // 
      // lbl11
      // 
      this.lbl11.AutoSize = true;
      this.lbl11.Location = new System.Drawing.Point(27, 224);
      this.lbl11.Name = "lbl11";
      this.lbl11.Size = new System.Drawing.Size(55, 13);
      this.lbl11.TabIndex = 13;
      this.lbl11.Text = "Bauphase";
      // 
      // lbl13
      // 
      this.lbl13.AutoSize = true;
      this.lbl13.Location = new System.Drawing.Point(27, 250);
      this.lbl13.Name = "lbl13";
      this.lbl13.Size = new System.Drawing.Size(68, 13);
      this.lbl13.TabIndex = 16;
      this.lbl13.Text = "Baukennung";
      // 
      // is_phase_chk
      // 
      this.is_phase_chk.AutoSize = true;
      this.is_phase_chk.Location = new System.Drawing.Point(130, 224);
      this.is_phase_chk.Name = "is_phase_chk";
      this.is_phase_chk.Size = new System.Drawing.Size(15, 14);
      this.is_phase_chk.TabIndex = 14;
      this.is_phase_chk.UseVisualStyleBackColor = true;
      this.is_phase_chk.CheckedChanged += new System.EventHandler(this.is_phase_chk_CheckedChanged);
      // 
      // phase_tb
      // 
      this.phase_tb.Location = new System.Drawing.Point(172, 221);
      this.phase_tb.Name = "phase_tb";
      this.phase_tb.Size = new System.Drawing.Size(142, 20);
      this.phase_tb.TabIndex = 15;
      this.phase_tb.Leave += new System.EventHandler(this.phase_tb_Leave);
      // 
      // tagging_tab
      // 
      this.tagging_tab.Controls.Add(this.lbl4);
      this.tagging_tab.Controls.Add(this.label1);
      this.tagging_tab.Controls.Add(this.lbl6);
      this.tagging_tab.Controls.Add(this.bar_tb);
      this.tagging_tab.Controls.Add(this.panel_tb);
      this.tagging_tab.Controls.Add(this.elem_tb);
      this.tagging_tab.Location = new System.Drawing.Point(4, 22);
      this.tagging_tab.Name = "tagging_tab";
      this.tagging_tab.Padding = new System.Windows.Forms.Padding(3);
      this.tagging_tab.Size = new System.Drawing.Size(369, 376);
      this.tagging_tab.TabIndex = 1;
      this.tagging_tab.Text = "Kennung (Tag)";
      this.tagging_tab.UseVisualStyleBackColor = true;
      // 
      // lbl4
      // 
      this.lbl4.AutoSize = true;
      this.lbl4.Location = new System.Drawing.Point(21, 23);
      this.lbl4.Name = "lbl4";
      this.lbl4.Size = new System.Drawing.Size(35, 13);
      this.lbl4.TabIndex = 0;
      this.lbl4.Text = "Stäbe";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(21, 49);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "Füllungen";
      // 
      // lbl6
      // 
      this.lbl6.AutoSize = true;
      this.lbl6.Location = new System.Drawing.Point(21, 75);
      this.lbl6.Name = "lbl6";
      this.lbl6.Size = new System.Drawing.Size(84, 13);
      this.lbl6.TabIndex = 4;
      this.lbl6.Text = "Einsatzelemente";
      // 
      // bar_tb
      // 
      this.bar_tb.Location = new System.Drawing.Point(124, 20);
      this.bar_tb.Name = "bar_tb";
      this.bar_tb.Size = new System.Drawing.Size(100, 20);
      this.bar_tb.TabIndex = 1;
      this.bar_tb.Validating += new System.ComponentModel.CancelEventHandler(this.bar_tb_Validating);
      // 
      // panel_tb
      // 
      this.panel_tb.Location = new System.Drawing.Point(124, 46);
      this.panel_tb.Name = "panel_tb";
      this.panel_tb.Size = new System.Drawing.Size(100, 20);
      this.panel_tb.TabIndex = 3;
      this.panel_tb.Validating += new System.ComponentModel.CancelEventHandler(this.panel_tb_Validating);
      // 
      // elem_tb
      // 
      this.elem_tb.Location = new System.Drawing.Point(124, 72);
      this.elem_tb.Name = "elem_tb";
      this.elem_tb.Size = new System.Drawing.Size(100, 20);
      this.elem_tb.TabIndex = 5;
      this.elem_tb.Validating += new System.ComponentModel.CancelEventHandler(this.elem_tb_Validating);
      // 
      // address_tab
      // 
      this.address_tab.Controls.Add(this.is_address_chk);
      this.address_tab.Controls.Add(this.label2);
      this.address_tab.Controls.Add(this.label3);
      this.address_tab.Controls.Add(this.label4);
      this.address_tab.Controls.Add(this.lbl8);
      this.address_tab.Controls.Add(this.label5);
      this.address_tab.Controls.Add(this.lbl10);
      this.address_tab.Controls.Add(this.label6);
      this.address_tab.Controls.Add(this.lbl12);
      this.address_tab.Controls.Add(this.label7);
      this.address_tab.Controls.Add(this.lbl14);
      this.address_tab.Controls.Add(this.label8);
      this.address_tab.Controls.Add(this.title_tb);
      this.address_tab.Controls.Add(this.name1_tb);
      this.address_tab.Controls.Add(this.name2_tb);
      this.address_tab.Controls.Add(this.street_tb);
      this.address_tab.Controls.Add(this.country_tb);
      this.address_tab.Controls.Add(this.phone_tb);
      this.address_tab.Controls.Add(this.phone2_tb);
      this.address_tab.Controls.Add(this.fax_tb);
      this.address_tab.Controls.Add(this.mail_tb);
      this.address_tab.Controls.Add(this.url_tb);
      this.address_tab.Controls.Add(this.zip_tb);
      this.address_tab.Controls.Add(this.place_tb);
      this.address_tab.Location = new System.Drawing.Point(4, 22);
      this.address_tab.Name = "address_tab";
      this.address_tab.Padding = new System.Windows.Forms.Padding(3);
      this.address_tab.Size = new System.Drawing.Size(369, 376);
      this.address_tab.TabIndex = 2;
      this.address_tab.Text = "Adresse";
      this.address_tab.UseVisualStyleBackColor = true;
      // 
      // is_address_chk
      // 
      this.is_address_chk.AutoSize = true;
      this.is_address_chk.Location = new System.Drawing.Point(21, 23);
      this.is_address_chk.Name = "is_address_chk";
      this.is_address_chk.Size = new System.Drawing.Size(15, 14);
      this.is_address_chk.TabIndex = 0;
      this.is_address_chk.UseVisualStyleBackColor = true;
      this.is_address_chk.CheckedChanged += new System.EventHandler(this.is_address_chk_CheckedChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(44, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(41, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Anrede";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(44, 85);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(41, 13);
      this.label3.TabIndex = 3;
      this.label3.Text = "Name1";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(44, 111);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(41, 13);
      this.label4.TabIndex = 5;
      this.label4.Text = "Name2";
      // 
      // lbl8
      // 
      this.lbl8.AutoSize = true;
      this.lbl8.Location = new System.Drawing.Point(44, 137);
      this.lbl8.Name = "lbl8";
      this.lbl8.Size = new System.Drawing.Size(42, 13);
      this.lbl8.TabIndex = 7;
      this.lbl8.Text = "Strasse";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(43, 163);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(47, 13);
      this.label5.TabIndex = 9;
      this.label5.Text = "PLZ, Ort";
      // 
      // lbl10
      // 
      this.lbl10.AutoSize = true;
      this.lbl10.Location = new System.Drawing.Point(44, 189);
      this.lbl10.Name = "lbl10";
      this.lbl10.Size = new System.Drawing.Size(31, 13);
      this.lbl10.TabIndex = 12;
      this.lbl10.Text = "Land";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(43, 215);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(43, 13);
      this.label6.TabIndex = 14;
      this.label6.Text = "Telefon";
      // 
      // lbl12
      // 
      this.lbl12.AutoSize = true;
      this.lbl12.Location = new System.Drawing.Point(44, 241);
      this.lbl12.Name = "lbl12";
      this.lbl12.Size = new System.Drawing.Size(49, 13);
      this.lbl12.TabIndex = 16;
      this.lbl12.Text = "Telefon2";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(44, 267);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(24, 13);
      this.label7.TabIndex = 18;
      this.label7.Text = "Fax";
      // 
      // lbl14
      // 
      this.lbl14.AutoSize = true;
      this.lbl14.Location = new System.Drawing.Point(43, 293);
      this.lbl14.Name = "lbl14";
      this.lbl14.Size = new System.Drawing.Size(35, 13);
      this.lbl14.TabIndex = 20;
      this.lbl14.Text = "E-mail";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(44, 319);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(43, 13);
      this.label8.TabIndex = 22;
      this.label8.Text = "Internet";
      // 
      // title_tb
      // 
      this.title_tb.Location = new System.Drawing.Point(147, 56);
      this.title_tb.Name = "title_tb";
      this.title_tb.Size = new System.Drawing.Size(100, 20);
      this.title_tb.TabIndex = 2;
      this.title_tb.Validating += new System.ComponentModel.CancelEventHandler(this.title_tb_Validating);
      // 
      // name1_tb
      // 
      this.name1_tb.Location = new System.Drawing.Point(147, 82);
      this.name1_tb.Name = "name1_tb";
      this.name1_tb.Size = new System.Drawing.Size(206, 20);
      this.name1_tb.TabIndex = 4;
      this.name1_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name1_tb_Validating);
      // 
      // name2_tb
      // 
      this.name2_tb.Location = new System.Drawing.Point(147, 108);
      this.name2_tb.Name = "name2_tb";
      this.name2_tb.Size = new System.Drawing.Size(206, 20);
      this.name2_tb.TabIndex = 6;
      this.name2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name2_tb_Validating);
      // 
      // street_tb
      // 
      this.street_tb.Location = new System.Drawing.Point(147, 134);
      this.street_tb.Name = "street_tb";
      this.street_tb.Size = new System.Drawing.Size(206, 20);
      this.street_tb.TabIndex = 8;
      this.street_tb.Validating += new System.ComponentModel.CancelEventHandler(this.street_tb_Validating);
      // 
      // country_tb
      // 
      this.country_tb.Location = new System.Drawing.Point(147, 186);
      this.country_tb.Name = "country_tb";
      this.country_tb.Size = new System.Drawing.Size(206, 20);
      this.country_tb.TabIndex = 13;
      this.country_tb.Validating += new System.ComponentModel.CancelEventHandler(this.country_tb_Validating);
      // 
      // phone_tb
      // 
      this.phone_tb.Location = new System.Drawing.Point(147, 212);
      this.phone_tb.Name = "phone_tb";
      this.phone_tb.Size = new System.Drawing.Size(100, 20);
      this.phone_tb.TabIndex = 15;
      this.phone_tb.Validating += new System.ComponentModel.CancelEventHandler(this.phone_tb_Validating);
      // 
      // phone2_tb
      // 
      this.phone2_tb.Location = new System.Drawing.Point(147, 238);
      this.phone2_tb.Name = "phone2_tb";
      this.phone2_tb.Size = new System.Drawing.Size(100, 20);
      this.phone2_tb.TabIndex = 17;
      this.phone2_tb.Validating += new System.ComponentModel.CancelEventHandler(this.phone2_tb_Validating);
      // 
      // fax_tb
      // 
      this.fax_tb.Location = new System.Drawing.Point(147, 264);
      this.fax_tb.Name = "fax_tb";
      this.fax_tb.Size = new System.Drawing.Size(100, 20);
      this.fax_tb.TabIndex = 19;
      this.fax_tb.Validating += new System.ComponentModel.CancelEventHandler(this.fax_tb_Validating);
      // 
      // mail_tb
      // 
      this.mail_tb.Location = new System.Drawing.Point(147, 290);
      this.mail_tb.Name = "mail_tb";
      this.mail_tb.Size = new System.Drawing.Size(100, 20);
      this.mail_tb.TabIndex = 21;
      this.mail_tb.Validating += new System.ComponentModel.CancelEventHandler(this.mail_tb_Validating);
      // 
      // url_tb
      // 
      this.url_tb.Location = new System.Drawing.Point(147, 316);
      this.url_tb.Name = "url_tb";
      this.url_tb.Size = new System.Drawing.Size(100, 20);
      this.url_tb.TabIndex = 23;
      this.url_tb.Validating += new System.ComponentModel.CancelEventHandler(this.url_tb_Validating);
      // 
      // zip_tb
      // 
      this.zip_tb.Location = new System.Drawing.Point(147, 160);
      this.zip_tb.Name = "zip_tb";
      this.zip_tb.Size = new System.Drawing.Size(100, 20);
      this.zip_tb.TabIndex = 10;
      this.zip_tb.Validating += new System.ComponentModel.CancelEventHandler(this.zip_tb_Validating);
      // 
      // place_tb
      // 
      this.place_tb.Location = new System.Drawing.Point(253, 160);
      this.place_tb.Name = "place_tb";
      this.place_tb.Size = new System.Drawing.Size(100, 20);
      this.place_tb.TabIndex = 11;
      this.place_tb.Validating += new System.ComponentModel.CancelEventHandler(this.place_tb_Validating);
      // 
      // project_tv
      // 
      this.project_tv.ContextMenuStrip = this.contextMenuStrip1;
      this.project_tv.HideSelection = false;
      this.project_tv.Location = new System.Drawing.Point(12, 34);
      this.project_tv.Name = "project_tv";
      this.project_tv.Size = new System.Drawing.Size(365, 290);
      this.project_tv.TabIndex = 1;
      this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.add_context_menu,
            this.rem_context_menu,
            this.rename_context_menu});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(147, 70);
      this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
      // 
      // add_context_menu
      // 
      this.add_context_menu.Name = "add_context_menu";
      this.add_context_menu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
      this.add_context_menu.ShowShortcutKeys = false;
      this.add_context_menu.Size = new System.Drawing.Size(146, 22);
      this.add_context_menu.Text = "Hinzu";
      this.add_context_menu.Click += new System.EventHandler(this.add_context_menu_Click);
      // 
      // rem_context_menu
      // 
      this.rem_context_menu.Name = "rem_context_menu";
      this.rem_context_menu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.rem_context_menu.ShowShortcutKeys = false;
      this.rem_context_menu.Size = new System.Drawing.Size(146, 22);
      this.rem_context_menu.Text = "Entf";
      this.rem_context_menu.Click += new System.EventHandler(this.rem_context_menu_Click);
      // 
      // rename_context_menu
      // 
      this.rename_context_menu.Name = "rename_context_menu";
      this.rename_context_menu.Size = new System.Drawing.Size(146, 22);
      this.rename_context_menu.Text = "Umbenennen";
      this.rename_context_menu.Click += new System.EventHandler(this.rename_context_menu_Click);
      // 
      // BuildAdminDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(770, 452);
      this.Controls.Add(this.project_tv);
      this.Controls.Add(this.TabCtrl);
      this.Controls.Add(this.obj_txt_lbl);
      this.Controls.Add(this.rename_btn);
      this.Controls.Add(this.own_txt_lbl);
      this.Controls.Add(this.objects_lbl);
      this.Controls.Add(this.total_txt_lbl);
      this.Controls.Add(this.add_btn);
      this.Controls.Add(this.import_btn);
      this.Controls.Add(this.total_lbl);
      this.Controls.Add(this.rem_btn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "BuildAdminDlg";
      this.Text = "Projektmanager";
      this.Controls.SetChildIndex(this.rem_btn, 0);
      this.Controls.SetChildIndex(this.total_lbl, 0);
      this.Controls.SetChildIndex(this.import_btn, 0);
      this.Controls.SetChildIndex(this.add_btn, 0);
      this.Controls.SetChildIndex(this.total_txt_lbl, 0);
      this.Controls.SetChildIndex(this.objects_lbl, 0);
      this.Controls.SetChildIndex(this.own_txt_lbl, 0);
      this.Controls.SetChildIndex(this.rename_btn, 0);
      this.Controls.SetChildIndex(this.obj_txt_lbl, 0);
      this.Controls.SetChildIndex(this.TabCtrl, 0);
      this.Controls.SetChildIndex(this.project_tv, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.panel4.ResumeLayout(false);
      this.TabCtrl.ResumeLayout(false);
      this.main_tab.ResumeLayout(false);
      this.main_tab.PerformLayout();
      this.tagging_tab.ResumeLayout(false);
      this.tagging_tab.PerformLayout();
      this.address_tab.ResumeLayout(false);
      this.address_tab.PerformLayout();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
