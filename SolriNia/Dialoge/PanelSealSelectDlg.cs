/*
 * Lets the user pick a panel edge seal type from a list box and shows a preview of it. DlgInit
 * sets the title and help topic, registers control texts and help texts, then calls
 * ath_panel_seal_defaults. That method reads the seal settings under "*PANEL_EDIT*"/"SEAL", builds
 * the seal list with ath_panel_seal_lst, checks the stored name, converts the sizes, generates the
 * seal geometry, writes DATA and NAME back, refills the list and redraws the preview. A selection
 * change stores the new name and reruns the defaults step; m_defaults_is_running keeps that step
 * from running itself again. The static ath_panel_seal_select shows the dialog modally and reports
 * whether it ended with ok.
 */
using System;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
public partial class PanelSealSelectDlg : CplForm {
    public PanelSealSelectDlg ()
    {
        InitializeComponent();
        m_isInitialized = true;
    }

    public override void DlgInit()
    {

        setFormText  ("ATH_DCL_DRAW_083", "Randverbund");
	
	// A null or empty help topic falls back to "ath_glpk"; a topic set before DlgInit runs, as
	// ath_panel_seal_select does, is kept.
	m_helpTopic = m_helpTopic == null || m_helpTopic.Length == 0
                  ? "ath_glpk" : m_helpTopic;
        m_bez = "PANEL_SEAL_SELECT";

	
	// The resource and help entries are registered before ath_panel_seal_defaults fills the list
	// and preview.
	setRscMAP();
	setHelpMAP();
	ath_panel_seal_defaults();
    }
    
    private void setRscMAP()
    {
	    /// TRANSLATORS: Auswahl
        RSC_MAP.Add (new CtrlResourceItem (lbl.Name, "ATH_DCL_DRAW_084",
                                "Auswahl"));

        RSC_MAP.Add (new CtrlResourceItem (btn_OK.Name, "DLG_001",
								"Ok"));
        RSC_MAP.Add (new CtrlResourceItem (btn_Cancel.Name, "DLG_002",
								"Abbrechen"));

	    // upd receives the form's controls only after all three RSC entries are added, so any new
	    // entry must be added above this call.
	    upd ("RSC", this.Controls);
    }
    
    private void setHelpMAP()
    {

        HLP_MAP.Add(new CtrlResourceItem (btn_OK.Name, "ATH_ES_H_0017",
                    "Diese Funtkion beendet das Programm. "
				+ "Alle Änderungen werden temporär in der Zeichnung gehalten."));

	    HLP_MAP.Add (new CtrlResourceItem (btn_Cancel.Name, "ATH_ES_H_0019",
						"Diese Funtkion beendet das Programm. "
						+ "Alle Änderungen werden bis zur letzten "
						+ "Speicherung verworfen."));

        HLP_MAP.Add (new CtrlResourceItem (btn_Help.Name, "ATH_ES_H_0020",
						"Mit dieser Funktion öffnen sie die themenbezogene"
						+ " Hilfe."));
    }

    private void name_lb_SelectedIndexChanged(object sender, EventArgs e)
    {
	    // Wired to name_lb.SelectedIndexChanged in InitializeComponent; the "name" key is the only
	    // one ath_panel_seal_action acts on.
	    ath_panel_seal_action ("name");
    }

