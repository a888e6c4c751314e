using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bravatec_Net;
using SolriNia.Basics;

using bravatec = Bravatec_Net.Main;

namespace SolriNia.Dialoge
{
  /// <summary>
  /// Members used here but not declared here, such as m_ret, m_defaults_is_running, m_helpTopic,
  /// m_bez, RSC_MAP, HLP_MAP, panel4, btn_OK, btn_Cancel and btn_Help, are inherited from
  /// BravatecForm.
  /// </summary>
  public class BarTaggingListDlg : BravatecForm
  {
    /// <summary>
    /// Object kind: "BAR", "ELEM", "FRONT" or "PANEL". It must be set before DlgInit runs. Any
    /// other value, including the initial "", keeps the designer title, seeds no config, and makes
    /// action and defaults do nothing.
    /// </summary>
    public string       m_obj_type = "";
    /// <summary>
    /// True only while a _defaults method selects list rows itself, so that
    /// order_lst_lb_SelectedIndexChanged does not treat those selections as user input.
    /// </summary>
    bool   m_action_is_running = false;

    /// <summary>
    /// m_isInitialized is set only after InitializeComponent has built the controls.
    /// </summary>
    public BarTaggingListDlg() {
      InitializeComponent();
      m_isInitialized  = true;
    }
    /// <summary>
    /// Sets up the dialog for m_obj_type. The order matters: config values are seeded first, then
    /// the tree is reloaded, and only then does defaults() read config to fill the controls.
    /// </summary>
    public override void DlgInit()
    {

      // The English-free fallback texts are used when the resource id has no entry. A kind not
      // listed here keeps the designer title "Liste Stab".
      if ( m_obj_type == "BAR"     )  setFormText( "ATH_DCL_ST3D_212",   "Liste Stab" );
      if ( m_obj_type == "ELEM"    )  setFormText( "ATH_BUILD_070",      "Liste Einsatzelemente" );
      if ( m_obj_type == "FRONT"   )  setFormText( "ATH_BUILD_073",      "Liste Fassadenansichten" );
      if ( m_obj_type == "PANEL"   )  setFormText( "ATH_DCL_ST3D_215",   "Liste Füllung" );
      // Help topic and resource name are built from the kind. For "BAR" both become
      // "ATH_BAR_LIST".
      m_helpTopic   = "ATH_" + m_obj_type + "_LIST";
      m_bez         = "ATH_" + m_obj_type + "_LIST";

      setRscMAP();
      setHelpMAP();

      // The sheet and machining groups only apply to bars. For other kinds they are hidden and
      // panel4 moves up from y=510 to y=421 to close the gap.
      if ( m_obj_type == "BAR" ) {
        gb4.Visible = true;
        gb5.Visible = true;
        panel4.Location = new System.Drawing.Point(320, 510);
      }
      else {
        gb4.Visible = false;
        gb5.Visible = false;
        panel4.Location = new System.Drawing.Point(320, 421);
      }
      // Each kind gets the same seeding under its own config prefix. Bars also get a MACHINING
      // default.
      string bar_tagging_list_mode;
      if ( m_obj_type == "BAR"     ) {
        // Clearing ACT_ORDER makes the first defaults() call select every listed key, because an
        // empty order falls back to the full key list.
        bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null );
        string machining = "";
        // A value already stored in MACHINING or MODE is kept. The default is written only when
        // cfgGet reports the key as absent.
        if ( ! bravatec.cfgGet( new object[] { "*BAR_EXT*", "MACHINING" }, ref machining ) ) {
          bravatec.cfgSet( new object[] { "*BAR_EXT*", "MACHINING" }, "SAW" );
        }
        bar_tagging_list_mode = "";
        if ( ! bravatec.cfgGet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
          bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION" );
        }
      }
      else if ( m_obj_type == "ELEM"    ) {
        bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, null );
        bar_tagging_list_mode = "";
        if ( ! bravatec.cfgGet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
          bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION" );
        }
      }
      else if ( m_obj_type == "FRONT"   ) {
        bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, null );
        bar_tagging_list_mode = "";
        if ( ! bravatec.cfgGet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
          bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION" );
        }
      }
      else if ( m_obj_type == "PANEL"   ) {
        bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null );
        bar_tagging_list_mode = "";
        if ( ! bravatec.cfgGet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
          bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION" );
        }
      }
      // The tree is reloaded before defaults() so that the list is built after the tree has set up
      // its project state.
      project_tv.reload();
      defaults();

    }
    /// <summary>
    /// Pairs each control's Name with a resource id and a German fallback text. Because the entries
    /// use the control's runtime Name, renaming a control in the designer keeps them in step. upd
    /// then applies the map to the form's Controls.
    /// </summary>
    void setRscMAP() {

      RSC_MAP.Add( new CtrlResourceItem( gb1.Name,                 "ATH_BUILD_067",        "Art" ) );
      RSC_MAP.Add( new CtrlResourceItem( tagging_radio.Name,       "ATH_BUILD_057",        "Tagging" ) );
      RSC_MAP.Add( new CtrlResourceItem( position_radio.Name,      "ATH_BUILD_034",        "Positionen" ) );
      RSC_MAP.Add( new CtrlResourceItem( summe_radio.Name,         "ATH_BUILD_068",        "Summe" ) );
      RSC_MAP.Add( new CtrlResourceItem( tag_positions_radio.Name, "ATH_BUILD_076",        "Kennung-Position" ) );
      RSC_MAP.Add( new CtrlResourceItem( gb3.Name,                 "ATH_BUILD_054",        "Bereich" ) );
      RSC_MAP.Add( new CtrlResourceItem( label1.Name,              "ATH_BUILD_027",        "Projekt" ) );
      RSC_MAP.Add( new CtrlResourceItem( gb4.Name,                 "ATH_BAR_237",          "Einbeziehen" ) );
      RSC_MAP.Add( new CtrlResourceItem( is_sheet_chk.Name,        "ATH_BAR_236",          "Bleche" ) );
      RSC_MAP.Add( new CtrlResourceItem( gb5.Name,                 "ATH_BAR_170",          "Maschinenauflage" ) );
      RSC_MAP.Add( new CtrlResourceItem( baz_radio.Name,           "ATH_BAR_126",          "BAZ" ) );
      RSC_MAP.Add( new CtrlResourceItem( saw_radio.Name,           "ATH_BAR_127",          "Säge" ) );
      RSC_MAP.Add( new CtrlResourceItem( gb6.Name,                 "ATH_BUILD_069",        "Gruppen" ) );
      RSC_MAP.Add( new CtrlResourceItem( group_include_chk.Name,   "ATH_BUILD_059",        "Gruppen einbeziehen" ) );
      RSC_MAP.Add( new CtrlResourceItem( group_only_chk.Name,      "ATH_BUILD_060",        "Nur Gruppen" ) );
      RSC_MAP.Add( new CtrlResourceItem( gb7.Name,                 "ATH_DCL_ST3D_213",     "Auswerten" ) );
      RSC_MAP.Add( new CtrlResourceItem( label2.Name,              "ATH_BAR_095",          "Artikel" ) );
      RSC_MAP.Add( new CtrlResourceItem( btn_OK.Name,               "DLG_001",             "Ok" ) );
      RSC_MAP.Add( new CtrlResourceItem( btn_Cancel.Name,           "DLG_002",             "Abbrechen" ) );

      upd( "RSC", Controls );

    }
    /// <summary>
    /// Help texts for the OK, Cancel and Help buttons, built in the same way as the resource map.
    /// </summary>
    void setHelpMAP() {
      HLP_MAP.Add( new CtrlResourceItem( btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten." ) );
      HLP_MAP.Add( new CtrlResourceItem( btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen." ) );
      HLP_MAP.Add( new CtrlResourceItem( btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe." ) );
    }
    /// <summary>
    /// Each control handler only forwards a fixed key string to action, so all reactions live in
    /// the per-kind _action methods.
    /// </summary>
    void tagging_radio_Click(object sender, EventArgs e) {
      action( "tagging" );
    }
    void position_radio_Click(object sender, EventArgs e) {
      action( "position" );
    }
    void summe_radio_Click(object sender, EventArgs e) {
      action( "summe" );
    }
    void tag_positions_radio_Click(object sender, EventArgs e) {
      action( "tag_positions" );
    }
    /// <summary>
    /// AfterSelect on the project tree becomes the "project" key.
    /// </summary>
    void project_tv_AfterSelect(object sender, TreeViewEventArgs e) {
      action( "project" );
    }
    void is_sheet_chk_CheckedChanged(object sender, EventArgs e) {
      action( "is_sheet" );
    }
    void baz_radio_Click(object sender, EventArgs e) {
      action( "baz" );
    }
    void saw_radio_Click(object sender, EventArgs e) {
      action( "saw" );
    }
    void group_include_chk_CheckedChanged(object sender, EventArgs e) {
      action( "group_include" );
    }
    void group_only_chk_CheckedChanged(object sender, EventArgs e) {
      action( "group_only" );
    }
    /// <summary>
    /// Selections made by a _defaults method set m_action_is_running first. Without this check,
    /// each SetSelected call there would run the order_lst action and rebuild the list while it is
    /// being filled.
    /// </summary>
    void order_lst_lb_SelectedIndexChanged(object sender, EventArgs e) {
      if ( ! m_action_is_running ) action( "order_lst" );
    }
    /// <summary>
    /// Sends the key to the handler of the current kind. An unknown kind does nothing.
    /// </summary>
    void action( string key ) {
      if      ( m_obj_type == "ELEM"    ) this.ath_elem_list_action(  key );
      else if ( m_obj_type == "FRONT"   ) this.ath_front_list_action( key );
      else if ( m_obj_type == "PANEL"   ) this.ath_panel_tagging_list_action( key );
      else if ( m_obj_type == "BAR"     ) this.ath_bar_tagging_list_action( key );
    }
    /// <summary>
    /// Redraw dispatcher, paired with action: same kind check, no effect for an unknown kind.
    /// </summary>
    void defaults() {
      if      ( m_obj_type == "ELEM"    ) this.ath_elem_list_defaults();
      else if ( m_obj_type == "FRONT"   ) this.ath_front_list_defaults();
      else if ( m_obj_type == "PANEL"   ) this.ath_panel_tagging_list_defaults();
      else if ( m_obj_type == "BAR"     ) this.ath_bar_tagging_list_defaults();
    }

 /// <summary>
 /// Builds a bar dialog and seeds the same config keys that DlgInit seeds for "BAR". It returns
 /// true only when m_ret equals 1, and m_ret starts at 99 here.
 /// </summary>
 public static bool ath_bar_tagging_list_menu() {

  // replys:
  //   */BAR_TAGGING_LIST*/ACT_ORDER     = bars
  //   */BAR_TAGGING_LIST*/MODE     = TAGGING | POSITION | SUMME

  BarTaggingListDlg dlg = new BarTaggingListDlg();
  dlg.m_obj_type = "BAR";
  dlg.m_ret  = 99;

  bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, null );
  string machining = "";
  if ( ! bravatec.cfgGet( new object[] { "*BAR_EXT*", "MACHINING" }, ref machining ) ) {
    bravatec.cfgSet( new object[] { "*BAR_EXT*", "MACHINING" }, "SAW" );
  }
  string bar_tagging_list_mode = "";
  if ( ! bravatec.cfgGet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION" );
  }

  return dlg.m_ret == 1;

}
/// <summary>
/// Handles one control change for bars. It first rebuilds the bar key list the same way the
/// defaults method does; only the order_lst branch uses that list.
/// </summary>
void ath_bar_tagging_list_action( string key ) {

  // Returns at once while ath_bar_tagging_list_defaults is setting controls, because those changes
  // fire CheckedChanged and AfterSelect events that would otherwise re-enter here.
  if ( m_defaults_is_running ) return;

  string mode = "";
  bravatec.cfgGet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode );

  Ename p = new Ename();
  bool hasProject = bravatec.cfgGet( new object[] { "*BAR_TAGGING*", "PROJECT" }, ref p );

  DtaFilePointer p_dfp = new DtaFilePointer();
  // The sort file is opened only when a project is stored, and it is closed under the same
  // condition at the end of the method.
  if ( hasProject ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  object[] barKeys = new object[] { };  // bars, die zum gewaehlten Projekt gehoeren

  // In TAGGING and TAG_POSITIONS modes the keys come from the sort file's TAG0/BAR directory. In
  // the other modes they come from the key list of the project's *BAR_TAG* data.
  if ( hasProject ) {
    if ( mode == "TAGGING" || mode == "TAG_POSITIONS" ) {
      p_dfp.dir( new object[] { "TAG0", "BAR" }, ref barKeys );
    }
    else {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*BAR_TAG*", p } );
      buildTagI?.getKeyList( ref barKeys );
    }
  }

  // Keeps only keys that also exist in *BAR_TAG*. foreach reads the array it started with, so
  // reassigning barKeys inside the loop does not disturb the iteration. In modes whose keys
  // already come from *BAR_TAG*, nothing is removed.
  foreach ( string barKey in barKeys ) {

    DataItem buildTagI = bravatec.cfgGet( new object[] { "*BAR_TAG*", p } );
    object[] tagKeys = new object[] { };
    buildTagI?.getKeyList( ref tagKeys );
    if ( ! tagKeys.Contains( barKey ) ) {
      barKeys = barKeys.Remove( barKey );
    }
  }

  // The mode keys store the new mode and redraw, because the redraw chooses the key source from
  // the mode.
  if ( key == "tagging" ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAGGING" );
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "position" ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "POSITION" );
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "summe" ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "SUMME" );
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "tag_positions" ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS" );
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "project" ) {
    project_tv.action();
    project_tv.defaults();
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "is_sheet" ) {
    // Stores 1 when checked and null when not. No redraw is needed, since the list does not depend
    // on this value.
    bravatec.cfgSet( new object[] { "*BAR_EXT*", "IS_SHEET" }, is_sheet_chk.Checked ? 1 : (object) null );
  }
  else if ( key == "baz" ) {
    // Machining choice is only stored. ath_bar_tagging_list_defaults reads it back to set the
    // radios.
    bravatec.cfgSet( new object[] { "*BAR_EXT*", "MACHINING" }, "BAZ" );
  }
  else if ( key == "saw" ) {
    bravatec.cfgSet( new object[] { "*BAR_EXT*", "MACHINING" }, "SAW" );
  }
  else if ( key == "group_include" ) {
    // No redraw here. group_only, in contrast, redraws because defaults sets
    // group_include_chk.Enabled to the opposite of group_only.
    bravatec.cfgSet( new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object) null );
  }
  else if ( key == "group_only" ) {
    bravatec.cfgSet( new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object) null );
    ath_bar_tagging_list_defaults();
  }
  else if ( key == "order_lst" ) {

    // Maps the selected row indices back to keys through barKeys. This assumes barKeys has the
    // same order as the rows defaults put in the list. Each key is inserted at index 0. For keys
    // [A,B,C,D] with rows 1 and 3 selected, the result is [D,B].
    string[] actOrderKeys = new string[] { };

    int[] selectedIndices = new int[order_lst_lb.SelectedIndices.Count];
    order_lst_lb.SelectedIndices.CopyTo( selectedIndices, 0 );
    for ( int i = 0; i < selectedIndices.Length; i++ ) {
      actOrderKeys = actOrderKeys.InsertAt( 0, (string) barKeys[selectedIndices[i]] );
    }

    // An empty selection stores null. The following redraw then treats the order as empty and
    // selects every key again.
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys.Length == 0 ? (object) null : actOrderKeys );
    btn_OK.Enabled = actOrderKeys.Length > 0;
    ath_bar_tagging_list_defaults();
  }
  if ( hasProject ) DtaFilePointer.close( ref p_dfp );

}
/// <summary>
/// Rebuilds the bar dialog from config: mode radios, the key list and its selection, sheet and
/// machining options, and group checkboxes. It saves the resulting selection back to ACT_ORDER.
/// </summary>
void ath_bar_tagging_list_defaults() {

  // */BAR_TAGGING_LIST*/ACT_ORDER     = order_keys | null ( default )
  // */BUILD*/ACT
  // */BUILD*/OBJ

  m_defaults_is_running = true;

  string mode = "";
  bravatec.cfgGet( new object[] { "*BAR_TAGGING_LIST*", "MODE" }, ref mode );

  int buildProgramActive = 0;
  bravatec.cfgGet( new object[] { "*BUILD*", "ACT" }, ref buildProgramActive );
  bool buildProgramInactive = buildProgramActive == 0;

  Ename p = new Ename();
  DtaFilePointer p_dfp = new DtaFilePointer();
  bool hasProject = bravatec.cfgGet( new object[] { "*BUILD*", "OBJ" }, ref p );
  // p's sort file is opened only when the build program is active. Keys are read from p1's file.
  if ( hasProject && ! buildProgramInactive ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  // p1 is the project derived from p. Only p1 feeds the key list and the labels.
  Ename p1 = bravatec.buildObjProject( p );
  DtaFilePointer p1_dfp = new DtaFilePointer();
  // A project counts as present only when p1 is non-null and both e0 and e1 are non-zero.
  bool hasProject1 = p1 != null && p1.e0 != 0 && p1.e1 != 0;
  if ( hasProject1 ) p1_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p1, null );


  bool group_include = false;
  bravatec.cfgGet( new object[] { "*BAR_TAGGING*", "GROUP_INCLUDE" }, ref group_include );
  bool group_only = false;
  bravatec.cfgGet( new object[] { "*BAR_TAGGING*", "GROUP_ONLY" }, ref group_only );

  tagging_radio.Checked = false;
  summe_radio.Checked   = false;
  position_radio.Checked = false;

  // Any mode other than TAGGING, SUMME or TAG_POSITIONS, including an empty one, shows the
  // Positionen radio.
  if ( "TAGGING"  == mode ) tagging_radio.Checked  = true;
  else if ( "SUMME"   == mode ) summe_radio.Checked    = true;
  else if ( "TAG_POSITIONS"   == mode ) tag_positions_radio.Checked    = true;
  else position_radio.Checked = true;

  bool is_sheet = false;
  string machining = "";

  if ( hasProject1 ) {
    object[] barKeys = new object[] { };
    // The key source follows the same rule as in ath_bar_tagging_list_action, using p1 in place of
    // p.
    if ( mode == "TAGGING" || mode == "TAG_POSITIONS" ) {
      p1_dfp.dir( new object[] { "TAG0", "BAR" }, ref barKeys );
    }
    else {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*BAR_TAG*", p1 } );
      buildTagI?.getKeyList( ref barKeys );
    }

    string[] actOrderKeys = new string[] { };
    bravatec.cfgGet( new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, ref actOrderKeys );

    foreach ( string barKey in barKeys ) {

      DataItem buildTagI = bravatec.cfgGet( new object[] { "*BAR_TAG*", p1 } );
      object[] tagKeys = new object[] { };
      buildTagI?.getKeyList( ref tagKeys );
      if ( ! tagKeys.Contains( barKey ) ) {
        barKeys = barKeys.Remove( barKey );
      }
    }
    // Drops stored order keys that are no longer in the list. For keys [A,B] and a stored order
    // [B,X], the order becomes [B].
    foreach ( string actOrderKey in actOrderKeys ) {
      if ( ! barKeys.Contains( actOrderKey ) ) {
        actOrderKeys = actOrderKeys.Remove( actOrderKey );
      }
    }
    // An empty order means "all": every key is copied in, so a fresh dialog or a cleared selection
    // starts with all rows selected.
    if ( actOrderKeys.Length == 0 ) {
      actOrderKeys =  new string[ barKeys.Length ];
      if ( barKeys.Length > 0 ) barKeys.CopyTo( actOrderKeys, 0 );
    }

    // Sheet and machining are read only with a project. Without one, is_sheet stays false and
    // machining stays "", which below selects the Säge radio.
    bravatec.cfgGet( new object[] { "*BAR_EXT*", "IS_SHEET" }, ref is_sheet );
    bravatec.cfgGet( new object[] { "*BAR_EXT*", "MACHINING" }, ref machining );

    int[] selectedIndices = new int[ 0 ];
    // The pruned or filled order is written back, so config always matches the selection shown.
    bravatec.cfgSet( new object[] { "*BAR_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys );
    // Every order key was checked against barKeys above, so each index found here points to an
    // existing row.
    foreach ( string actOrderKey in actOrderKeys )
      selectedIndices = selectedIndices.Append( barKeys.IndexOf( actOrderKey ) );

    // Each row shows the key and the LABEL value from *BAR_TAG*, separated by a tab. A missing
    // label leaves the text after the tab empty.
    order_lst_lb.Items.Clear();
    foreach ( string oKey in barKeys ) {
      string oLabel = "";
      bravatec.cfgGet( new object[] { "*BAR_TAG*", p1, oKey, "LABEL" }, ref oLabel );
      order_lst_lb.Items.Add( oKey + "\t" + oLabel );
    }
    if ( actOrderKeys.Length > 0 ) {
      order_lst_lb.SelectedItems.Clear();
      // SetSelected raises SelectedIndexChanged. The flag makes order_lst_lb_SelectedIndexChanged
      // skip it.
      m_action_is_running = true;
      foreach ( int selectedIndex in selectedIndices ) {
        order_lst_lb.SetSelected( selectedIndex, true );
      }
      m_action_is_running = false;
      order_lst_lb.Enabled = true;
      btn_OK.Enabled = true;
      error_pb.Visible = msg_lbl.Visible = false;
    }
    else {
      // Reached when the project has no keys: the list and OK are disabled and the "Keine Artikel"
      // message is shown.
      order_lst_lb.Enabled = false;
      btn_OK.Enabled = false;
      error_pb.Visible = msg_lbl.Visible = true;
      msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_071", "Keine Artikel" );
    }
  }
  else {
    // Without a valid p1, the list is cleared and OK is disabled until a project is chosen.
    order_lst_lb.Items.Clear();
    order_lst_lb.Enabled = false;
    btn_OK.Enabled = false;
    error_pb.Visible = msg_lbl.Visible = true;
    msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_072", "Kein Auftrag gewählt" );
  }

  is_sheet_chk.Checked = is_sheet;
  // Only the exact value "BAZ" selects BAZ. Any other value, including "", selects Säge.
  baz_radio.Checked    = "BAZ"  == machining;
  saw_radio.Checked    = "BAZ"  != machining;

  // Group options are usable only when frontNamesMap returns a map. Otherwise both boxes are
  // unchecked and disabled. With a map, "Nur Gruppen" disables "Gruppen einbeziehen".
  if ( bravatec.frontNamesMap() != null ) {
    group_include_chk.Checked = group_include;
    group_only_chk.Checked    = group_only;
    group_include_chk.Enabled = ! group_only;
  }
  else {
    group_include_chk.Checked = false;
    group_only_chk.Checked = false;
    group_include_chk.Enabled = false;
    group_only_chk.Enabled = false;
  }

  if ( hasProject ) DtaFilePointer.close( ref p_dfp );
  if ( hasProject1 ) DtaFilePointer.close( ref p1_dfp );

  m_defaults_is_running = false;

}

 /// <summary>
 /// Panel version of the static entry. It seeds *PANEL_TAGGING_LIST* ACT_ORDER and MODE and returns
 /// m_ret == 1.
 /// </summary>
 public static bool ath_panel_tagging_list_menu() {
  // replys:
  //   */PANEL_TAGGING_LIST*/ACT_ORDER      = panels
  //   */PANEL_TAGGING_LIST*/MODE           = TAGGING | POSITION | SUMME

  BarTaggingListDlg dlg = new BarTaggingListDlg();
  dlg.m_obj_type = "PANEL";
  dlg.m_ret  = 99;

  bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, null );
  string bar_tagging_list_mode = "";
  if ( ! bravatec.cfgGet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION" );
  }

  return dlg.m_ret == 1;

}
/// <summary>
/// Handles a control change for panels, along the same path as the bar action but without sheet and
/// machining keys.
/// </summary>
void ath_panel_tagging_list_action( string key ) {

  if ( m_defaults_is_running ) return;

  // key ==
  //    tagging
  //    position
  //    summe
  //    tag_positions
  //    project
  //    group_include
  //    group_only
  //    order_lst

  string mode = "";
  bravatec.cfgGet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode );

  Ename p = new Ename();
  bool hasProject = bravatec.cfgGet( new object[] { "*PANEL_TAGGING*", "PROJECT" }, ref p );
  DtaFilePointer p_dfp = new DtaFilePointer();
  if ( hasProject ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  Ename e = new Ename();
  bool hasElevation = bravatec.cfgGet( new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref e );

  object[] panelKeys = new object[] { };// sind Ids
  // With an elevation, keys always come from *PANEL_TAG*. Without one, TAGGING and TAG_POSITIONS
  // read the sort file's TAG0/PANEL directory.
  if ( hasProject ) {
    if ( hasElevation ) {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*PANEL_TAG*", p } );
      buildTagI?.getKeyList( ref panelKeys );
    }
    else {
      if ( mode == "TAGGING" || mode == "TAG_POSITIONS" ) {
        p_dfp.dir( new object[] { "TAG0", "PANEL" }, ref panelKeys );
      }
      else {
        DataItem buildTagI = bravatec.cfgGet( new object[] { "*PANEL_TAG*", p } );
        buildTagI?.getKeyList( ref panelKeys );
      }
    }
    // Keeps only keys also present in *PANEL_TAG*, with the same foreach behaviour as in the bar
    // action.
    foreach ( string panelKey in panelKeys ) {

      DataItem buildTagI = bravatec.cfgGet( new object[] { "*PANEL_TAG*", p } );
      object[] tagKeys = new object[] { };
      buildTagI?.getKeyList( ref tagKeys );
      if ( ! tagKeys.Contains( panelKey ) ) {
        panelKeys = panelKeys.Remove( panelKey );
      }
    }
  }

  if ( key == "tagging" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAGGING" );
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "position" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "POSITION" );
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "summe" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "SUMME" );
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "tag_positions" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS" );
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "project" ) {
    project_tv.action();
    project_tv.defaults();
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "group_include" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object) null );
  }
  else if ( key == "group_only" ) {
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object) null );
    ath_panel_tagging_list_defaults();
  }
  else if ( key == "order_lst" ) {
    string[] actOrderKeys = new string[] { };

    int[] selectedIndices = new int[order_lst_lb.SelectedIndices.Count];
    order_lst_lb.SelectedIndices.CopyTo( selectedIndices, 0 );
    for ( int i = 0; i < selectedIndices.Length; i++ ) {
      // Same index-to-key mapping as for bars. Here the OK button is left to the redraw that
      // follows.
      actOrderKeys = actOrderKeys.InsertAt( 0, (string) panelKeys[selectedIndices[i]] );
    }

    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys.Length == 0 ? (object) null : actOrderKeys );
    ath_panel_tagging_list_defaults();
  }
  if ( hasProject ) DtaFilePointer.close( ref p_dfp );

}
/// <summary>
/// The panel list comes from the *PANEL_TAG* data of p1, except in TAGGING and TAG_POSITIONS modes
/// without an elevation, where it comes from the sort file. The loop below only keeps keys that
/// also appear in the tag data.
/// </summary>
void ath_panel_tagging_list_defaults() {
  // Set before any control is touched, so panel events fired during the redraw return early in
  // ath_panel_tagging_list_action.
  m_defaults_is_running = true;

  string mode = "";
  bravatec.cfgGet( new object[] { "*PANEL_TAGGING_LIST*", "MODE" }, ref mode );

  int buildProgramActive = 0;
  bravatec.cfgGet( new object[] { "*BUILD*", "ACT" }, ref buildProgramActive );
  bool buildProgramInactive = buildProgramActive == 0;

  Ename p = new Ename();
  DtaFilePointer p_dfp = new DtaFilePointer();
  bool hasProject = bravatec.cfgGet( new object[] { "*BUILD*", "OBJ" }, ref p );
  if ( hasProject && ! buildProgramInactive ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  Ename p1 = bravatec.buildObjProject( p );
  DtaFilePointer p1_dfp = new DtaFilePointer();
  // p1 must be non-null with non-zero e0 and e1, as in the bar version.
  bool hasProject1 = p1 != null && p1.e0 != 0 && p1.e1 != 0;
  if ( hasProject1 ) p1_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p1, null );

  bool group_include = false;
  bravatec.cfgGet( new object[] { "*PANEL_TAGGING*", "GROUP_INCLUDE" }, ref group_include );
  bool group_only = false;
  bravatec.cfgGet( new object[] { "*PANEL_TAGGING*", "GROUP_ONLY" }, ref group_only );

  tagging_radio.Checked = false;
  summe_radio.Checked   = false;
  position_radio.Checked = false;

  if ( "TAGGING"  == mode ) tagging_radio.Checked  = true;
  else if ( "SUMME"   == mode ) summe_radio.Checked    = true;
  else if ( "TAG_POSITIONS"   == mode ) tag_positions_radio.Checked    = true;
  else position_radio.Checked = true;

  if ( hasProject1 ) {
    object[] panelKeys = new object[] { };// sind Ids
    DataItem buildTagI = bravatec.cfgGet( new object[] { "*PANEL_TAG*", p1 } );
    Ename e = new Ename();
    // The sort file is used only when no ELEVATION is stored and the mode is TAGGING or
    // TAG_POSITIONS. Every other case uses the *PANEL_TAG* key list.
    if ( ! bravatec.cfgGet( new object[] { "*PANEL_TAGGING*", "ELEVATION" }, ref e ) && ( mode == "TAGGING" || mode == "TAG_POSITIONS" ) ) p1_dfp.dir( new object[] { "TAG0", "PANEL" }, ref panelKeys );
    else buildTagI?.getKeyList( ref panelKeys );
    string[] actOrderKeys = new string[] { };
    bravatec.cfgGet( new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, ref actOrderKeys );
    foreach ( string panelKey in panelKeys ) {

      DataItem buildTagI1 = bravatec.cfgGet( new object[] { "*PANEL_TAG*", p1 } );
      object[] tagKeys = new object[] { };
      buildTagI1?.getKeyList( ref tagKeys );
      if ( ! tagKeys.Contains( panelKey ) ) {
        panelKeys = panelKeys.Remove( panelKey );
      }
    }
    // Stored order keys missing from panelKeys are dropped. If none remain, all panel keys are
    // selected.
    foreach ( string actOrderKey in actOrderKeys ) {
      if ( ! panelKeys.Contains( actOrderKey ) ) {
        actOrderKeys = actOrderKeys.Remove( actOrderKey );
      }
    }
    if ( actOrderKeys.Length == 0 ) {
      actOrderKeys =  new string[ panelKeys.Length ];
      if ( panelKeys.Length > 0 ) panelKeys.CopyTo( actOrderKeys, 0 );
    }
    int[] selectedIndices = new int[ 0 ];
    bravatec.cfgSet( new object[] { "*PANEL_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys );
    foreach ( string actOrderKey in actOrderKeys )
      selectedIndices = selectedIndices.Append( panelKeys.IndexOf( actOrderKey ) );

    order_lst_lb.Items.Clear();
    foreach ( string oKey in panelKeys ) {
      string oLabel = "";
      bravatec.cfgGet( new object[] { "*PANEL_TAG*", p1, oKey, "LABEL" }, ref oLabel );
      order_lst_lb.Items.Add( oKey + "\t" + oLabel );
    }
    // Selections are made with m_action_is_running set, so the list's change event does not loop
    // back into the action.
    if ( actOrderKeys.Length > 0 ) {
      order_lst_lb.SelectedItems.Clear();
      m_action_is_running = true;
      foreach ( int selectedIndex in selectedIndices ) {
        order_lst_lb.SetSelected( selectedIndex, true );
      }
      m_action_is_running = false;
      order_lst_lb.Enabled = true;
      btn_OK.Enabled = true;
      error_pb.Visible = msg_lbl.Visible = false;
    }
    else {
      order_lst_lb.Enabled = false;
      btn_OK.Enabled = false;
      error_pb.Visible = msg_lbl.Visible = true;
      msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_071", "Kein Artikel" );
    }
  }
  else {
    order_lst_lb.Items.Clear();
    order_lst_lb.Enabled = false;
    btn_OK.Enabled = false;
    error_pb.Visible = msg_lbl.Visible = true;
    msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_072", "Kein Auftrag gewählt" );
  }

  // Group boxes follow frontNamesMap in the same way as for bars. The panel flags live under
  // *PANEL_TAGGING*.
  if ( bravatec.frontNamesMap() != null ) {
    group_include_chk.Checked = group_include;
    group_only_chk.Checked    = group_only;
    group_include_chk.Enabled = ! group_only;
  }
  else {
    group_include_chk.Checked = false;
    group_only_chk.Checked    = false;
    group_include_chk.Enabled = false;
    group_only_chk.Enabled    = false;
  }
  if ( hasProject )  DtaFilePointer.close( ref p_dfp );
  if ( hasProject1 ) DtaFilePointer.close( ref p1_dfp );
  m_defaults_is_running = false;

}

 /// <summary>
 /// Front version of the static entry, seeding *FRONT_TAGGING_LIST* ACT_ORDER and MODE.
 /// </summary>
 public static bool ath_front_list_menu() {
  // replys:
  //   */FRONT_TAGGING_LIST*/ACT_ORDER      = fronts
  //   */FRONT_TAGGING_LIST*/MODE           = TAGGING | POSITION | SUMME

  BarTaggingListDlg dlg = new BarTaggingListDlg();
  dlg.m_obj_type = "FRONT";
  dlg.m_ret  = 99;

  bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, null );
  string bar_tagging_list_mode = "";
  if ( ! bravatec.cfgGet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION" );
  }

  return dlg.m_ret == 1;

}
/// <summary>
/// Handles a control change for fronts. There are no sheet, machining or working group options:
/// group_include and group_only are stored, but the redraw keeps both boxes disabled.
/// </summary>
void ath_front_list_action( string key ) {

  if ( m_defaults_is_running ) return;

  string mode = "";
  bravatec.cfgGet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode );

  Ename p = new Ename();
  bool hasProject = bravatec.cfgGet( new object[] { "*TAGGING*", "PROJECT" }, ref p );
  DtaFilePointer p_dfp = new DtaFilePointer();
  if ( hasProject ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  object[] frontKeys = new object[] { };// sind Ids
  if ( hasProject ) {
    // In TAGGING mode this reads TAG0/FRONT from the sort file. In other modes it reads the
    // *FRONT_TAG* key list.
    if ( mode == "TAGGING" ) {
      p_dfp.dir( new object[] { "TAG0", "FRONT" }, ref frontKeys );
    }
    else {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*FRONT_TAG*", p } );
      // An empty-string key is removed only when getKeyList reports success, so the list matches
      // the one the redraw builds.
      if ( buildTagI != null && buildTagI.getKeyList( ref frontKeys ) ) frontKeys = frontKeys.Remove( "" );
    }
  }

  if ( key == "tagging" ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "TAGGING" );
    ath_front_list_defaults();
  }
  else if ( key == "position" ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "POSITION" );
    ath_front_list_defaults();
  }
  else if ( key == "summe" ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, "SUMME" );
    ath_front_list_defaults();
  }
  else if ( key == "tag_positions" ) {
    // Fronts have no Kennung-Position mode; the refresh restores the radio of the stored mode.
    ath_front_list_defaults();
  }
  else if ( key == "project" ) {
    project_tv.action();
    project_tv.defaults();
    ath_front_list_defaults();
  }
  else if ( key == "group_include" ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object) null );
  }
  else if ( key == "group_only" ) {
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object) null );
    ath_front_list_defaults();
  }
  else if ( key == "order_lst" ) {

    string[] actOrderKeys = new string[] { };

    int[] selectedIndices = new int[order_lst_lb.SelectedIndices.Count];
    order_lst_lb.SelectedIndices.CopyTo( selectedIndices, 0 );
    for ( int i = 0; i < selectedIndices.Length; i++ ) {
      actOrderKeys = actOrderKeys.InsertAt( 0, (string) frontKeys[selectedIndices[i]] );
    }

    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys.Length == 0 ? (object) null : actOrderKeys );
    ath_front_list_defaults();
  }
  if ( hasProject ) DtaFilePointer.close( ref p_dfp );

}
/// <summary>
/// Rebuilds the front dialog. The key list is filled only outside TAGGING mode.
/// </summary>
void ath_front_list_defaults() {

  // */FRONT_TAGGING_LIST*/ACT_ORDER     = order_keys | null ( default )
  // */BUILD*/ACT
  // */BUILD*/OBJ

  m_defaults_is_running = true;

  string mode = "";
  bravatec.cfgGet( new object[] { "*FRONT_TAGGING_LIST*", "MODE" }, ref mode );

  int buildProgramActive = 0;
  bravatec.cfgGet( new object[] { "*BUILD*", "ACT" }, ref buildProgramActive );
  bool buildProgramInactive = buildProgramActive == 0;

  Ename p = new Ename();
  DtaFilePointer p_dfp = new DtaFilePointer();
  bool hasProject = bravatec.cfgGet( new object[] { "*BUILD*", "OBJ" }, ref p );
  if ( hasProject && ! buildProgramInactive ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  Ename p1 = bravatec.buildObjProject( p );
  DtaFilePointer p1_dfp = new DtaFilePointer();
  bool hasProject1 = p1 != null && p1.e0 != 0 && p1.e1 != 0;
  if ( hasProject1 ) p1_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p1, null );

  // Publishes the derived project and the build object under *TAGGING*, where
  // ath_front_list_action and ath_elem_list_action read the project back.
  bravatec.cfgSet( new object[] { "*TAGGING*", "PROJECT" }, p1 );
  bravatec.cfgSet( new object[] { "*TAGGING*", "LOT" },     p );

  tagging_radio.Checked = false;
  summe_radio.Checked   = false;
  position_radio.Checked = false;

  // Fronts have no TAG_POSITIONS case here, so a stored TAG_POSITIONS shows the Positionen radio.
  if ( "TAGGING"  == mode ) tagging_radio.Checked  = true;
  else if ( "SUMME"   == mode ) summe_radio.Checked    = true;
  else position_radio.Checked = true;

  if ( hasProject1 ) {
    object[] frontKeys = new object[] { };// sind Ids
    // In TAGGING mode frontKeys stays empty. The order then stays empty, the list is disabled and
    // "Kein Artikel" is shown.
    if ( mode != "TAGGING" ) {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*FRONT_TAG*", p1 } );
      if ( buildTagI != null && buildTagI.getKeyList( ref frontKeys ) ) {
        frontKeys = frontKeys.Remove( "" );
      }
    }

    string[] actOrderKeys = new string[] { };
    bravatec.cfgGet( new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, ref actOrderKeys );
    foreach ( string actOrderKey in actOrderKeys ) {
      if ( ! frontKeys.Contains( actOrderKey ) ) {
        actOrderKeys = actOrderKeys.Remove( actOrderKey );
      }
    }
    if ( actOrderKeys.Length == 0 ) {
      actOrderKeys =  new string[ frontKeys.Length ];
      if ( frontKeys.Length > 0 ) frontKeys.CopyTo( actOrderKeys, 0 );
    }

    int[] selectedIndices = new int[ 0 ];
    bravatec.cfgSet( new object[] { "*FRONT_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys );
    foreach ( string actOrderKey in actOrderKeys )
      selectedIndices = selectedIndices.Append( frontKeys.IndexOf( actOrderKey ) );

    order_lst_lb.Items.Clear();
    foreach ( string oKey in frontKeys ) {
      string oLabel = "";
      bravatec.cfgGet( new object[] { "*FRONT_TAG*", p1, oKey, "LABEL" }, ref oLabel );
      order_lst_lb.Items.Add( oKey + "\t" + oLabel );
    }

    if ( actOrderKeys.Length > 0 ) {
      order_lst_lb.SelectedItems.Clear();
      m_action_is_running = true;
      foreach ( int selectedIndex in selectedIndices ) {
        order_lst_lb.SetSelected( selectedIndex, true );
      }
      m_action_is_running = false;
      order_lst_lb.Enabled = true;
      btn_OK.Enabled = true;
      error_pb.Visible = msg_lbl.Visible = false;
    }
    else {
      order_lst_lb.Enabled = false;
      btn_OK.Enabled = false;
      error_pb.Visible = msg_lbl.Visible = true;
      msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_071", "Kein Artikel" );
    }

  }
  else {
    order_lst_lb.Items.Clear();
    order_lst_lb.Enabled = false;
    btn_OK.Enabled = false;
    error_pb.Visible = msg_lbl.Visible = true;
    msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_072", "Kein Auftrag gewählt" );
  }

  // Group options are always disabled for fronts, whatever frontNamesMap returns.
  group_include_chk.Enabled = false;
  group_only_chk.Enabled    = false;

  if ( hasProject ) DtaFilePointer.close( ref p_dfp );
  if ( hasProject1 ) DtaFilePointer.close( ref p1_dfp );

  m_defaults_is_running = false;

}

 /// <summary>
 /// Element version of the static entry, seeding *ELEM_TAGGING_LIST* ACT_ORDER and MODE.
 /// </summary>
 public static bool ath_elem_list_menu() {
  // replys:
  //   */ELEM_TAGGING_LIST*/ACT_ORDER      = elements
  //   */ELEM_TAGGING_LIST*/MODE           = TAGGING | POSITION | SUMME

  BarTaggingListDlg dlg = new BarTaggingListDlg();
  dlg.m_obj_type = "ELEM";
  dlg.m_ret  = 99;

  bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, null );
  string bar_tagging_list_mode = "";
  if ( ! bravatec.cfgGet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref bar_tagging_list_mode ) ) {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION" );
  }

  return dlg.m_ret == 1;

}
/// <summary>
/// Handles a control change for elements. Its key list must line up with the rows built by
/// ath_elem_list_defaults for the order_lst mapping to pick the right keys.
/// </summary>
void ath_elem_list_action( string key ) {

  if ( m_defaults_is_running ) return;

  string mode = "";
  bravatec.cfgGet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode );

  Ename p = new Ename();
  bool hasProject = bravatec.cfgGet( new object[] { "*TAGGING*", "PROJECT" }, ref p );
  DtaFilePointer p_dfp = new DtaFilePointer();
  if ( hasProject ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  object[] elemKeys = new object[] { };// sind Ids
  if ( hasProject ) {
    // Only TAGGING reads the sort file here. TAG_POSITIONS, like the other modes, reads
    // *ELEM_TAG*.
    if ( mode == "TAGGING" ) {
      p_dfp.dir( new object[] { "TAG0", "ELEM" }, ref elemKeys );
    }
    else {
      DataItem buildTagI = bravatec.cfgGet( new object[] { "*ELEM_TAG*", p } );
      buildTagI?.getKeyList( ref elemKeys );
    }
  }

  if ( key == "tagging" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "TAGGING" );
    ath_elem_list_defaults();
  }
  else if ( key == "position" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "POSITION" );
    ath_elem_list_defaults();
  }
  else if ( key == "summe" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "SUMME" );
    ath_elem_list_defaults();
  }
  else if ( key == "tag_positions" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, "TAG_POSITIONS" );
    ath_elem_list_defaults();
  }
  else if ( key == "project" )
  {
    project_tv.action();
    project_tv.defaults();
    ath_elem_list_defaults();
  }
  else if ( key == "group_include" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING*", "GROUP_INCLUDE" }, group_include_chk.Checked ? 1 : (object) null );
  }
  else if ( key == "group_only" )
  {
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING*", "GROUP_ONLY" }, group_only_chk.Checked ? 1 : (object) null );
    ath_elem_list_defaults();
  }
  else if ( key == "order_lst" )
  {

    string[] actOrderKeys = new string[] { };

    int[] selectedIndices = new int[order_lst_lb.SelectedIndices.Count];
    order_lst_lb.SelectedIndices.CopyTo( selectedIndices, 0 );
    for ( int i = 0; i < selectedIndices.Length; i++ )
    {
      // Same reversed insertion as for the other kinds: later selected rows come first in
      // ACT_ORDER.
      actOrderKeys = actOrderKeys.InsertAt( 0, (string) elemKeys[selectedIndices[i]] );
    }

    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys.Length == 0 ? (object) null : actOrderKeys );
    ath_elem_list_defaults();

  }
  if ( hasProject ) DtaFilePointer.close( ref p_dfp );

}
/// <summary>
/// Rebuilds the element dialog. TAGGING mode chooses its keys depending on what the *ELEM_TAG* key
/// list contains.
/// </summary>
void ath_elem_list_defaults() {

  // */ELEM_TAGGING_LIST*/ACT_ORDER     = order_keys | null ( default )
  // */BUILD*/ACT
  // */BUILD*/OBJ

  m_defaults_is_running = true;

  string mode = "";
  bravatec.cfgGet( new object[] { "*ELEM_TAGGING_LIST*", "MODE" }, ref mode );

  int buildProgramActive = 0;
  bravatec.cfgGet( new object[] { "*BUILD*", "ACT" }, ref buildProgramActive );
  bool buildProgramInactive = buildProgramActive == 0;

  Ename p = new Ename();
  DtaFilePointer p_dfp = new DtaFilePointer();
  bool hasProject = bravatec.cfgGet( new object[] { "*BUILD*", "OBJ" }, ref p );
  if ( hasProject && ! buildProgramInactive ) p_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p, null );

  Ename p1 = bravatec.buildObjProject( p );
  DtaFilePointer p1_dfp = new DtaFilePointer();
  bool hasProject1 = p1 != null && p1.e0 != 0 && p1.e1 != 0;
  if ( hasProject1 ) p1_dfp = DtaFilePointer.open( DtaType.ATH_SORT_DTA, DtaFilePointer.kReadWrite, p1, null );

  bool group_include = false;
  bravatec.cfgGet( new object[] { "*ELEM_TAGGING*", "GROUP_INCLUDE" }, ref group_include );
  bool group_only = false;
  bravatec.cfgGet( new object[] { "*ELEM_TAGGING*", "GROUP_ONLY" }, ref group_only );

  // Like the front redraw, stores p1 and p under *TAGGING* for ath_elem_list_action.
  bravatec.cfgSet( new object[] { "*TAGGING*", "PROJECT" }, p1 );
  bravatec.cfgSet( new object[] { "*TAGGING*", "LOT" },     p );

  tagging_radio.Checked = false;
  summe_radio.Checked   = false;
  position_radio.Checked = false;

  if ( "TAGGING"  == mode ) tagging_radio.Checked  = true;
  else if ( "SUMME"   == mode ) summe_radio.Checked    = true;
  else if ( "TAG_POSITIONS"   == mode ) tag_positions_radio.Checked    = true;
  else position_radio.Checked = true;

  if ( hasProject1 ) {
    object[] elemKeys = new string[] { };// sind Ids
    DataItem buildTagI = bravatec.cfgGet( new object[] { "*ELEM_TAG*", p1 } );
    // In TAGGING mode, a tag key list that contains "" is replaced by the sort file's TAG0/ELEM
    // directory and then passed through lst_cons_uniq. Without "", the list is emptied before the
    // directory is read. With no *ELEM_TAG* data, elemKeys stays empty.
    if ( mode == "TAGGING" ) {
      if ( buildTagI != null ) {
        buildTagI.getKeyList( ref elemKeys );
        if ( elemKeys.Contains( "" ) ) {
          p1_dfp.dir( new object[] { "TAG0", "ELEM" }, ref elemKeys );
          // Positionen uniq
          elemKeys = bravatec.lst_cons_uniq( "", (string[]) elemKeys );
        }
        else {
          elemKeys = new object[] { };
          p1_dfp.dir( new object[] { "TAG0", "ELEM" }, ref elemKeys );
        }
      }
    }
    else {
      buildTagI?.getKeyList( ref elemKeys );
    }

    // Stored order keys not in elemKeys are dropped. An empty result selects all keys, as for the
    // other kinds.
    string[] actOrderKeys = new string[] { };
    bravatec.cfgGet( new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, ref actOrderKeys );
    foreach ( string actOrderKey in actOrderKeys ) {
      if ( ! elemKeys.Contains( actOrderKey ) ) {
        actOrderKeys = actOrderKeys.Remove( actOrderKey );
      }
    }
    if ( actOrderKeys.Length == 0 ) {
      actOrderKeys =  new string[ elemKeys.Length ];
      if ( elemKeys.Length > 0 ) elemKeys.CopyTo( actOrderKeys, 0 );
    }

    int[] selectedIndices = new int[ 0 ];
    bravatec.cfgSet( new object[] { "*ELEM_TAGGING_LIST*", "ACT_ORDER" }, actOrderKeys );
    foreach ( string actOrderKey in actOrderKeys )
      selectedIndices = selectedIndices.Append( elemKeys.IndexOf( actOrderKey ) );

    order_lst_lb.Items.Clear();
    foreach ( string oKey in elemKeys ) {
      string oLabel = "";
      bravatec.cfgGet( new object[] { "*ELEM_TAG*", p1, oKey, "LABEL" }, ref oLabel );
      order_lst_lb.Items.Add( oKey + "\t" + oLabel );
    }

    if ( actOrderKeys.Length > 0 ) {
      order_lst_lb.SelectedItems.Clear();
      m_action_is_running = true;
      foreach ( int selectedIndex in selectedIndices ) {
        order_lst_lb.SetSelected( selectedIndex, true );
      }
      m_action_is_running = false;
      order_lst_lb.Enabled = true;
      btn_OK.Enabled = true;
      error_pb.Visible = msg_lbl.Visible = false;
    }
    else {
      order_lst_lb.Enabled = false;
      btn_OK.Enabled = false;
      error_pb.Visible = msg_lbl.Visible = true;
      msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_071", "Keine Artikel" );
    }

  }
  else {
    order_lst_lb.Items.Clear();
    order_lst_lb.Enabled = false;
    btn_OK.Enabled = false;
    error_pb.Visible = msg_lbl.Visible = true;
    msg_lbl.Text = Bravatec_Net.Main.getMsg( "ATH_BUILD_072", "Kein Auftrag gewählt" );
  }

  // Group checkboxes follow the same frontNamesMap rule as for bars and panels, using the
  // *ELEM_TAGGING* flags.
  if ( bravatec.frontNamesMap() != null ) {
    group_include_chk.Checked = group_include;
    group_only_chk.Checked    = group_only;
    group_include_chk.Enabled = ! group_only;
  }
  else {
    group_include_chk.Checked = false;
    group_only_chk.Checked = false;
    group_include_chk.Enabled = false;
    group_only_chk.Enabled = false;
  }

  if ( hasProject ) DtaFilePointer.close( ref p_dfp );
  if ( hasProject1 ) DtaFilePointer.close( ref p1_dfp );

  m_defaults_is_running = false;
}

    /// <summary>
    /// Holds the designer components that Dispose releases. It stays null unless the designer adds
    /// components.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Releases components only when called with disposing true, then lets the base form dispose
    /// its own resources.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if ( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout. order_lst_lb uses MultiExtended, which lets the order_lst action read
    /// several selected rows. The title set here is replaced in DlgInit for each kind.
    /// </summary>
    private void InitializeComponent() {
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.tag_positions_radio = new System.Windows.Forms.RadioButton();
      this.tagging_radio = new System.Windows.Forms.RadioButton();
      this.position_radio = new System.Windows.Forms.RadioButton();
      this.summe_radio = new System.Windows.Forms.RadioButton();
      this.gb3 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.gb4 = new System.Windows.Forms.GroupBox();
      this.is_sheet_chk = new System.Windows.Forms.CheckBox();
      this.gb5 = new System.Windows.Forms.GroupBox();
      this.baz_radio = new System.Windows.Forms.RadioButton();
      this.saw_radio = new System.Windows.Forms.RadioButton();
      this.gb6 = new System.Windows.Forms.GroupBox();
      this.group_include_chk = new System.Windows.Forms.CheckBox();
      this.group_only_chk = new System.Windows.Forms.CheckBox();
      this.project_tv = new SolriNia.Controls.BravatecBuildTreeView();
      this.gb7 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.error_pb = new System.Windows.Forms.PictureBox();
      this.order_lst_lb = new System.Windows.Forms.ListBox();
      this.msg_lbl = new System.Windows.Forms.Label();
      this.panel4.SuspendLayout();
      this.gb1.SuspendLayout();
      this.gb3.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.gb4.SuspendLayout();
      this.gb5.SuspendLayout();
      this.gb6.SuspendLayout();
      this.gb7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
      this.SuspendLayout();
      //
      // panel4
      //
      this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.panel4.Location = new System.Drawing.Point(320, 510);
      this.panel4.TabIndex = 0;
      //
      // gb1
      //
      this.gb1.Controls.Add(this.tag_positions_radio);
      this.gb1.Controls.Add(this.tagging_radio);
      this.gb1.Controls.Add(this.position_radio);
      this.gb1.Controls.Add(this.summe_radio);
      this.gb1.Location = new System.Drawing.Point(12, 12);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(538, 57);
      this.gb1.TabIndex = 1;
      this.gb1.TabStop = false;
      this.gb1.Text = "Art";
      //
      // tag_positions_radio
      //
      this.tag_positions_radio.AutoSize = true;
      this.tag_positions_radio.Location = new System.Drawing.Point(374, 20);
      this.tag_positions_radio.Name = "tag_positions_radio";
      this.tag_positions_radio.Size = new System.Drawing.Size(108, 17);
      this.tag_positions_radio.TabIndex = 3;
      this.tag_positions_radio.Text = "Kennung-Position";
      this.tag_positions_radio.Click += new System.EventHandler(this.tag_positions_radio_Click);
      //
      // tagging_radio
      //
      this.tagging_radio.AutoSize = true;
      this.tagging_radio.Location = new System.Drawing.Point(20, 20);
      this.tagging_radio.Name = "tagging_radio";
      this.tagging_radio.Size = new System.Drawing.Size(64, 17);
      this.tagging_radio.TabIndex = 0;
      this.tagging_radio.Text = "Tagging";
      this.tagging_radio.Click += new System.EventHandler(this.tagging_radio_Click);
      //
      // position_radio
      //
      this.position_radio.AutoSize = true;
      this.position_radio.Location = new System.Drawing.Point(136, 20);
      this.position_radio.Name = "position_radio";
      this.position_radio.Size = new System.Drawing.Size(74, 17);
      this.position_radio.TabIndex = 1;
      this.position_radio.Text = "Positionen";
      this.position_radio.Click += new System.EventHandler(this.position_radio_Click);
      //
      // summe_radio
      //
      this.summe_radio.AutoSize = true;
      this.summe_radio.Location = new System.Drawing.Point(262, 20);
      this.summe_radio.Name = "summe_radio";
      this.summe_radio.Size = new System.Drawing.Size(60, 17);
      this.summe_radio.TabIndex = 2;
      this.summe_radio.Text = "Summe";
      this.summe_radio.Click += new System.EventHandler(this.summe_radio_Click);
      //
      // gb3
      //
      this.gb3.AutoSize = true;
      this.gb3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.gb3.Controls.Add(this.label1);
      this.gb3.Controls.Add(this.flowLayoutPanel1);
      this.gb3.Controls.Add(this.project_tv);
      this.gb3.Location = new System.Drawing.Point(12, 75);
      this.gb3.Name = "gb3";
      this.gb3.Size = new System.Drawing.Size(286, 464);
      this.gb3.TabIndex = 2;
      this.gb3.TabStop = false;
      this.gb3.Text = "Bereich";
      //
      // label1
      //
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(8, 23);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(40, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Projekt";
      //
      // flowLayoutPanel1
      //
      this.flowLayoutPanel1.AutoSize = true;
      this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel1.Controls.Add(this.gb4);
      this.flowLayoutPanel1.Controls.Add(this.gb5);
      this.flowLayoutPanel1.Controls.Add(this.gb6);
      this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 233);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(277, 212);
      this.flowLayoutPanel1.TabIndex = 4;
      this.flowLayoutPanel1.WrapContents = false;
      //
      // gb4
      //
      this.gb4.Controls.Add(this.is_sheet_chk);
      this.gb4.Location = new System.Drawing.Point(3, 3);
      this.gb4.Name = "gb4";
      this.gb4.Size = new System.Drawing.Size(271, 57);
      this.gb4.TabIndex = 0;
      this.gb4.TabStop = false;
      this.gb4.Text = "Einbeziehen";
      //
      // is_sheet_chk
      //
      this.is_sheet_chk.AutoSize = true;
      this.is_sheet_chk.Location = new System.Drawing.Point(20, 20);
      this.is_sheet_chk.Name = "is_sheet_chk";
      this.is_sheet_chk.Size = new System.Drawing.Size(59, 17);
      this.is_sheet_chk.TabIndex = 0;
      this.is_sheet_chk.Text = "Bleche";
      this.is_sheet_chk.UseVisualStyleBackColor = true;
      this.is_sheet_chk.CheckedChanged += new System.EventHandler(this.is_sheet_chk_CheckedChanged);
      //
      // gb5
      //
      this.gb5.Controls.Add(this.baz_radio);
      this.gb5.Controls.Add(this.saw_radio);
      this.gb5.Location = new System.Drawing.Point(3, 66);
      this.gb5.Name = "gb5";
      this.gb5.Size = new System.Drawing.Size(271, 57);
      this.gb5.TabIndex = 2;
      this.gb5.TabStop = false;
      this.gb5.Text = "Maschinenauflage";
      //
      // baz_radio
      //
      this.baz_radio.AutoSize = true;
      this.baz_radio.Location = new System.Drawing.Point(20, 20);
      this.baz_radio.Name = "baz_radio";
      this.baz_radio.Size = new System.Drawing.Size(46, 17);
      this.baz_radio.TabIndex = 0;
      this.baz_radio.Text = "BAZ";
      this.baz_radio.Click += new System.EventHandler(this.baz_radio_Click);
      //
      // saw_radio
      //
      this.saw_radio.AutoSize = true;
      this.saw_radio.Location = new System.Drawing.Point(126, 20);
      this.saw_radio.Name = "saw_radio";
      this.saw_radio.Size = new System.Drawing.Size(50, 17);
      this.saw_radio.TabIndex = 1;
      this.saw_radio.Text = "Säge";
      this.saw_radio.Click += new System.EventHandler(this.saw_radio_Click);
      //
      // gb6
      //
      this.gb6.Controls.Add(this.group_include_chk);
      this.gb6.Controls.Add(this.group_only_chk);
      this.gb6.Location = new System.Drawing.Point(3, 129);
      this.gb6.Name = "gb6";
      this.gb6.Size = new System.Drawing.Size(271, 80);
      this.gb6.TabIndex = 3;
      this.gb6.TabStop = false;
      this.gb6.Text = "Gruppen";
      //
      // group_include_chk
      //
      this.group_include_chk.AutoSize = true;
      this.group_include_chk.Location = new System.Drawing.Point(20, 20);
      this.group_include_chk.Name = "group_include_chk";
      this.group_include_chk.Size = new System.Drawing.Size(127, 17);
      this.group_include_chk.TabIndex = 0;
      this.group_include_chk.Text = "Gruppen einbeziehen";
      this.group_include_chk.UseVisualStyleBackColor = true;
      this.group_include_chk.CheckedChanged += new System.EventHandler(this.group_include_chk_CheckedChanged);
      //
      // group_only_chk
      //
      this.group_only_chk.AutoSize = true;
      this.group_only_chk.Location = new System.Drawing.Point(20, 43);
      this.group_only_chk.Name = "group_only_chk";
      this.group_only_chk.Size = new System.Drawing.Size(87, 17);
      this.group_only_chk.TabIndex = 1;
      this.group_only_chk.Text = "Nur Gruppen";
      this.group_only_chk.UseVisualStyleBackColor = true;
      this.group_only_chk.CheckedChanged += new System.EventHandler(this.group_only_chk_CheckedChanged);
      //
      // project_tv
      //
      this.project_tv.HideSelection = false;
      this.project_tv.Location = new System.Drawing.Point(9, 47);
      this.project_tv.Name = "project_tv";
      this.project_tv.Size = new System.Drawing.Size(271, 180);
      this.project_tv.TabIndex = 1;
      this.project_tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.project_tv_AfterSelect);
      //
      // gb7
      //
      this.gb7.AutoSize = true;
      this.gb7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.gb7.Controls.Add(this.label2);
      this.gb7.Controls.Add(this.error_pb);
      this.gb7.Controls.Add(this.order_lst_lb);
      this.gb7.Controls.Add(this.msg_lbl);
      this.gb7.Location = new System.Drawing.Point(304, 75);
      this.gb7.Name = "gb7";
      this.gb7.Size = new System.Drawing.Size(246, 340);
      this.gb7.TabIndex = 5;
      this.gb7.TabStop = false;
      this.gb7.Text = "Auswerten";
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 23);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(36, 13);
      this.label2.TabIndex = 22;
      this.label2.Text = "Artikel";
      //
      // error_pb
      //
      this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.error_pb.BackColor = System.Drawing.Color.Transparent;
      this.error_pb.Image = SolriNia.Properties.Resources.attention;
      this.error_pb.Location = new System.Drawing.Point(6, 307);
      this.error_pb.Name = "error_pb";
      this.error_pb.Size = new System.Drawing.Size(14, 14);
      this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.error_pb.TabIndex = 21;
      this.error_pb.TabStop = false;
      //
      // order_lst_lb
      //
      this.order_lst_lb.Location = new System.Drawing.Point(6, 45);
      this.order_lst_lb.Name = "order_lst_lb";
      this.order_lst_lb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.order_lst_lb.Size = new System.Drawing.Size(234, 251);
      this.order_lst_lb.TabIndex = 0;
      this.order_lst_lb.SelectedIndexChanged += new System.EventHandler(this.order_lst_lb_SelectedIndexChanged);
      //
      // msg_lbl
      //
      this.msg_lbl.AutoSize = true;
      this.msg_lbl.Location = new System.Drawing.Point(26, 308);
      this.msg_lbl.Name = "msg_lbl";
      this.msg_lbl.Size = new System.Drawing.Size(26, 13);
      this.msg_lbl.TabIndex = 2;
      this.msg_lbl.Text = "msg";
      //
      // BarTaggingListDlg
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(557, 542);
      this.Controls.Add(this.gb1);
      this.Controls.Add(this.gb3);
      this.Controls.Add(this.gb7);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "AthBarTaggingListDlg";
      this.Text = "Liste Stab";
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.gb7, 0);
      this.Controls.SetChildIndex(this.gb3, 0);
      this.Controls.SetChildIndex(this.gb1, 0);
      this.panel4.ResumeLayout(false);
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      this.gb3.ResumeLayout(false);
      this.gb3.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.gb4.ResumeLayout(false);
      this.gb4.PerformLayout();
      this.gb5.ResumeLayout(false);
      this.gb5.PerformLayout();
      this.gb6.ResumeLayout(false);
      this.gb6.PerformLayout();
      this.gb7.ResumeLayout(false);
      this.gb7.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    /// <summary>
    /// Project tree whose AfterSelect event drives the "project" action. Its reload, action and
    /// defaults methods are called by this dialog.
    /// </summary>
    private SolriNia.Controls.BravatecBuildTreeView project_tv;
    private System.Windows.Forms.GroupBox gb1;
    private System.Windows.Forms.RadioButton tagging_radio;
    private System.Windows.Forms.RadioButton position_radio;
    private System.Windows.Forms.RadioButton summe_radio;
    private System.Windows.Forms.GroupBox gb3;
    private System.Windows.Forms.GroupBox gb4;
    private System.Windows.Forms.CheckBox is_sheet_chk;
    private System.Windows.Forms.GroupBox gb5;
    private System.Windows.Forms.RadioButton baz_radio;
    private System.Windows.Forms.RadioButton saw_radio;
    private System.Windows.Forms.GroupBox gb6;
    private System.Windows.Forms.CheckBox group_include_chk;
    private System.Windows.Forms.CheckBox group_only_chk;
    private System.Windows.Forms.GroupBox gb7;
    /// <summary>
    /// Lists one row per key as "key&lt;TAB&gt;label". Its selected rows are what each _action
    /// method stores in ACT_ORDER.
    /// </summary>
    private System.Windows.Forms.ListBox order_lst_lb;
    /// <summary>
    /// Shows "Keine Artikel" or "Kein Auftrag gewählt" together with error_pb whenever the list is
    /// disabled.
    /// </summary>
    private System.Windows.Forms.Label msg_lbl;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.PictureBox error_pb;
    private System.Windows.Forms.Label label2;
    /// <summary>
    /// Kennung-Position radio. It is checked from a stored TAG_POSITIONS mode for bars, panels and
    /// elements, but never for fronts.
    /// </summary>
    private System.Windows.Forms.RadioButton tag_positions_radio;
  }
}
