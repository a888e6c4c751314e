/*
 * Edits the bar-assembly parameters of one object that is kept in the configuration under
 * "*BAR_PARM*". The static entry ath_bar_parm stores the object under OBJ and picks a starting
 * MODE. It takes a snapshot of the whole "*BAR_PARM*" branch, shows the dialog, and puts the
 * snapshot back when m_ret is still 0. Inside the dialog, each popup group pairs an *_action
 * handler, which reacts to user input and writes values under PARM, with a *_defaults method. That
 * method checks the stored values against the object's limits, writes them back, refills the
 * controls and redraws the preview through image. The m_defaults_is_running flag makes the action
 * handlers ignore the change events that *_defaults raises while it fills controls. Every method
 * opens the object anew with open_obj and closes it again, so no pointer is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge {
    /// <summary>
    /// Parameterdialog für Stabbaugruppen
    /// </summary>
    public partial class BarParmDlg : CplForm {
        /// <summary>
        /// Builds the designer controls first. m_isInitialized is set only after
        /// InitializeComponent has created every field used later by DlgInit.
        /// </summary>
        public BarParmDlg() {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Runs in this order: title, help and resource maps, edit-box formats, opening the popup
        /// named by MODE, enabling the popups through defaults0, then filling the open popup. Only
        /// the popup that is open gets its values loaded; the others are loaded when their header
        /// is clicked (see action0).
        /// </summary>
        public override void DlgInit() {
            setFormText("ATH_DCL_ST3D_569", "Parameter Stabbaugruppe");
            // Hilfe - Topic setzen
            m_helpTopic = "ath_bar_parm";
            // Bezeichnungssystem
            m_bez = "BAR_PARM";
            // ResourceMAP setzen 
            setRscMAP();
            // HelpMAP setzen
            setHelpMAP();
            // Längeneinheit -----------------
            cplEditProp prop = new cplEditProp();
            // The unit comes from the object's root data item. If there is no object data or
            // Main.lobjUnit fails, prop.baseUnits falls back to Main.acadUnitGet().
            DtaFilePointer obj = open_obj();
            DataItem di = obj.get(null);
            if ((di == null) || (!Main.lobjUnit(di, ref prop.baseUnits)))
                prop.baseUnits = Main.acadUnitGet(); // acad Einstellungen
            DtaFilePointer.close(ref obj);
            // Bean setzen
            prop.type = cplTextBox.type.kAngle;
            // Flag and precision apply to the three angle boxes below. The same prop instance is
            // reused afterwards, so these settings carry over to the width and thickness boxes.
            prop.flag = 129;
            prop.prec = 2;

            // Max and min are disabled in the designer and only show the range; tb_planang_set is
            // the single editable angle box, and its Validating event drives planang_action.
            tb_planang_max.setEditFlags(prop);
            tb_planang_min.setEditFlags(prop);
            tb_planang_set.setEditFlags(prop);
            // Längeneinheit -----------------

            // Bean setzen
            prop.type = cplTextBox.type.kFloat;
            // Only type and format change for the six width and thickness boxes. baseUnits, flag
            // and prec keep the values set for the angle boxes above.
            prop.format = (lFormat)getFormat();

            tb_db_max.setEditFlags(prop);
            tb_db_min.setEditFlags(prop);
            tb_db_set.setEditFlags(prop);

            tb_dd_max.setEditFlags(prop);
            tb_dd_min.setEditFlags(prop);
            tb_dd_set.setEditFlags(prop);

            // enabled Properties: ------------
            string mode = "";
            // If nothing is stored, mode stays "" and the default branch closes every popup. Any
            // string other than the five names does the same.
            Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode);
            switch (mode) {
                case "PLANANG":
                    athFlowLayoutForPopup1.UpdateView(pop_planang);
                    break;
                case "GLAZING":
                    athFlowLayoutForPopup1.UpdateView(pop_glazing);
                    break;
                case "EXCHG":
                    athFlowLayoutForPopup1.UpdateView(pop_exchg);
                    break;
                case "STRETCH":
                    athFlowLayoutForPopup1.UpdateView(pop_stretch);
                    break;
                case "STRUT":
                    athFlowLayoutForPopup1.UpdateView(pop_strut);
                    break;
                default:
                    athFlowLayoutForPopup1.CloseAll();
                    break;
            }
            // enabled Properties: ------------

            defaults0();

            // Parameter- oder Standardwerte
            if (mode == "PLANANG") planang_defaults();
            else if (mode == "GLAZING") glazing_defaults();
            else if (mode == "EXCHG") exchg_defaults();
            else if (mode == "STRETCH") stretch_defaults();
            else if (mode == "STRUT") strut_defaults();
            else {
                // Anzeige
                image();
            }
            // Subroutine - nur Grundversorgung
            if (isSubDlg()) {
                // In a sub-dialog the three get buttons, which would close the dialog with m_ret
                // 101, 102 or 103, are turned off. The *_defaults methods also test !isSubDlg()
                // when they re-enable them, so they stay off for the life of the dialog.
                btn_planang_get.Enabled = false;
                btn_db_get.Enabled = false;
                btn_dd_get.Enabled = false;
            }
        }
        
        /// <summary>
        /// The popup header buttons are keyed by their Tag strings ("btn_planang" and so on) rather
        /// than by Name, because every popup's header button is named "InternalButton". The other
        /// controls are keyed by their Name, and upd("RSC", Controls) applies the whole map at the
        /// end.
        /// </summary>
        private void setRscMAP() {
            // Flächenwinkel
            RSC_MAP.Add(new CtrlResourceItem("btn_planang", "ATH_BAR_161", "Flächenwinkel"));
            // Einspannung
            RSC_MAP.Add(new CtrlResourceItem("btn_glazing", "ATH_BAR_162", "Einspannung"));
            // links:
            RSC_MAP.Add(new CtrlResourceItem(chk_is_gd1.Name, "ATH_DCL_ST3D_353", "links"));
            // rechts:
            RSC_MAP.Add(new CtrlResourceItem(chk_is_gd2.Name, "ATH_DCL_ST3D_354", "rechts"));
            // Varianten:
            RSC_MAP.Add(new CtrlResourceItem("btn_exchg", "ATH_DCL_ST3D_360", "Varianten"));
            // Bauteile
            RSC_MAP.Add(new CtrlResourceItem(lbl_parts.Name, "ATH_DCL_ST3D_359", "Bauteile"));
            // Varianten
            RSC_MAP.Add(new CtrlResourceItem(lbl_exchg_lst.Name, "ATH_DCL_ST3D_360", "Varianten"));
            //  Strecken:
            RSC_MAP.Add(new CtrlResourceItem("btn_stretch", "ATH_DCL_ST3D_466", "Strecken"));
            // Breite:
            RSC_MAP.Add(new CtrlResourceItem(lbl_db.Name, "ATH_DCL_ST3D_349", "Breite"));
            // Dicke:
            RSC_MAP.Add(new CtrlResourceItem(lbl_dd.Name, "ATH_DCL_ST3D_350", "Dicke"));
            // Versteifung:
            RSC_MAP.Add(new CtrlResourceItem("btn_strut", "ATH_DCL_ST3D_320", "Versteifung"));
            // Konstruktion
            RSC_MAP.Add(new CtrlResourceItem(lbl_cons.Name, "ATH_DCL_ST3D_351", "Konstruktion"));
            // Rücksetzen:
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_357", "Rücksetzen"));

            // btn_OK and btn_Cancel belong to the CplForm base; only their captions and click
            // handlers are set in this class.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", Controls);
        }

        /// <summary>
        /// Help texts are registered only for the base form's OK, Cancel and Help buttons.
        /// </summary>
        private void setHelpMAP() {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017",
                "Diese Funktion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019",
                "Diese Funktion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020",
                "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// The header handlers pass lower-case keys; action0 upper-cases them to compare with the
        /// stored MODE names.
        /// </summary>
        private void pop_planang_InternalButton_Click(object sender, EventArgs e) {
            action0("planang");
        }

        private void pop_glazing_InternalButton_Click(object sender, EventArgs e) {
            action0("glazing");
        }

        private void pop_exchg_InternalButton_Click(object sender, EventArgs e) {
            action0("exchg");
        }

        private void pop_stretch_InternalButton_Click(object sender, EventArgs e) {
            action0("stretch");
        }

        private void pop_strut_InternalButton_Click(object sender, EventArgs e) {
            action0("strut");
        }

        /// <summary>
        /// "reset" is not one of the five mode names after upper-casing, so action0 takes its reset
        /// branch.
        /// </summary>
        private void btn_reset_Click(object sender, EventArgs e) {
            action0("reset");
        }

        /// <summary>
        /// Validating fires when focus leaves the box. The Modified test keeps a box that was left
        /// unchanged from triggering the range check and the write-back.
        /// </summary>
        private void tb_planang_set_Validating(object sender, EventArgs e) {
            cplTextBox tb = (cplTextBox)sender;
            if (tb.Modified) planang_action("planang_set");
        }

        /// <summary>
        /// Leaves the dialog with m_ret 103 instead of editing a value.
        /// </summary>
        private void btn_planang_get_Click(object sender, EventArgs e) {
            planang_action("planang_get");
        }

        /// <summary>
        /// CheckedChanged also fires when glazing_defaults sets Checked; glazing_action drops those
        /// calls through m_defaults_is_running.
        /// </summary>
        private void chk_is_gd1_CheckedChanged(object sender, EventArgs e) {
            glazing_action("is_gd1");
        }

        private void chk_is_gd2_CheckedChanged(object sender, EventArgs e) {
            glazing_action("is_gd2");
        }

        /// <summary>
        /// SelectedIndexChanged also fires while glazing_defaults clears and refills the items;
        /// those calls are dropped the same way.
        /// </summary>
        private void cb_gd1_SelectedIndexChanged(object sender, EventArgs e) {
            glazing_action("gd1");
        }

        private void cb_gd2_SelectedIndexChanged(object sender, EventArgs e) {
            glazing_action("gd2");
        }

        /// <summary>
        /// Bauteile
        /// </summary>
        private void lb_parts_SelectedIndexChanged(object sender, EventArgs e) {
            // The index is mapped back into the filtered, sorted part list that exchg_action
            // rebuilds with the same rules as exchg_defaults.
            exchg_action("parts");
        }

        /// <summary>
        /// Varianten
        /// </summary>
        private void lb_exchg_lst_SelectedIndexChanged(object sender, EventArgs e) {
            // The index is mapped into the variant list rebuilt by exchg_action, whose order
            // matches the items filled by exchg_defaults.
            exchg_action("exchg_lst");
        }

        /// <summary>
        /// Same Modified guard as for the angle box; the range check against XMIN and XMAX happens
        /// in stretch_action.
        /// </summary>
        private void tb_db_set_Validating(object sender, EventArgs e) {
            cplTextBox tb = (cplTextBox)sender;
            if (tb.Modified) stretch_action("db_set");
        }

        /// <summary>
        /// Leaves the dialog with m_ret 101.
        /// </summary>
        private void btn_db_get_Click(object sender, EventArgs e) {
            stretch_action("db_get");
        }

        private void tb_dd_set_Validating(object sender, EventArgs e) {
            cplTextBox tb = (cplTextBox)sender;
            if (tb.Modified) stretch_action("dd_set");
        }

        /// <summary>
        /// Leaves the dialog with m_ret 102.
        /// </summary>
        private void btn_dd_get_Click(object sender, EventArgs e) {
            stretch_action("dd_get");
        }

        private void cb_cons_SelectedIndexChanged(object sender, EventArgs e) {
            strut_action("cons");
        }

        /// <summary>
        /// Draws with the parameters stored under {"*BAR_PARM*","PARM"}.
        /// </summary>
        private void image() { image(null); }

        /// <summary>
        /// Clears the preview and opens the object. The parameters come either from the stored PARM
        /// key, when parm is null, or from parm wrapped in a read-write memory file.
        /// BarAttachDlg.image_bar draws from both, and both pointers are closed before zooming to
        /// the extents. exchg_defaults uses the second form so it can add ACT and EXCHG entries
        /// just for drawing.
        /// </summary>
        private void image(DataItem parm) {
            // Druckbild löschen
            dp_img.gdx().clear();
            // als Draw
            DtaFilePointer obj_d = open_obj();
            DtaFilePointer parm_d = null;
            // The read-only open of the stored PARM key is used by every *_defaults method except
            // exchg_defaults.
            if (parm == null) parm_d = DtaFilePointer.open(DtaType.DC, DtaFilePointer.kRead, new DataKey(new object[] { "*BAR_PARM*", "PARM" }));
            else {
                // A memory file lets image_bar read the passed item in the same way as the stored
                // parameters.
                parm_d = DtaFilePointer.open(DtaType.MEM, DtaFilePointer.kReadWrite);
                parm_d.set(null, parm);
            }
            // Druckbild
            BarAttachDlg.image_bar(dp_img.gdx(), obj_d, parm_d);
            // schließen
            DtaFilePointer.close(ref obj_d);
            // Both pointers are closed before zoomExtents, which only works on the drawing already
            // built in dp_img.
            DtaFilePointer.close(ref parm_d);

            // ausrichten
            dp_img.zoomExtents();
        }

        /// <summary>
        /// Header keys open or close a popup and store the choice in MODE; "reset" rebuilds the
        /// parameters. Example: MODE is "GLAZING" and the glazing header is clicked, so key becomes
        /// null, MODE is cleared, every popup closes and the preview is redrawn. A click on the
        /// planang header instead stores "PLANANG", opens that popup and runs planang_defaults.
        /// </summary>
        private void action0(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            // ToUpper lets the lower-case keys from the click handlers match the stored mode
            // names.
            if (CplArray.Contains<string>(new[] { "PLANANG", "GLAZING", "EXCHG", "STRETCH", "STRUT" }, key.ToUpper())) {
                string mode_old = "";
                Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode_old);
                key = key.ToUpper();
                // Clicking the header of the popup that is already open toggles it shut by storing
                // null.
                key = mode_old == key ? null : key;
                Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, key);
                // A null key matches no case, so the default branch closes every popup.
                switch (key) {
                    case "PLANANG":
                        athFlowLayoutForPopup1.UpdateView(pop_planang);
                        break;
                    case "GLAZING":
                        athFlowLayoutForPopup1.UpdateView(pop_glazing);
                        break;
                    case "EXCHG":
                        athFlowLayoutForPopup1.UpdateView(pop_exchg);
                        break;
                    case "STRETCH":
                        athFlowLayoutForPopup1.UpdateView(pop_stretch);
                        break;
                    case "STRUT":
                        athFlowLayoutForPopup1.UpdateView(pop_strut);
                        break;
                    default:
                        athFlowLayoutForPopup1.CloseAll();
                        break;
                }
                // Parameter- oder Standardwerte
                if (key == "PLANANG") planang_defaults();
                else if (key == "GLAZING") glazing_defaults();
                else if (key == "EXCHG") exchg_defaults();
                else if (key == "STRETCH") stretch_defaults();
                else if (key == "STRUT") strut_defaults();
                else {
                    // Anzeige
                    image();
                }
            } else if (key == "reset") {
                // öffnen
                DtaFilePointer obj = open_obj();
                // Parameter löschen
                DtaFilePointer parm = Main.barParm0(obj);
                // The root item of the pointer from Main.barParm0 becomes the new PARM; when that
                // pointer is null, PARM is cleared.
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM" }, parm == null ? null : parm.get(null));
                // With IS_GD1 and IS_GD2 removed, glazing_defaults treats both sides as switched
                // on again, because a missing flag counts as true.
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, null);
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, null);
                DtaFilePointer.close(ref obj);

                // Parameter- oder Standardwerte
                string mode = "";
                // After the reset only the open popup is refilled; with no popup open the preview
                // is just redrawn.
                Main.cfgGet(new object[] { "*BAR_PARM*", "MODE" }, ref mode);
                if (mode == "PLANANG") planang_defaults();
                else if (mode == "GLAZING") glazing_defaults();
                else if (mode == "EXCHG") exchg_defaults();
                else if (mode == "STRETCH") stretch_defaults();
                else if (mode == "STRUT") strut_defaults();
                else
                    // Anzeige
                    image();
            }
        }

        /// <summary>
        /// "planang_get" closes with m_ret 103. "planang_set" checks the entered angle against the
        /// object's PLANANG_MIN and PLANANG_MAX and stores it. The config holds the value converted
        /// with Main.gRad, while the limits and the box are compared in the Main.gDeg form.
        /// </summary>
        private void planang_action(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            // Flächenwinkel ermitteln
            if (key == "planang_get") {
                // A non-zero m_ret means ath_bar_parm does not restore its configuration snapshot
                // after the dialog closes.
                m_ret = 103;
                Close();
            } else if (key == "planang_set") {
                // öffnen
                DtaFilePointer obj = open_obj();


                // defaults
                double def = 0d;
                // A limit that is missing falls back to the default, because max and min start as
                // def; with no default at all all three are 0.
                bool is_def = obj.lobjGet("PLANANG_DEF", ref def);
                double max = def, min = def;
                obj.lobjGet("PLANANG_MAX", ref max);
                obj.lobjGet("PLANANG_MIN", ref min);

                // schließen
                DtaFilePointer.close(ref obj);

                // aktueller Wert
                double rval = Main.gRad(def);
                // rval starts as gRad(def) and is replaced only when a stored angle exists;
                // is_rval records whether it was.
                bool is_rval = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, ref rval);

                // neuer Wert
                double set = 0d;
                tb_planang_set.getVal(ref set);
                // Example: min 0, max 90, entry 120. The warning shows the range "0 ... 90", and
                // the box returns to the stored or default angle, or to min when neither exists.
                if (!(min <= set && set <= max)) {
                    string msg = Main.getMsg("ATH_BAR_002", "Wertebereich") + ": " + min.ToString() + " ... " + max.ToString();
                    MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    set = is_rval || is_def ? Main.gDeg(rval) : min;
                    tb_planang_set.setVal(set);
                }
                // Writes when the angle changed, and also when neither a default nor a stored
                // value existed, so the first entry is always kept. planang_defaults then checks
                // it again and redraws.
                if((set != Main.gDeg(rval)) || !(is_def || is_rval )) { 
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, Main.gRad(set));
                    planang_defaults();
                }            
            }
        }

        /// <summary>
        /// Each combo or checkbox change is turned into an update of PARM GD1 or GD2 or of the
        /// IS_GD1 or IS_GD2 flags, and glazing_defaults then refreshes the controls and the
        /// preview.
        /// </summary>
        private void glazing_action(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            DtaFilePointer obj;
            DataItem gd;
            int fills;
            bool gd_equal;

            // The GD keys are sorted here exactly as in glazing_defaults, so the combo's
            // SelectedIndex points at the same key that filled that item.
            if (key == "gd1") {
                obj = open_obj();
                gd = obj.get(new object[] { "GLAZING", "GD" });
                fills = 0;
                obj.lobjGet(new object[] { "GLAZING", "FILLS" }, ref fills);
                gd_equal = false;
                obj.lobjGet(new object[] { "GLAZING", "GD_EQUAL" }, ref gd_equal);
                // Equal sides are honoured only when FILLS is 3, meaning both bit 1 and bit 2 are
                // set.
                gd_equal = gd_equal && fills == 3;
                DtaFilePointer.close(ref obj);

                object[] names = new object[0];
                gd.getKeyList(ref names);
                Array.Sort(names);
                double val = 0D;
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, ref val);
                int gd1 = cb_gd1.SelectedIndex;
                if (gd1 < names.Length && names[gd1].GetType() == typeof(string)) {
                    double set = Main.strKeyGd((string)names[gd1]);
                    // Writes only on a real change of the numeric value. With equal sides the
                    // right value follows the left one.
                    if (set != val) {
                        Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, set);
                        if (gd_equal) Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, set);
                        glazing_defaults();
                    }
                } else
                    glazing_defaults();
            } else if (key == "is_gd1") {
                // The flag is stored as it is and read back by glazing_defaults, which also
                // enables or disables cb_gd1.
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, chk_is_gd1.Checked);
                glazing_defaults();
            } else if (key == "gd2") {
                obj = open_obj();
                gd = obj.get(new object[] { "GLAZING", "GD" });
                DtaFilePointer.close(ref obj);

                object[] names = new object[0];
                gd.getKeyList(ref names);
                Array.Sort(names);
                double val = 0D;
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, ref val);
                int gd2 = cb_gd2.SelectedIndex;
                // Same mapping as for the left side, but nothing is mirrored; the right combo is
                // disabled while equal sides apply.
                if (gd2 < names.Length && names[gd2].GetType() == typeof(string)) {
                    double set = Main.strKeyGd((string)names[gd2]);
                    if (set != val) {
                        Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, set);
                        glazing_defaults();
                    }
                } else
                    glazing_defaults();
            } else if (key == "is_gd2") {
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, chk_is_gd2.Checked);
                glazing_defaults();
            }
        }

        /// <summary>
        /// Rebuilds the part list, the current part and the variant list with the same rules as
        /// exchg_defaults, so that list-box indices line up with the arrays, and then stores the
        /// user's choice.
        /// </summary>
        private void exchg_action(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            // öffnen
            DtaFilePointer obj = open_obj();
            
            // Bauteile (Exchanging-Parts)
            object[] parts = new object[0];
            // Part names are sorted so that the order matches the items in lb_parts.
            DataItem bt = obj.get("BT");
            if (bt != null && bt.isDir()) {
                bt.getKeyList(ref parts);
                Array.Sort(parts);
            }
            // Ausnahmeregel
            {
                // A part stays only if its XREF, read either as an Ename or as a string, is a key
                // under EXCHG, or if it has SUBTRACT 1 and its own name is such a key. Example:
                // parts {A, B}, A has XREF "R1", the EXCHG keys are {R1}; A stays, and B with no
                // XREF and SUBTRACT 0 is removed.
                object[] exchg_keys = new object[0];
                DataItem ex = obj.get("EXCHG");
                if (ex != null && ex.isDir()) ex.getKeyList(ref exchg_keys);
                // REFERENCE bei (exchg <REFERENCE> ...)
                for (int i = 0; i < parts.Length; i++) {
                    object name = null;
                    Ename refer1 = new Ename();
                    string refer2 = "";
                    if (obj.get(new object[] { "BT", parts[i], "XREF" }, ref refer1)) name = refer1;
                    else if (obj.get(new object[] { "BT", parts[i], "XREF" }, ref refer2)) name = refer2;
                    int subtract = 0;
                    obj.lobjGet(new object[] { "BT", parts[i], "SUBTRACT" }, ref subtract);
                    // if: ... SUBTRACT && XREF-Gruppen keine Exchanging-Parts 
                    if (!(CplArray.Contains<object>(exchg_keys, name) || (subtract == 1 && CplArray.Contains<object>(exchg_keys, parts[i])))) {
                        // i-- makes the loop test the element that moved into the removed slot.
                        parts = CplArray.RemoveAt<object>(parts, i--);
                    }
                }
            }

            // <PARM> ermitteln
            // letztes geändertes Bauteil setzen oder defaults benutzen
            string part = "";
            // The stored part is kept only while it is still in the filtered list; otherwise the
            // first part is used if it is a string.
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref part);
            if (!CplArray.Contains<object>(parts, part))
                if (parts.Length > 0 && parts[0].GetType() == typeof(string))
                    part = (string)parts[0];

            // Varianten ermitteln (Exchanging-List)
            object refer = null;
            {
                // The variants are looked up under the part's XREF reference, or under the part
                // name when it has no XREF.
                if (part.Length > 0) {
                    Ename refer1 = new Ename();
                    string refer2 = "";
                    if (obj.get(new object[] { "BT", part, "XREF" }, ref refer1)) refer = refer1;
                    else if (obj.get(new object[] { "BT", part, "XREF" }, ref refer2)) refer = refer2;
                    else refer = part;
                }
            }
            object[] list = new object[0];
            // The list holds the reference first, then "NUL" if present, then the other keys under
            // EXCHG of that reference.
            if (refer != null) list = ath_bar_exchg_lst(obj, refer);
            object exchg = null;
            if ((refer != null) && list.Length > 0) {
                Ename entity1 = new Ename();
                string entity2 = "";
                if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref entity1)) exchg = entity1;
                else if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref entity2)) exchg = entity2;
                // A stored variant missing from the list falls back to list[0], the reference
                // itself.
                if (!CplArray.Contains<object>(list, exchg)) exchg = list[0];
            }
            // Schließen
            DtaFilePointer.close(ref obj);


            // Bauteile
            if (key == "parts") {
                // Writes the new part only when it differs, and exchg_defaults then reloads the
                // variants for it.
                if (parts.Length > lb_parts.SelectedIndex) {
                    // Varianten einstellen
                    string sel = (string)parts[lb_parts.SelectedIndex];
                    if (sel != part) {
                        Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, sel);
                        exchg_defaults();
                    }
                }
            }
            // Varianten
            else if (key == "exchg_lst") {
                if (list.Length > lb_exchg_lst.SelectedIndex) {
                    // Varianten einstellen
                    object sel = list[lb_exchg_lst.SelectedIndex];
                    if (sel != exchg) {
                        // Choosing the reference itself stores null, which removes the variant
                        // entry for this part instead of saving the reference.
                        Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, sel == refer ? null : sel);
                        exchg_defaults();
                    }
                }
            }
        }

        /// <summary>
        /// The get keys close with m_ret 101 or 102. The set keys check width (DB) against STRETCH
        /// XMIN..XMAX and thickness (DD) against YMIN..YMAX and store the result under PARM.
        /// </summary>
        private void stretch_action(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            // Breite [Länge; Länge - Dicke]
            if (key == "db_get") {
                m_ret = 101;
                Close();
            }
            // Dicke
            else if (key == "dd_get") {
                m_ret = 102;
                Close();
            }
            // Breite out
            else if (key == "db_set") {
                // setzen
                DtaFilePointer obj = open_obj();
                // The object's DB is the starting value; a stored PARM DB replaces it in v.
                double val = 0, xmax = 0, xmin = 0;
                obj.lobjGet("DB", ref val);
                obj.lobjGet(new object[] { "STRETCH", "XMAX" }, ref xmax);
                obj.lobjGet(new object[] { "STRETCH", "XMIN" }, ref xmin);
                DtaFilePointer.close(ref obj);
                double v = val;
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DB" }, ref v);
                double set = 0d;
                tb_db_set.getVal(ref set);
                // stretch_defaults enables this box only when both limits exist. Example: limits
                // 500 and 1200, entry 1500; the warning shows "500 ... 1200" and the box returns
                // to v.
                if (!(xmin <= set && set <= xmax)) {
                    string msg = Main.getMsg("ATH_BAR_002", "Wertebereich") + ": " + xmin.ToString() + " ... " + xmax.ToString();
                    MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    set = v;
                    tb_db_set.setVal(set);
                }
                // Nothing is written when the value is unchanged, and then stretch_defaults does
                // not run either.
                if (set != v) {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DB" }, set);
                    stretch_defaults();
                }
            }
            // Dicke out
            else if (key == "dd_set") {
                // setzen
                DtaFilePointer obj = open_obj();
                // Same flow as for the width, using DD and the Y limits.
                double val = 0, ymax = 0, ymin = 0;
                obj.lobjGet("DD", ref val);
                obj.lobjGet(new object[] { "STRETCH", "YMAX" }, ref ymax);
                obj.lobjGet(new object[] { "STRETCH", "YMIN" }, ref ymin);
                DtaFilePointer.close(ref obj);
                double v = val;
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DD" }, ref v);
                double set = 0d;
                tb_dd_set.getVal(ref set);
                if (!(ymin <= set && set <= ymax)) {
                    string msg = Main.getMsg("ATH_BAR_002", "Wertebereich") + ": " + ymin.ToString() + " ... " + ymax.ToString();
                    MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    set = v;
                    tb_dd_set.setVal(set);
                }
                if (set != v) {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DD" }, set);
                    stretch_defaults();
                }
            }
        }

        /// <summary>
        /// Maps the selected combo index to a construction key and stores it under PARM STRUT when
        /// it differs from the current key.
        /// </summary>
        private void strut_action(string key) {
            // unterdrückt Benutzeraktionen bei defaults0().execute() oder defaults1().execute()
            if (m_defaults_is_running) return;

            if (key == "cons") {
                // öffnen
                DtaFilePointer obj = open_obj();
                // Konstruktion
                string cns = null;
                obj.lobjGet(new object[] { "STRUT", "CONS" }, ref cns);
                // The list is rebuilt from the object's STRUT CONS, so its key order matches the
                // combo items filled by strut_defaults.
                CplMap_Unsorted<string,string> list = ath_bar_strut_lst(cns);
                string cons = null;
                if (!Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, ref cons)) cons = cns;
                DtaFilePointer.close(ref obj);

                // Example: CONS is "ZZ", so the keys are ZZ, ZT and R, and picking index 2 stores
                // "R".
                string set = cb_cons.SelectedIndex < list.Count ? list.Keys[cb_cons.SelectedIndex] : null;
                if (set != cons) {
                    Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, set);
                    strut_defaults();
                }
            }
        }

        /// <summary>
        /// Enables each popup according to its Main.bar*p test on the object and shows the object's
        /// label, read with country "-1".
        /// </summary>
        private void defaults0() {
            // öffnen
            DtaFilePointer obj = open_obj();
            // enabled
            pop_planang.Enabled = Main.barPlanangp(obj);
            pop_glazing.Enabled = Main.barGlazingp(obj);
            pop_exchg.Enabled = Main.barExchgp(obj);
            pop_stretch.Enabled = Main.barStretchp(obj);
            pop_strut.Enabled = Main.barStrutp(obj);
            // <LABEL>
            lbl_label.Text = Main.lobjLabel(obj.get(null), "-1");
            // schließen
            DtaFilePointer.close(ref obj);
        }

        /// <summary>
        /// Checks the stored angle against the object's range, replaces it with the default when
        /// needed, writes it back and fills the angle boxes.
        /// </summary>
        private void planang_defaults() {
            m_defaults_is_running = true;

            // öffnen
            DtaFilePointer obj = open_obj();
            // defaults
            double def = 0d;
            bool is_def = obj.lobjGet("PLANANG_DEF", ref def);
            double max = def, min = def;
            // Because max and min start as def, a default alone counts as both limits.
            bool is_max = obj.lobjGet("PLANANG_MAX", ref max) || is_def;
            bool is_min = obj.lobjGet("PLANANG_MIN", ref min) || is_def;

            // NULLABLE !
            double? rvalNull = null, valNull = null;
            // A nullable value is used so that "nothing stored" stays apart from an angle of 0;
            // valNull stays null when the key is absent.
            bool is_val = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, ref valNull);
            if (is_val) rvalNull = Main.gDeg((double)valNull);

            // ggf. Wert korrigieren
            if (!is_val || !is_max || !is_min || !(min <= rvalNull && rvalNull <= max)) {
                if (is_def && is_max && is_min) {
                    rvalNull = def; valNull = Main.gRad(def);
                }
            }
            // setzen
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "PLANANG" }, valNull);
            // schließen
            DtaFilePointer.close(ref obj);

            // Flächenwinkel
            tb_planang_max.setVal(max);
            tb_planang_min.setVal(min);
            // With no usable value the box is left empty instead of showing 0.
            if (rvalNull != null) tb_planang_set.setVal((double)rvalNull);
            else tb_planang_set.Clear();
            // is_max and is_min already include is_def, so editing needs a default and a range
            // where max differs from min.
            tb_planang_set.Enabled = is_def && is_min && is_max && !(max == min);
            btn_planang_get.Enabled = !isSubDlg() && tb_planang_set.Enabled;
            // Anzeige
            image();
            m_defaults_is_running = false;
        }

        /// <summary>
        /// When the object has a GLAZING directory, works out the left and right values and flags,
        /// fills both combos with the sorted GD keys, and writes the checked state back. Otherwise
        /// the whole group box is disabled.
        /// </summary>
        private void glazing_defaults() {
            m_defaults_is_running = true;

            // öffnen
            DtaFilePointer obj = open_obj();
            if (obj.get("GLAZING") != null && obj.get("GLAZING").isDir()) {
                //******************************************************************
                // Default-GD
                double std = 0D;
                // STD is the fallback value for both sides and for any stored value whose key is
                // not among the GD keys.
                obj.lobjGet(new object[] { "GLAZING", "STD" }, ref std);
                string std_key = Main.strGdKey(std);
                int fills = 0;
                obj.lobjGet(new object[] { "GLAZING", "FILLS" }, ref fills);
                bool gd_equal = false;
                obj.lobjGet(new object[] { "GLAZING", "GD_EQUAL" }, ref gd_equal);
                gd_equal = gd_equal && fills == 3;
                DataItem gd = obj.get(new object[] { "GLAZING", "GD" });
                object[] names = new object[0];
                gd.getKeyList(ref names);
                Array.Sort(names);

                double gd1 = std, val_gd1 = std;
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, ref gd1);
                // val_gd1 holds the stored GD2 value, the right side, and is written back to GD2
                // below.
                Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, ref val_gd1);
                string gd1_key = Main.strGdKey(gd1);
                if (!CplArray.Contains<object>(names, gd1_key)) gd1_key = std_key;

                string gd2_key = Main.strGdKey(val_gd1);
                if (!CplArray.Contains<object>(names, gd2_key)) gd2_key = std_key;
                //******************************************************************

                int is_gd = 1;
                // A flag counts as on when it is not stored or when it is stored as non-zero;
                // is_gd is reused for both reads.
                bool is_gd1 = !Main.cfgGet(new object[] { "*BAR_PARM*", "IS_GD1" }, ref is_gd) || is_gd != 0;
                bool is_gd2 = !Main.cfgGet(new object[] { "*BAR_PARM*", "IS_GD2" }, ref is_gd) || is_gd != 0;

                //******************************************************************
                // links
                bool is_gd1_enabled = (fills & 1) == 1;
                // Equal sides lock the left checkbox, so the left side stays on and its combo
                // drives both values through glazing_action.
                chk_is_gd1.Enabled = is_gd1_enabled && !gd_equal;
                cb_gd1.Enabled = is_gd1_enabled && is_gd1;
                cb_gd1.Items.Clear();
                for (int i = 0; i < names.Length; i++)
                    cb_gd1.Items.Add(names[i].GetType() == typeof(string) ? Main.strKeyGd((string)names[i]).ToString() : "");
                // A switched-off side shows the standard key; if that key is missing, IndexOf
                // gives -1 and the selection is cleared.
                cb_gd1.SelectedIndex = Array.IndexOf(names, is_gd1 ? gd1_key : std_key);
                chk_is_gd1.Checked = is_gd1;

                // rechts
                bool is_gd2_enabled = (fills & 2) == 2 && !gd_equal;
                chk_is_gd2.Enabled = is_gd2_enabled;
                cb_gd2.Enabled = is_gd2_enabled && is_gd2;
                cb_gd2.Items.Clear();
               
                for (int i = 0; i < names.Length; i++)
                    cb_gd2.Items.Add(names[i].GetType() == typeof(string) ? Main.strKeyGd((string)names[i]).ToString() : "");
                cb_gd2.SelectedIndex = Array.IndexOf(names, is_gd2 ? gd2_key : std_key);
                chk_is_gd2.Checked = is_gd2;

                // The flags are stored explicitly, and GD1 or GD2 is removed when its side is off,
                // so the preview only gets values for the active sides.
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD1" }, is_gd1);
                Main.cfgSet(new object[] { "*BAR_PARM*", "IS_GD2" }, is_gd2);
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD1" }, is_gd1 ? (object)gd1 : null);
                Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "GD2" }, is_gd2 ? (object)val_gd1 : null);
            } else {
                pop_glazing.InternalGroupBox.Enabled = false;
            }
            // schließen
            DtaFilePointer.close(ref obj);

            // Anzeige
            image();
            m_defaults_is_running = false;
        }


        /// <summary>
        /// Rebuilds the filtered part list and the current part, stores BT, fills the part and
        /// variant list boxes with labels, selects the current entries and draws the preview with
        /// the chosen variant.
        /// </summary>
        private void exchg_defaults() {
            m_defaults_is_running = true;

            // öffnen
            DtaFilePointer obj = open_obj();
            // Bauteile (Exchanging-Parts)
            object[] parts = new object[0];
            // The sort gives the order that exchg_action relies on when it maps lb_parts indices.
            DataItem bt = obj.get("BT");
            if (bt != null && bt.isDir()) {
                bt.getKeyList(ref parts);
                Array.Sort(parts);
            }

            // Ausnahmeregel
            {
                object[] exchg_keys = new object[0];
                DataItem ex = obj.get("EXCHG");
                if (ex != null && ex.isDir()) ex.getKeyList(ref exchg_keys);
                // REFERENCE bei (exchg <REFERENCE> ...)
                for (int i = 0; i < parts.Length; i++) {
                    object name = null;
                    Ename refer1 = new Ename();
                    string refer2 = "";
                    if (obj.get(new object[] { "BT", parts[i], "XREF" }, ref refer1)) name = refer1;
                    else if (obj.get(new object[] { "BT", parts[i], "XREF" }, ref refer2)) name = refer2;
                    int subtract = 0;
                    obj.lobjGet(new object[] { "BT", parts[i], "SUBTRACT" }, ref subtract);
                    // if: ... SUBTRACT && XREF-Gruppen keine Exchanging-Parts 
                    if (!(CplArray.Contains<object>(exchg_keys, name) || (subtract == 1 && CplArray.Contains<object>(exchg_keys, parts[i])))) {
                        // i-- makes the loop recheck the slot that the next part moved into.
                        parts = CplArray.RemoveAt<object>(parts, i--);
                    }
                }
            }

            // <PARM> ermitteln
            // letztes geändertes Bauteil setzen oder defaults benutzen
            string part = "";
            Main.cfgGet(new object[] { "*BAR_PARM*", "BT" }, ref part);
            if (!CplArray.Contains<object>(parts, part))
                if (parts.Length > 0 && parts[0].GetType() == typeof(string))
                    part = (string)parts[0];
            // An empty part name is stored as null, so no BT entry is left behind.
            Main.cfgSet(new object[] { "*BAR_PARM*", "BT" }, part.Length > 0 ? part : null);            
            
            // Bauteile
            lb_parts.Items.Clear();
            for (int i = 0; i < parts.Length; i++) {
                string label = parts[i].GetType() == typeof(string) ? 
                    ath.bar_bt_label(obj, "BT", (string)parts[i], "-1") : "";
                lb_parts.Items.Add(label);
            }
            // ausgewähltes Element einstellen
            if (parts.Length > 0 && part.Length > 0) {
                int index = CplArray.IndexOf<object>(parts, part);
                // Only a part found in the list is selected; otherwise lb_parts has no selection.
                if (index >= 0 && index < lb_parts.Items.Count)
                    lb_parts.SelectedIndex = index;
            }

            // Varianten ermitteln (Exchanging-List)
            object refer = null;
            {
                // Same reference lookup as in exchg_action: the Ename or string XREF, or else the
                // part name.
                if (part.Length > 0) {
                    Ename refer1 = new Ename();
                    string refer2 = "";
                    if (obj.get(new object[] { "BT", part, "XREF" }, ref refer1)) refer = refer1;
                    else if (obj.get(new object[] { "BT", part, "XREF" }, ref refer2)) refer = refer2;
                    else refer = part;
                }
            }
            object[] list = new object[0];
            if (refer != null) list = ath_bar_exchg_lst(obj, refer);
            object exchg = null;
            if ((refer != null) && list.Length > 0) {
                Ename entity1 = new Ename();
                string entity2 = "";
                if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref entity1)) exchg = entity1;
                else if (Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "EXCHG", part }, ref entity2)) exchg = entity2;
                // Without a valid stored variant, the first entry, the reference itself, is
                // selected.
                if (!CplArray.Contains<object>(list, exchg)) exchg = list[0];
            }

            // Varianten 
            lb_exchg_lst.Items.Clear();
            // "NUL" gets a message text, parts get their BT label, and every other entry is opened
            // as an object and labelled by ath_bar_label1.
            for (int i = 0; i < list.Length; i++) {
                string label = "";
                // Schlüsselwort NUL separat behandeln
                if (list[i].GetType() == typeof(string) &&
                    (string)list[i] == "NUL") label = Main.getMsg("ATH_BAR_003", "Entfällt");
                // Bauteil
                else if (CplArray.Contains<object>(parts, list[i])) label = ath.bar_bt_label(obj, "BT", (string)list[i], "-1");
                // Referenz
                else {
                    DataItem di = new DataItem();
                    // The entry is put into a new DataItem so that lobjOpen can open it; the using
                    // block closes that object after the label is read.
                    di.set(null, list[i]); // Ename für Xref-Group
                    using (DtaFilePointer obj_d = DtaFilePointer.lobjOpen(di)) {
                        if (obj_d != null) label = ath_bar_label1(obj_d ,"-1");
                    }
                }
                // An empty label is still added, so list-box positions stay aligned with the list
                // array.
                lb_exchg_lst.Items.Add(label);           
            }
            // ausgewähltes Element einstellen
            if (list.Length > 0 && exchg != null) {
                int index = CplArray.IndexOf<object>(list, exchg);
                if (index >= 0 && index < lb_exchg_lst.Items.Count)
                        lb_exchg_lst.SelectedIndex = index;
            }
            

            // schließen
            DtaFilePointer.close(ref obj);

            // Zeichnung
            DataItem dp_obj = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" });
            // When no PARM directory is stored, a new empty item is drawn from, so the preview
            // still shows ACT and EXCHG.
            if (dp_obj == null || !dp_obj.isDir()) dp_obj = new DataItem();
            dp_obj.set("ACT", part);
            // A null variant entry for the part means the reference itself is shown, matching what
            // exchg_action stores.
            dp_obj.set(new object[] { "EXCHG", part }, exchg != refer ? exchg : null);
            image(dp_obj);
            m_defaults_is_running = false;
        }

        private void stretch_defaults() {
            m_defaults_is_running = true;

            // öffnen
            DtaFilePointer obj = open_obj(); ;
            // DB and DD are the object's values and the fallback when nothing is stored under
            // PARM.
            double db_val = 0, xmax = 0, xmin = 0;
            obj.lobjGet("DB", ref db_val);
            // Width editing needs both XMAX and XMIN. && stops after a failed XMAX read, so xmin
            // then stays 0.
            bool db_val_enabled = obj.lobjGet(new object[] { "STRETCH", "XMAX" }, ref xmax) &&
                obj.lobjGet(new object[] { "STRETCH", "XMIN" }, ref xmin);
            double dd_val = 0, ymax = 0, ymin = 0;
            obj.lobjGet("DD", ref dd_val);
            bool dd_val_enabled = obj.lobjGet(new object[] { "STRETCH", "YMAX" }, ref ymax) &&
                obj.lobjGet(new object[] { "STRETCH", "YMIN" }, ref ymin);
            // schließen
            DtaFilePointer.close(ref obj);

            double valdb = db_val;
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DB" }, ref valdb);
            double valdd = dd_val;
            Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "DD" }, ref valdd);
            // setzen
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DB" }, db_val_enabled ? (object)valdb : null);
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "DD" }, dd_val_enabled ? (object)valdd : null);
            // Funktionseinstellungen
            // Breite out
            if (db_val_enabled) {
                tb_db_max.setVal(xmax);
                tb_db_min.setVal(xmin);
                tb_db_set.setVal(valdb);
            } else {
                tb_db_max.Clear();
                tb_db_min.Clear();
                tb_db_set.Clear();
            }
            tb_db_set.Enabled = db_val_enabled;
            // The get button follows the edit box and stays off in a sub-dialog.
            btn_db_get.Enabled = !isSubDlg() && tb_db_set.Enabled;
            // Dicke out
            if (dd_val_enabled) {
                tb_dd_max.setVal(ymax);
                tb_dd_min.setVal(ymin);
                tb_dd_set.setVal(valdd);
            } else {
                tb_dd_max.Clear();
                tb_dd_min.Clear();
                tb_dd_set.Clear();
            }
            tb_dd_set.Enabled = dd_val_enabled;
            btn_dd_get.Enabled = !isSubDlg() && tb_dd_set.Enabled;

            // Anzeige
            image();
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Resolves the construction key from PARM STRUT or the object's STRUT CONS, keeps it only
        /// if it is in the list, stores it and fills cb_cons.
        /// </summary>
        private void strut_defaults() {
            m_defaults_is_running = true;

            // öffnen
            DtaFilePointer obj = open_obj();
            // Konstruktion
            string cns = null;
            obj.lobjGet(new object[] { "STRUT", "CONS" }, ref cns);
            // When CONS names neither family, the list is empty; cons then becomes null and the
            // combo stays empty and disabled.
            CplMap_Unsorted<string, string> list = ath_bar_strut_lst(cns);

            string cons = null;
            if (!Main.cfgGet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, ref cons)) cons = cns;
            if (!list.ContainsKey(cons)) cons = null;

            // schließen
            DtaFilePointer.close(ref obj);

            // setzen
            Main.cfgSet(new object[] { "*BAR_PARM*", "PARM", "STRUT" }, cons);

            // Konstruktion out
            cb_cons.Items.Clear();
            for (int i = 0; i < list.Count; i++) cb_cons.Items.Add(list.Values[i]);
            // The map keeps insertion order, so IndexOfKey matches the position of the value added
            // to the combo.
            if (cons != null) cb_cons.SelectedIndex = list.IndexOfKey(cons);
            cb_cons.Enabled = cons != null;

            // Anzeige
            image();
            m_defaults_is_running = false;
        }

        #region btn_OK/Cancel - Funktionen
        /// <summary>
        /// Only MODE is cleared here; closing the form and m_ret are left to code outside these
        /// handlers.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e) {
            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, null);
        }

        private void btn_Cancel_Click(object sender, EventArgs e) {
            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, null);
        }
        #endregion

        /// <summary>
        /// Builds a display label from NAME, LABEL and ORDER, trying the "" sub-entry first and
        /// then the top-level key. A missing name becomes "*" when the object has data. Example:
        /// LABEL text "Riegel" and ORDER "2" give "Riegel 2"; with both empty the name is returned;
        /// with text but no order the result ends in a space.
        /// </summary>
        public static string ath_bar_label1(DtaFilePointer obj, string country) {
            if (obj == null) return null;

            string name = "";
            string label = "";
            string order = "";
            if (!obj.lobjGet(new object[] { "", "NAME" }, ref name))
                if (!obj.lobjGet("NAME", ref name) && obj.get(null) != null) name = "*";
            if (!obj.lobjGet(new object[] { "", "LABEL" }, ref label))
                obj.lobjGet("LABEL", ref label);
            if (!obj.lobjGet(new object[] { "", "ORDER" }, ref order))
                obj.lobjGet("ORDER", ref order);
            // wenn Name des referierenden Bauteils an dieser Stelle = eines vererbten Bauteils,
            // dann keine nummerische Kennzeichnung für die Mehrfachbenutzung anzeigen
            if (order == name) order = "";

            string text = Main.bezGet(label, country);
            return order == "" && text == "" ? name : text + " " + order;
        }
        
        /// <summary>
        /// Returns ex_part first, then "NUL" if it is among the keys under EXCHG ex_part, then the
        /// remaining keys in the order getKeyList gives them. Example: keys {A, NUL, B} give
        /// {ex_part, NUL, A, B}.
        /// </summary>
        public static object[] ath_bar_exchg_lst(DtaFilePointer obj, object ex_part) {
            object[] list = new object[0];
            DataItem ex = obj.get(new object[] { "EXCHG", ex_part });
            if (ex != null && ex.isDir()) ex.getKeyList(ref list);
            if (CplArray.Contains<object>(list, "NUL"))
                //"NUL" als erste Stelle
                list = CplArray.InsertAt<object>(CplArray.Remove<object>(list, "NUL"), 0, "NUL");
            // The reference is always at index 0, so list[0] is the fallback used when no variant
            // is stored.
            return CplArray.InsertAt<object>(list, 0, ex_part);
        }
                       
        /// <summary>
        /// Offers choices only for the zig-zag family (ZZ, ZT) and the traverse family (T, T2),
        /// each with R as a third option; any other value gives an empty map.
        /// </summary>
        public static CplMap_Unsorted<string, string> ath_bar_strut_lst(string cns) {
            CplMap_Unsorted<string, string> list = new CplMap_Unsorted<string, string>();

            // Zickzack
            if (cns == "ZZ" || cns == "ZT") {
                list.Add("ZZ", Main.getMsg("ATH_BAR_012", "Zickzack, Untergurt frei"));
                list.Add("ZT", Main.getMsg("ATH_BAR_013", "Zickzack, Untergurt fest"));
                list.Add("R", Main.getMsg("ATH_BAR_014", "ohne Versteifung"));

            // Traverse
            } else if (cns == "T" || cns == "T2") {
                list.Add("T", Main.getMsg("ATH_BAR_015", "Traverse"));
                list.Add("T2", Main.getMsg("ATH_BAR_016", "Traverse 3-teilig"));
                list.Add("R", Main.getMsg("ATH_BAR_014", "ohne Versteifung"));
            }
            return list;
        }
        
        /// <summary>
        /// Opens the object stored under OBJ. When lobjOpen gives null, a new empty DtaFilePointer
        /// is returned instead, so callers use the result without a null check.
        /// </summary>
        public static DtaFilePointer open_obj() {
            DataItem di = Main.cfgGet(new object[] { "*BAR_PARM*", "OBJ" }); 
            DtaFilePointer obj = DtaFilePointer.lobjOpen(di);
            if (obj == null) obj = new DtaFilePointer();
            return obj;
        }

        /// <summary>
        /// Stores the object, picks the starting MODE from it, takes the whole "*BAR_PARM*" branch
        /// as a snapshot and shows the dialog modally.
        /// </summary>
        public static bool ath_bar_parm(object obj) {
            // setzen
            Main.cfgSet(new object[] { "*BAR_PARM*", "OBJ" }, obj);
            // öffnen
            DtaFilePointer pn = open_obj();
            // prop_parm() - mode ermitteln
            string mode = ath_bar_prop_parm_mode(pn);
            // schließen
            DtaFilePointer.close(ref pn);
            // setzen
            Main.cfgSet(new object[] { "*BAR_PARM*", "MODE" }, mode);
            // aktuelle Windows-Einstellung
            DataItem di = Main.cfgGet("*BAR_PARM*");

            //************************
            BarParmDlg formParm = new BarParmDlg();
            // ShowDialog blocks until the form closes, and m_ret is read only after that.
            formParm.ShowDialog();
            //************************

            // Aufräumen
            Main.cfgSet(new object[] { "*BAR_PARM*", "ANG_LST" }, null);
            // With m_ret 0 the snapshot is written back. The get buttons set 101 to 103, which
            // neither restore the snapshot nor return true; only m_ret 1 returns true.
            if (formParm.m_ret == 0) Main.cfgSet("*BAR_PARM*", di);
            return formParm.m_ret == 1;
        }

        /// <summary>
        /// Only when ath.bar_parmp accepts the object, the first capability found in the order
        /// GLAZING, PLANANG, STRETCH, STRUT, EXCHG picks the mode. Otherwise the result is null,
        /// and DlgInit then opens no popup.
        /// </summary>
        public static string ath_bar_prop_parm_mode(DtaFilePointer obj) {
            if (ath.bar_parmp(obj)) {
                if (Main.barGlazingp(obj)) return "GLAZING";
                if (Main.barPlanangp(obj)) return "PLANANG";
                if (Main.barStretchp(obj)) return "STRETCH";
                if (Main.barStrutp(obj)) return "STRUT";
                if (Main.barExchgp(obj)) return "EXCHG";
            }
            return null;
        }

    }
}