    private void ath_panel_seal_action(string key)
    {
	    // ath_panel_seal_defaults sets name_lb.SelectedIndex, which raises SelectedIndexChanged;
	    // without this guard that would re-enter the defaults step from inside itself.
	    if (m_defaults_is_running) {
		    return;
	    }

	    // The list must be built with the same NBR as in ath_panel_seal_defaults, so list box rows
	    // line up with the key order; 1 is the starting value passed to cfgGet.
	    int current = 1;
	    Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL",
                                           "NBR"}, ref current);

	    var lst = ath_panel_seal_lst (current, null);

	    String value = "";
	    Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL",
                                           "NAME"}, ref value);

	   if (key == "name") {
		   var name = "";
		   // Row idx maps to keys[idx] because every entry in the list has a LABEL, so the list
		   // box holds one row per key in the same order; -1 (no selection) or an out-of-range row
		   // leaves name empty.
		   var idx = name_lb.SelectedIndex;
		   var keys = new object[0];
		   if (lst != null)
			   lst.getKeyList (ref keys);
		   if (idx != -1 &&
		       idx < keys.Length)
			   name = (String)keys[idx];
		   // Picking the entry already stored writes nothing and skips the rebuild.
		   if (name != "" &&
		       name != value) {
            Cpl_Net.Main.cfgSet (new object[] {"*PANEL_EDIT*",
                                               "SEAL",
                                               "NAME"}, name);

            // Rebuilds geometry, list and preview for the new name.
            ath_panel_seal_defaults();
		   }
	   }
    }

    private void ath_panel_seal_defaults()
    {
	    m_defaults_is_running = true;
	    Cpl_Net.Ename obj = new Cpl_Net.Ename();
	    Cpl_Net.DtaFilePointer dfp_zeich = new Cpl_Net.DtaFilePointer();
	
	    // If editObj succeeds, the drawing for the panel object is opened read-write to read its
	    // unit; otherwise dfp_zeich stays the empty pointer created above.
	    if (Cpl_Net.Main.editObj (ref obj, "PANEL")) {
		    dfp_zeich = Cpl_Net.DtaFilePointer.open (Cpl_Net.DtaType.DWG,
                                                     Cpl_Net.DtaFilePointer.kReadWrite,
                                                     obj);
	    }
	    
	    var cad_unit = Cpl_Net.Main.acadUnitGet();
	    var doc_unit = Cpl_Net.lUnit.NONE;
	    var zeich_dp = dfp_zeich;
	    // If the drawing has no INSUNIT, the document unit becomes the CAD unit, so the
	    // conversions below go from the CAD unit to itself.
	    if (!zeich_dp.lobjGet (new object[] {"",
                                          "INSUNIT"}, ref doc_unit))
		    doc_unit = cad_unit;

	    int n = 1;

        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL",
                                           "NBR"}, ref n);

        var lst = ath_panel_seal_lst (n, null);

        var name = "";
        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL",
                                           "NAME"}, ref name);
	
	    var keys = new object[0];
	    // A stored name missing from the list falls back to the first key. Example: "ITS_3" stored
	    // while NBR is 1 has no entry, because "_3" variants exist only for n > 1, so name becomes
	    // "ITS".
	    if (lst.get (name) == null) {
            if (lst != null)
                lst.getKeyList (ref keys);
            name = keys.Length > 0 ? (String)keys[0] : "";
	    }

        // 16, 3, 3 and 16 are the values used when cfgGet leaves these settings unchanged.
        double szr = 16.0;
        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "SZR"}, ref szr);

        double ge1 = 3.0;
        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "GE1"}, ref ge1);

        double gd1 = 3.0;
        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "GD1"}, ref gd1);

	    double szr2 = 16.0;
        Cpl_Net.Main.cfgGet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "SZR2"}, ref szr2);

	    // All four sizes are converted from the document unit to the CAD unit before panelSeal
	    // uses them.
	    Cpl_Net.Main.acad_unit_cv(ref szr, doc_unit, cad_unit);
	    Cpl_Net.Main.acad_unit_cv(ref ge1, doc_unit, cad_unit);
	    Cpl_Net.Main.acad_unit_cv(ref gd1, doc_unit, cad_unit);
	    Cpl_Net.Main.acad_unit_cv(ref szr2, doc_unit, cad_unit);
	
	    // name is passed by ref, so the NAME written back below is whatever panelSeal leaves in
	    // it.
	    var zeich = Cpl_Net.Main.panelSeal (ref name, szr, ge1, gd1, szr2);
	    var data = zeich.get (null);

        // DATA and NAME are stored back into the config; NAME is what ath_panel_seal_action
        // compares against on the next selection.
        Cpl_Net.Main.cfgSet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "DATA"}, data);

        Cpl_Net.Main.cfgSet (new object[] {"*PANEL_EDIT*",
                                           "SEAL", "NAME"}, name);

        name_lb.Items.Clear();

        // Fetches the keys again in the same order as ath_panel_seal_action, so list row i holds
        // the label of keys[i].
        if (lst != null)
		    lst.getKeyList (ref keys);

	    for (int i = 0; i < keys.Length; ++i) {
		    var label = "";
            if (lst.get (new object[] {(String)keys[i],
                                       "LABEL"}, ref label))
			    name_lb.Items.Add (label);
	    }
	    Int32 idx = -1;
	    // The row of the current name is selected; that raises SelectedIndexChanged, which the
	    // guard flag ignores. With no match, no row is selected.
	    idx = CplArray.IndexOf <object> (keys, name);
	    if (idx != -1)
		    name_lb.SelectedIndex = idx;

	    // A temporary DXF data pointer holds the seal DATA just for drawing the preview into
	    // img_dp; it is closed right after, then the view is zoomed to fit.
	    var dfp = Cpl_Net.DtaFilePointer.open (Cpl_Net.DtaType.DXF,
                                               Cpl_Net.DtaFilePointer.kReadWrite);
	    dfp.set (null, data);

	    img_dp.gdx().clear();
	    BarAttachDlg.image_bar (img_dp.gdx(), dfp, null);
	    
        Cpl_Net.DtaFilePointer.close (ref dfp);
	    img_dp.zoomExtents();
	    
        // The drawing pointer is closed and the guard flag cleared only at the very end, so
        // selection events raised during the rebuild stay ignored.
        Cpl_Net.DtaFilePointer.close (ref dfp_zeich);
	    m_defaults_is_running = false;
    }

    /// <summary>
    /// Static entry point: creates the dialog, clears the "*ATH_BAR*"/"VIEW_A" setting, shows the
    /// dialog modally and returns true only if m_ret equals eRet.ok afterwards.
    /// </summary>
    public static Boolean ath_panel_seal_select()
    {
	    PanelSealSelectDlg selDlg = new PanelSealSelectDlg();

        selDlg.m_helpTopic = "ath_glpk";
	
	    // The preset value remains the result unless the dialog changes m_ret before closing.
	    selDlg.m_ret = 5;

	    Cpl_Net.Main.cfgSet (new object[] {"*ATH_BAR*",
                                           "VIEW_A"}, null);

	    selDlg.ShowDialog();

	    return selDlg.m_ret == (int)eRet.ok;
    }
    
    /// <summary>
    /// Maps a seal key to its message id for getMsg; any key not listed, including null, yields
    /// "PANE35".
    /// </summary>
    private static String ath_panel_seal_label (String name)
    {
	    if (name == "ITS") {
		/// TRANSLATORS: ITS
	        return "PANE19";
	    }
	    else if (name == "ITS_3") {
		/// TRANSLATORS: ITS 3-fach
	        return "PANE20";
	    }
	    else if (name == "SWISS") {
		/// TRANSLATORS: Swisspacer
	        return "PANE21";
	    }
	    else if (name == "SWISS_3") {
		/// TRANSLATORS: Swisspacer 3-fach
	        return "PANE22";
	    }
	    else if (name == "SWISSV") {
		/// TRANSLATORS: Swisspacer V
	        return "PANE23";
	    }
	    else if (name == "SWISSV_3") {
		/// TRANSLATORS: Swisspacer V 3-fach
	        return "PANE24";
	    }
	    else if (name == "THERMIX") {
		/// TRANSLATORS: Thermix
	        return "PANE25";
	    }
	    else if (name == "THERMIX_3") {
		/// TRANSLATORS: Thermix 3-fach
	        return "PANE26";
	    }
	    else if (name == "TPS") {
		/// TRANSLATORS: TPS
	        return "PANE27";
	    }
	    else if (name == "TPS_3") {
		/// TRANSLATORS: TPS 3-fach
	        return "PANE28";
	    }
	    else if (name == "STHG") {
		/// TRANSLATORS: Edelstahl
	        return "PANE29";
	    }
	    else if (name == "STHG_3") {
		/// TRANSLATORS: Edelstahl 3-fach
	        return "PANE30";
	    }
	    else if (name == "STEEL") {
		/// TRANSLATORS: Stahl galvan.
	        return "PANE31";
	    }
	    else if (name == "STEEL_3") {
		/// TRANSLATORS: Stahl galvan. 3-fach
	        return "PANE32";
	    }
	    else if (name == "ALU") {
		/// TRANSLATORS: Aluminium
	        return "PANE33";
	    }
	    else if (name == "ALU_3") {
		/// TRANSLATORS: Aluminium 3-fach
	        return "PANE34";
	    }
	    else {
	        return "PANE35";
	    }
    }

    /// <summary>
    /// Builds a DataItem keyed by seal name, each with a LABEL from getMsg (message id, German
    /// default text, country) and SZR 1. When n &gt; 1, each base seal is followed by its "_3"
    /// variant with SZR 2 and ASSOC naming the base. Example: n = 1 adds 8 entries (ITS, SWISS,
    /// SWISSV, THERMIX, TPS, STHG, STEEL, ALU); n = 2 adds 16, in the order ITS, ITS_3, SWISS,
    /// SWISS_3 and so on. Zero or negative n behaves like 1.
    /// </summary>
    public static Cpl_Net.DataItem ath_panel_seal_lst (int n, String country)
    {
	    var lst = new Cpl_Net.DataItem();

	    lst.set (new object[] {"ITS",
                               "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("ITS"), "ITS", country));
	    lst.set (new object[] {"ITS",
                               "SZR"}, 1);
	
        if (1 < n) {
		    lst.set (new object[] {"ITS_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("ITS_3"),
                                           "ITS 3-fach", country));

		    lst.set (new object[] {"ITS_3", "SZR"}, 2);
            lst.set (new object[] {"ITS_3", "ASSOC"}, "ITS");
	    }
	
        lst.set (new object[] {"SWISS", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("SWISS"),
                                       "Swisspacer", country));

	    lst.set (new object[] {"SWISS", "SZR"}, 1);

	    if (1 < n) {
            lst.set (new object[] {"SWISS_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("SWISS_3"),
                            "Swisspacer 3-fach", country));

            lst.set (new object[] {"SWISS_3", "SZR"}, 2);

            lst.set (new object[] {"SWISS_3", "ASSOC"}, "SWISS");
	    }

        lst.set (new object[] {"SWISSV", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("SWISSV"),
                        "Swisspacer V", country));

	    lst.set (new object[] {"SWISSV", "SZR"}, 1);

	    if (1 < n) {
            lst.set (new object[] {"SWISSV_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("SWISSV_3"),
                                           "Swisspacer V 3-fach", country));

            lst.set (new object[] {"SWISSV_3", "SZR"}, 2);
            lst.set (new object[] {"SWISSV_3", "ASSOC"}, "SWISSV");
	    }
	    lst.set (new object[] {"THERMIX", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("THERMIX"),
                        "Thermix", country));

	    lst.set (new object[] {"THERMIX", "SZR"}, 1);
	
	    if (1 < n) {
            lst.set (new object[] {"THERMIX_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("THERMIX_3"),
                                          "Thermix 3-fach", country));
            lst.set (new object[] {"THERMIX_3", "SZR"}, 2);
            lst.set (new object[] {"THERMIX_3", "ASSOC"}, "THERMIX");
	    }

        lst.set (new object[] {"TPS", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("TPS"),
                        "TPS", country));

	    lst.set (new object[] {"TPS", "SZR"}, 1);
	    
        if (1 < n) {
		    lst.set (new object[] {"TPS_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("TPS_3"),
                                          "TPS 3-fach", country));


            lst.set (new object[] {"TPS_3", "SZR"}, 2);
            lst.set (new object[] {"TPS_3", "ASSOC"}, "TPS");
	    }

	    lst.set (new object[] {"STHG", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("STHG"),
                        "Edelstahl", country));

	    lst.set (new object[] {"STHG", "SZR"}, 1);
	
	    if (1 < n) {
		    lst.set (new object[] {"STHG_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("STHG_3"),
                                            "Edelstahl 3-fach", country));

		    lst.set (new object[] {"STHG_3", "SZR"}, 2);
            lst.set (new object[] {"STHG_3", "ASSOC"}, "STHG");
	    }

        lst.set (new object[] {"STEEL", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("STEEL"),
                        "Stahl galvan.", country));

	    lst.set (new object[] {"STEEL", "SZR"}, 1);
	
	    if (1 < n) {
            lst.set (new object[] {"STEEL_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("STEEL_3"),
                                "Stahl galvan. 3-fach", country));

            lst.set (new object[] {"STEEL_3", "SZR"}, 2);
            lst.set (new object[] {"STEEL_3", "ASSOC"}, "STEEL");
	    }

        lst.set (new object[] {"ALU", "LABEL"},
                 Cpl_Net.Main.getMsg (ath_panel_seal_label ("ALU"),
                        "Aluminium", country));

	    lst.set (new object[] {"ALU", "SZR"}, 1);
	
	    if (1 < n) {
		    lst.set (new object[] {"ALU_3", "LABEL"},
                     Cpl_Net.Main.getMsg (ath_panel_seal_label ("ALU_3"),
                                 "Aluminium 3-fach", country));

		    lst.set (new object[] {"ALU_3", "SZR"}, 2);
		    lst.set (new object[] {"ALU_3", "ASSOC"}, "ALU");
	    }

	    return lst;
    }

    protected override void Dispose (bool disposing)
    {
	    // components is null unless set elsewhere, so this only disposes it when present;
	    // base.Dispose always runs.
	    if (disposing && components != null) {
		    components.Dispose();
	    }
	    base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the preview on the left, which grows in every direction, and the label
    /// and list box on the right. Selection changes are routed to name_lb_SelectedIndexChanged.
    /// </summary>
    private void InitializeComponent()
    {
	    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (PanelSealSelectDlg));
        this.img_dp = new SolriNia.Controls.CplDisplayImage();
        this.name_lb = new System.Windows.Forms.ListBox();
        this.lbl = new System.Windows.Forms.Label();
        this.panel4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.img_dp)).BeginInit();
        this.SuspendLayout();
        // 
        // panel4
        // 
        this.panel4.Location = new System.Drawing.Point(163, 273);
        this.panel4.TabIndex = 0;
        // 
        // img_dp
        // 
        this.img_dp.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.img_dp.BackColor = System.Drawing.SystemColors.Control;
        this.img_dp.Cursor = System.Windows.Forms.Cursors.Default;
        this.img_dp.Location = new System.Drawing.Point(9, 8);
        this.img_dp.Name = "img_dp";
        this.img_dp.Size = new System.Drawing.Size(196, 255);
        this.img_dp.TabIndex = 1;
        this.img_dp.TabStop = false;
        // 
        // name_lb
        // 
        this.name_lb.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.name_lb.FormattingEnabled = true;
        this.name_lb.Location = new System.Drawing.Point(211, 25);
        this.name_lb.Name = "name_lb";
        this.name_lb.Size = new System.Drawing.Size(182, 238);
        this.name_lb.TabIndex = 2;
        this.name_lb.SelectedIndexChanged += new System.EventHandler(this.name_lb_SelectedIndexChanged);
        // 
        // lbl
        // 
        this.lbl.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Right)));
        this.lbl.AutoSize = true;
        this.lbl.Location = new System.Drawing.Point(211, 8);
        this.lbl.Name = "lbl";
        this.lbl.Size = new System.Drawing.Size(47, 13);
        this.lbl.TabIndex = 3;
        this.lbl.Text = "Auswahl";
        // 
        // AthPanelSealSelectDlg
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(403, 304);
        this.Controls.Add(this.lbl);
        this.Controls.Add(this.img_dp);
        this.Controls.Add(this.name_lb);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(419, 340);
        this.Name = "AthPanelSealSelectDlg";
        this.Text = "Randverbund";
        this.Controls.SetChildIndex(this.name_lb, 0);
        this.Controls.SetChildIndex(this.img_dp, 0);
        this.Controls.SetChildIndex(this.panel4, 0);
        this.Controls.SetChildIndex(this.lbl, 0);
        this.panel4.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.img_dp)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    /// <summary>
    /// Preview area that ath_panel_seal_defaults clears, redraws and zooms to fit on each rebuild.
    /// </summary>
    private SolriNia.Controls.CplDisplayImage img_dp;
    /// <summary>
    /// One row per seal key, in key order; the selected row is the seal stored as NAME.
    /// </summary>
    private System.Windows.Forms.ListBox name_lb;
    private System.Windows.Forms.Label lbl;
    private System.ComponentModel.IContainer components = null;
}}
