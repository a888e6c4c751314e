/*
 * Edits the attribute set of one weld seam and previews it. DlgInit fills the text boxes' edit
 * bindings, then runs defaults0 to settle the weld type id and tab from MODE, then defaults to
 * derive the seam values and push them into the controls. Most handlers write one attribute into
 * the shared _weldData and then either rerun defaults or only redraw the preview through image,
 * which takes its vertex list from objWeldCalcVl. The buttons zbBtn and objectBtn close the dialog
 * with a return code for the caller. The flag m_defaults_is_running keeps handlers from writing
 * back while defaults is filling the controls.
 */
using System;
using Cpl_Net;
using LanlaVo;
using SolriNia;
using System.Windows.Forms;
using SolriNia.Controls;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class WeldDlg : CplForm
    {
        /// <summary>
        /// The single store for every value the dialog shows or edits. defaults, all handlers,
        /// image and objWeldCalcVl read and write it by key (B, BG, D, A, S, L, E, SA, ALI, DRAW,
        /// CONS, MODE, ID, OLD_ID, ORDER).
        /// </summary>
        private AttributeMgr _weldData = new AttributeMgr("WELD");

        public WeldDlg()
        {
            InitializeComponent();
            // Set only after InitializeComponent so the base form can tell when the controls
            // exist.
            m_isInitialized = true;
        }

        /// <summary>
        /// Sets up title, help topic, resource and help tables, then fills the controls. defaults0
        /// must run before defaults because defaults reads the ID and MODE that defaults0 settles
        /// and relies on the combo list it builds.
        /// </summary>
        override public void DlgInit()
        {
            setFormText("ATH_DCL_HLBZ_079", "Schweißnaht");
            m_helpTopic = "ath_weld";
            m_bez = "WELD";
            setRscMAP();
            setHelpMAP();
            // Each text box gets _weldData and the attribute key that its Validating handler later
            // reads and writes.
            bTb.setEditFlags(_weldData, "B");
            bgTb.setEditFlags(_weldData, "BG");
            aTb.setEditFlags(_weldData, "A");
            dTb.setEditFlags(_weldData, "D");
            sTb.setEditFlags(_weldData, "S");
            lTb.setEditFlags(_weldData, "L");
            eTb.setEditFlags(_weldData, "E");
            defaults0();
            defaults();
        }

        /// <summary>
        /// Each entry pairs a control's Name with a message key and a German text; upd is called
        /// once after the whole table is filled.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb6.Name, "ATH_DCL_HLBZ_080", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(arcRadio.Name, "ATH_DCL_HLBZ_161", "Bogen"));
            RSC_MAP.Add(new CtrlResourceItem(lineRadio.Name, "ATH_DCL_HLBZ_162", "Linie"));
            RSC_MAP.Add(new CtrlResourceItem(crossRadio.Name, "ATH_DCL_HLBZ_163", "Kreuz"));
            RSC_MAP.Add(new CtrlResourceItem(zbBtn.Name, "ATH_DCL_HLBZ_081", "Breite <"));
            RSC_MAP.Add(new CtrlResourceItem(lbl4.Name, "ATH_DCL_HLBZ_083", "Ausbuchtung"));
            RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_DCL_HLBZ_164", "Breitenfaktor"));
            RSC_MAP.Add(new CtrlResourceItem(lbl6.Name, "ATH_DCL_HLBZ_084", "Abstandsfaktor"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_HLBZ_049", "Konstruktion"));
            RSC_MAP.Add(new CtrlResourceItem(nRadio.Name, "ATH_DCL_HLBZ_050", "Normal"));
            RSC_MAP.Add(new CtrlResourceItem(pRadio.Name, "ATH_DCL_HLBZ_082", "Objektwahl"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(simpleTab.Name, "ATH_DCL_HLBZ_231", "Einfach"));
            RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_DCL_HLBZ_160", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(orderDefBtn2.Name, "ATH_DCL_HLBZ_086", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(qualifiedTab.Name, "ATH_DCL_HLBZ_222", "Erweitert"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DIM_010", "Art"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_DCL_DIM_005", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_DCL_HLBZ_223", "Nennmaß"));
            RSC_MAP.Add(new CtrlResourceItem(breakChk.Name, "ATH_DCL_HLBZ_224", "Unterbrochen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl2.Name, "ATH_DCL_HLBZ_187", "Länge"));
            RSC_MAP.Add(new CtrlResourceItem(lbl3.Name, "ATH_DCL_HLBZ_225", "Abstand"));
            RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_DCL_HLBZ_230", "Ausrichtung"));
            RSC_MAP.Add(new CtrlResourceItem(startRadio.Name, "ATH_DCL_HLBZ_226", "Start"));
            RSC_MAP.Add(new CtrlResourceItem(centerRadio.Name, "ATH_DCL_HLBZ_227", "Zentriert"));
            RSC_MAP.Add(new CtrlResourceItem(endRadio.Name, "ATH_DCL_HLBZ_228", "Ende"));
            RSC_MAP.Add(new CtrlResourceItem(orderDefBtn.Name, "ATH_DCL_HLBZ_086", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            // The key for objectBtn carries an escaped suffix, unlike the plain keys above it.
            RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_HLBZ_022\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(presetBtn.Name, "ATH_HLBZ_047", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_HLBZ_060", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_HLBZ_023", "Reset"));
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Only the three standard buttons get help entries; the other controls have none.
        /// </summary>
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        /// <summary>
        /// Resolves which weld type id applies for the current MODE, rebuilds the type combo and
        /// sets the unit labels. It reads the configured weld ids once and keeps OLD_ID as the
        /// remembered type across mode switches.
        /// </summary>
        private void defaults0()
        {
            Object[] weldIds = new Object[0];
            Main.cfgDir(new object[] { "*WLDS_DATA*", "WELD" }, ref weldIds);
            String action = "";
            _weldData.att_get("MODE", ref action);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            int oldWeldId = 0;
            bool hasOldWeldId = _weldData.att_get("OLD_ID", ref oldWeldId);
            // OLD_ID becomes the current ID if one is stored, else the stored OLD_ID, else the
            // first configured id. Example: ID missing, OLD_ID 3 stored, so OLD_ID stays 3.
            oldWeldId = hasWeldId ? weldID : (hasOldWeldId ? oldWeldId : Convert.ToInt32((string)weldIds[0]));
            _weldData.att_set("OLD_ID", oldWeldId);
            // SIMPLE mode works without a type id, so the ID attribute is dropped. QUALIFIED mode
            // always needs one and falls back to OLD_ID.
            if ("SIMPLE" == action)
            {
                weldID = -1;
                hasWeldId = false;
                _weldData.att_remove("ID");
            }
            else if ("QUALIFIED" == action)
            {
                weldID = (hasWeldId ? weldID : oldWeldId);
                hasWeldId = true;
                _weldData.att_set("ID", weldID);
            }
            String weldLabel = "";
            // The combo is rebuilt on every call, so its items follow the current configuration
            // and message texts.
            swArtCb.Items.Clear();
            for (int i = 0; i < weldIds.Length; i++)
            {
                // Entries without a LABEL show their id, so the combo index always matches the
                // position in weldIds.
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldIds[i], "LABEL" }, ref weldLabel)) swArtCb.Items.Insert(i, Main.getMsg(weldLabel, weldLabel));
                else swArtCb.Items.Insert(i, Convert.ToString(weldIds[i]));
            }
            // Selecting a tab raises SelectedIndexChanged when the tab actually changes, which
            // runs tabControl1_SelectedIndexChanged and so defaults0 and defaults again with the
            // same MODE.
            if ("SIMPLE" == action)
            {
                _weldData.att_remove("ID");
                tabControl1.SelectedTab = simpleTab;
            }
            else if ("QUALIFIED" == action)
            {
                tabControl1.SelectedTab = qualifiedTab;
                _weldData.att_set("ID", oldWeldId);
            }
            // The detail slide is active only when a type id exists; without one, the text
            // generator button is shown.
            if (!hasWeldId)
            {
                slideDp.Enabled = false;
                txtgenBtn.Visible = true;
            }
            else
            {
                slideDp.Enabled = true;
                txtgenBtn.Visible = false;
            }
            // Drawings in meters show no unit text next to the size boxes; all other units show
            // mm.
            if (Main.acad_insunit() == lUnit.METER)
            {
                mm_1.Text = mm_2.Text = mm_3.Text = mm_4.Text = "";
            }
            else
            {
                mm_1.Text = mm_2.Text = mm_3.Text = mm_4.Text = "mm";
            }
        }
        /// <summary>
        /// Derives the seam values from the stored attributes and the type's REQUIRED, ALLOWED and
        /// BREAK lists, writes the results back into _weldData and then into the controls, and
        /// redraws both previews. Nearly every handler ends here, so it must stay callable at any
        /// time and leave _weldData consistent.
        /// </summary>
        private void defaults()
        {
            // Setting breakChk.Checked and swArtCb.SelectedIndex below raises their change events.
            // This flag makes those handlers return instead of writing back and re-entering
            // defaults. It is cleared at the end of the method.
            m_defaults_is_running = true;
            Object[] weldIds = new Object[0];
            Main.cfgDir(new object[] { "*WLDS_DATA*", "WELD" }, ref weldIds);
            double weldB = 0;
            _weldData.att_get("B", ref weldB);
            double weldBG = 0;
            _weldData.att_get("BG", ref weldBG);
            double weldD = 0;
            _weldData.att_get("D", ref weldD);
            double weldA = 0;
            _weldData.att_get("A", ref weldA);
            string drawMethod = "";
            _weldData.att_get("DRAW", ref drawMethod);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            string constructionModeDef = "";
            _weldData.att_get("CONS", ref constructionModeDef);
            Ename orig = null;
            _weldData.att_get("ORIG", ref orig);
            // Darstellung
            bTb.setVal(weldB);
            // The enable state of bgTb and aTb follows DRAW: A uses the bulge box, C the spacing
            // factor box, L neither. A disabled box is emptied instead of showing a stale value.
            // No branch matches an unknown DRAW value, so the boxes keep their state.
            dTb.setVal(weldD);
            if ("A" == drawMethod)
            {
                arcRadio.Checked = true;
                bgTb.Enabled = true;
                bgTb.setVal(weldBG);
                aTb.Enabled = false;
                aTb.Text = "";
            }
            else if ("L" == drawMethod)
            {
                lineRadio.Checked = true;
                bgTb.Enabled = false;
                bgTb.Text = "";
                aTb.Enabled = false;
                aTb.Text = "";
            }
            else if ("C" == drawMethod)
            {
                crossRadio.Checked = true;
                bgTb.Enabled = false;
                bgTb.Text = "";
                aTb.Enabled = true;
                aTb.setVal(weldA);
            }
            // Bestellnummer
            string orderName = "";
            Ath.objOrderGet(Main.objKey(_weldData.gen_from_cfg(true), 4), ref orderName);
            _weldData.att_set("ORDER", orderName);
            String weldLabel = "";
            if (hasWeldId)
            {
                Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "LABEL" }, ref weldLabel);
            }
            _weldData.att_remove("ORDER");
            // Konstruktion
            string action = "";
            _weldData.att_get("MODE", ref action);
            // Only the order label on the active tab is filled. With any other MODE, such as
            // ADMIN, both labels are cleared.
            if ("SIMPLE" == action)
            {
                orderLbl2.Text = orderName;
            }
            else if ("QUALIFIED" == action)
            {
                orderLbl.Text = orderName;
            }
            else
            {
                orderLbl2.Text = orderLbl.Text = "";
            }
            // The qualified-seam block runs only with a type id and either a combo selection or a
            // MODE. Otherwise S, L, E, SA and ALI are left untouched.
            if (hasWeldId && (swArtCb.SelectedIndex != -1 || "" != action))
            {
                String weldSlide = "";
                Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "SLIDE" }, ref weldSlide);
                String[] weldRequired = new String[0];
                string weldOne = "";
                // A config entry may hold one string or a list. The single-string read is tried
                // first and wrapped into a one-element array; otherwise the list read is used. The
                // same pattern repeats for ALLOWED and BREAK.
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "REQUIRED" }, ref weldOne))
                {
                    weldRequired = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "REQUIRED" }, ref weldRequired);
                }
                String[] weldAllowed = new String[0];
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "ALLOWED" }, ref weldOne))
                {
                    weldAllowed = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "ALLOWED" }, ref weldAllowed);
                }
                String[] weldBreak = new String[0];
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref weldOne))
                {
                    weldBreak = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref weldBreak);
                }
                // S falls back to B when no S is stored. Example: B 4 and no S gives S 4.
                double weldS = weldB;
                _weldData.att_get("S", ref weldS);
                bool weldSa = false;
                _weldData.att_get("SA", ref weldSa);
                // SA survives only when REQUIRED lists both A and Z. Any other type drops it.
                if (-1 < Array.IndexOf(weldRequired, "A") && -1 < Array.IndexOf(weldRequired, "Z")) weldSa = weldSa && true;
                else weldSa = false;
                double weldL = -1;
                _weldData.att_get("L", ref weldL);
                // The -1 start value marks L as not stored. An unset L takes S when ALLOWED lists
                // L. A type that names L in none of the three lists loses its L. Example: S 4, L
                // unset, ALLOWED {L} gives L 4.
                if (-1 == weldL && -1 < Array.IndexOf(weldAllowed, "L")) weldL = weldS;
                else if (-1 == Array.IndexOf(weldRequired, "L") && -1 == Array.IndexOf(weldAllowed, "L") && -1 == Array.IndexOf(weldBreak, "L")) weldL = -1;
                double weldE = -1;
                _weldData.att_get("E", ref weldE);
                // An unset E becomes ten times S when REQUIRED lists E. Example: S 4 gives E 40. A
                // type that names E in no list loses its E.
                if (-1 == weldE && -1 < Array.IndexOf(weldRequired, "E")) weldE = 10 * weldS;
                else if (-1 == Array.IndexOf(weldRequired, "E") && -1 == Array.IndexOf(weldAllowed, "E") && -1 == Array.IndexOf(weldBreak, "E")) weldE = -1;
                // A broken seam needs both L and E set and a non-empty BREAK list. An end distance
                // applies when E is required and the type has no BREAK list.
                bool breakFlag = -1 != weldL && -1 != weldE && 0 < weldBreak.Length;
                bool endFlag = -1 < Array.IndexOf(weldRequired, "E") && 0 == weldBreak.Length;
                // Überarbeitung vornehmen
                string alignWeld = "";
                _weldData.att_get("ALI", ref alignWeld);
                // Any stored alignment other than S, C or E becomes C, so exactly one alignment
                // radio ends up checked.
                alignWeld = -1 < Array.IndexOf(new String[] { "S", "C", "E" }, alignWeld) ? alignWeld : "C";
                // E is kept only when the seam is broken or needs an end distance; otherwise it is
                // set to -1 and removed below.
                weldE = breakFlag || endFlag ? weldE : -1;
                // Ergebnis in die Instanzdaten übertragen
                _weldData.att_set("S", weldS);
                // Unset values are removed instead of stored as -1, so later att_get calls report
                // them as missing.
                if (!weldSa) _weldData.att_remove("SA");
                else _weldData.att_set("SA", true);
                if (-1 == weldL) _weldData.att_remove("L");
                else _weldData.att_set("L", weldL);
                if (-1 == weldE) _weldData.att_remove("E");
                else _weldData.att_set("E", weldE);
                _weldData.att_set("ALI", alignWeld);
                // Ergebnis in den Oberflächenelementen darstellen
                sTb.setVal(weldS);
                breakChk.Checked = breakFlag;
                // breakChk can be toggled only when the type defines a BREAK list. Its state
                // mirrors breakFlag.
                breakChk.Enabled = 0 < weldBreak.Length;
                // zLbl names the size shown in sTb: a or z when both are required (chosen by SA),
                // s when REQUIRED lists S, and d otherwise. The a/z radios are enabled only in the
                // first two cases.
                if (-1 < Array.IndexOf(weldRequired, "A") && -1 < Array.IndexOf(weldRequired, "Z") && weldSa)
                {
                    zLbl.Text = "a";
                    saRadio.Enabled = true;
                    saRadio.Checked = true;
                    szRadio.Enabled = true;
                }
                else if (-1 < Array.IndexOf(weldRequired, "A") && -1 < Array.IndexOf(weldRequired, "Z"))
                {
                    zLbl.Text = "z";
                    saRadio.Enabled = true;
                    szRadio.Enabled = true;
                    szRadio.Checked = true;
                }
                else if (-1 < Array.IndexOf(weldRequired, "S"))
                {
                    zLbl.Text = "s";
                    saRadio.Enabled = false;
                    szRadio.Enabled = false;
                }
                else
                {
                    zLbl.Text = "d";
                    saRadio.Enabled = false;
                    szRadio.Enabled = false;
                }
                if (-1 != weldE && (breakFlag || endFlag))
                {
                    eTb.Enabled = true;
                    eTb.setVal(weldE);
                }
                else
                {
                    eTb.Text = "";
                    eTb.Enabled = false;
                }
                // lTb is editable only when L is set and the type lists L under BREAK or ALLOWED.
                if (-1 != weldL && (-1 < Array.IndexOf(weldBreak, "L") || -1 < Array.IndexOf(weldAllowed, "L")))
                {
                    lTb.Enabled = true;
                    lTb.setVal(weldL);
                }
                else
                {
                    lTb.Text = "";
                    lTb.Enabled = false;
                }
                startRadio.Checked = ("S" == alignWeld);
                endRadio.Checked = ("E" == alignWeld);
                centerRadio.Checked = ("C" == alignWeld);
                // The alignment radios are usable only for a broken seam or a seam with an end
                // distance.
                startRadio.Enabled = endRadio.Enabled = centerRadio.Enabled = (breakFlag || -1 != weldE);
                // Array.IndexOf on the object array matches the string ids from cfgDir. Because
                // defaults0 inserted combo items in the same order, the position is also the combo
                // index. An id not in the list leaves the selection unchanged.
                if (0 < weldIds.Length && -1 < Array.IndexOf(weldIds, weldID.ToString())) swArtCb.SelectedIndex = Array.IndexOf(weldIds, weldID.ToString());
                // Anzeige der Detailangabe
                slideDp.gdx().clear();
                // The slide for the type id is drawn from the slide library with the current
                // generator data and zoomed to fit.
                Cpl_Net.DataItem db = _weldData.gen_from_cfg(true);
                string slideLibrary = "";
                Main.cpl_file_find("ath_swsy.slb", ref slideLibrary);
                slideDp.gdx().AddDisplayList(Main.gdxImageSld(weldID.ToString(), slideLibrary, 0, db));
                slideDp.zoomExtents();
            }
            // Konstruktion
            if (null != orig)
            {
                nRadio.Enabled = false;
                pRadio.Enabled = false;
            }
            else
            {
                nRadio.Enabled = true;
                nRadio.Checked = ("N" == constructionModeDef);
                pRadio.Enabled = true;
                pRadio.Checked = ("P" == constructionModeDef);
            }
            // Voreinstellung
            Object[] presetIds = new Object[0];
            Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*WELD*" }, ref presetIds);
            // Removing presets is possible only when at least one WELD preset entry exists.
            presetRemBtn.Enabled = presetIds.Length > 0;
            // Anzeige Oberflächenelement
            DataItem options = new DataItem();
            // COORD is passed to the preview only when a type id exists.
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
            m_defaults_is_running = false;
        }
        /// <summary>
        /// The three drawing radios store their DRAW letter (A, L or C) and rerun defaults, which
        /// switches the bulge and spacing boxes.
        /// </summary>
        private void arcRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("DRAW", "A");
            defaults();
        }
        private void lineRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("DRAW", "L");
            defaults();
        }
        private void crossRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("DRAW", "C");
            defaults();
        }
        /// <summary>
        /// Closes with return code 2, leaving the caller to act on the width request.
        /// </summary>
        private void zbBtn_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret = 2;
            Close();
        }
        private void bTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            // The variable starts as the stored B, so that value is what gets written back unless
            // getVal replaces it.
            double oldB = 0;
            _weldData.att_get("B", ref oldB);
            bTb.getVal(ref oldB);
            _weldData.att_set("B", oldB);
            defaults();
        }
        private void bgTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double oldBG = 0;
            _weldData.att_get("BG", ref oldBG);
            double newBG = 0;
            bgTb.getVal(ref newBG);
            // An entered bulge above 1 is rejected and the stored BG is kept. Example: 0.5 is
            // stored; 1.5 keeps the old value.
            oldBG = (newBG > 1 ? oldBG : newBG);
            _weldData.att_set("BG", oldBG);
            defaults();
        }
        private void aTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double oldA = 0;
            _weldData.att_get("A", ref oldA);
            aTb.getVal(ref oldA);
            _weldData.att_set("A", oldA);
            defaults();
        }
        private void dTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double oldD = 0;
            _weldData.att_get("D", ref oldD);
            dTb.getVal(ref oldD);
            _weldData.att_set("D", oldD);
            defaults();
        }
        /// <summary>
        /// The form is refilled only when the layer dialog reports true.
        /// </summary>
        private void layerBtn_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (layerBtn.openDlg("WELD")) defaults();
        }
        private void txtgenBtn_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            txtgenBtn.openDlg("WELD");
        }
        /// <summary>
        /// CONS changes here without rerunning defaults or the preview. image copies DRAW into the
        /// generator's CONS at its next run.
        /// </summary>
        private void nRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("CONS", "N");
        }
        private void pRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("CONS", "P");
        }
        /// <summary>
        /// This handler has no m_defaults_is_running check. It maps the tab to MODE and then runs
        /// defaults0 before defaults, so the type id is resolved again for the new mode.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == simpleTab)_weldData.att_set("MODE", "SIMPLE");
            else if (tabControl1.SelectedTab == qualifiedTab) _weldData.att_set("MODE", "QUALIFIED");
            else if (tabControl1.SelectedTab == adminTab) _weldData.att_set("MODE", "ADMIN");
            defaults0();
            defaults();
        }
        /// <summary>
        /// The order is stored only when the article dialog returns 1. An empty article number is
        /// stored as null.
        /// </summary>
        private void orderDefBtn2_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            DataItem db = _weldData.gen_from_cfg(true);
            if (MfcDlg.Article(db) == 1)
            {
                string art = "";
                Ath.objOrderGet(Main.objKey(db, 4), ref art);
                _weldData.att_set("ORDER", (art.Length > 0 ? art : null));
                orderLbl2.Text = art;
            }
        }

        /// <summary>
        /// The selected index is used as a position in the freshly read id list, whose order
        /// matches the combo items built in defaults0. The id is stored as an integer.
        /// </summary>
        private void swArtCb_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            Object[] ids = new Object[0];
            Main.cfgDir(new object[] { "*WLDS_DATA*", "WELD" }, ref ids);
            int index = swArtCb.SelectedIndex;
            string id = "";
            if (ids.Length > 0) id = (string)ids[index];
            _weldData.att_set("ID", Convert.ToInt32(id));
            defaults();
        }

        /// <summary>
        /// Only S and the preview change here. L, E and the other derived values are not recomputed
        /// until defaults runs again.
        /// </summary>
        private void sTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double weldS = 0;
            _weldData.att_get("S", ref weldS);
            double newS = weldS;
            sTb.getVal(ref newS);
            _weldData.att_set("S", newS);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }
        /// <summary>
        /// SA is stored as true for a, and removed for z. defaults reads a missing SA as false.
        /// </summary>
        private void saRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_set("SA", true);
            zLbl.Text = "a";
        }
        private void szRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            _weldData.att_remove("SA");
            zLbl.Text = "z";
        }
        /// <summary>
        /// Every attribute key named in the type's BREAK list is set to ten times S when checked,
        /// or removed when unchecked. Example: BREAK {L, E} with S 4 sets L and E to 40, and
        /// defaults then sees breakFlag true.
        /// </summary>
        private void breakChk_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            int weldID = 0;
            _weldData.att_get("ID", ref weldID);
            double weldS = 0;
            _weldData.att_get("S", ref weldS);
            string[] ae = new string[0];
            string oneWeldItem = "";
            if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref oneWeldItem)) ae = new string[] { oneWeldItem };
            else Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref ae);
            foreach (string type in ae)
            {
                if (breakChk.Checked) _weldData.att_set(type, 10 * weldS);
                else _weldData.att_remove(type);
            }
            defaults();
        }
        private void lTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double weldL = 0;
            _weldData.att_get("L", ref weldL);
            double newL = weldL;
            lTb.getVal(ref newL);
            double weldS = 0;
            _weldData.att_get("S", ref weldS);
            // Length cannot fall below S. Example: S 4 and an entry of 3 stores 4, and the box
            // shows 4.
            newL = Math.Max(newL, weldS);
            lTb.setVal(newL);
            _weldData.att_set("L", newL);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }
        private void eTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_defaults_is_running) return;
            double weldE = 0;
            _weldData.att_get("E", ref weldE);
            double newE = weldE;
            eTb.getVal(ref newE);
            double weldS = 0;
            _weldData.att_get("S", ref weldS);
            // Spacing is clamped to at least S in the same way as the length, then written back to
            // the box and stored.
            newE = Math.Max(newE, weldS);
            eTb.setVal(newE);
            _weldData.att_set("E", newE);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }
        /// <summary>
        /// The three alignment radios store S, C or E in ALI and redraw only the preview.
        /// </summary>
        private void startRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            _weldData.att_set("ALI", "S");
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }
        private void centerRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            _weldData.att_set("ALI", "C");
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }
        private void endRadio_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            _weldData.att_set("ALI", "E");
            DataItem options = new DataItem();
            if (hasWeldId) options.set("COORD", 1);
            image(_weldData.gen_from_cfg(true), options);
        }

        private void orderDefBtn_Click(System.Object sender, System.EventArgs e)
        {
            if (m_defaults_is_running) return;
            DataItem db = _weldData.gen_from_cfg(true);
            if (MfcDlg.Article(db) == 1)
            {
                string art = "";
                Ath.objOrderGet(Main.objKey(db, 4), ref art);
                _weldData.att_set("ORDER", (art.Length > 0 ? art : null));
                orderLbl.Text = art;
            }
        }
        /// <summary>
        /// Closes with return code 3 for the caller's object pick, without checking
        /// m_defaults_is_running.
        /// </summary>
        private void objectBtn_Click(System.Object sender, System.EventArgs e)
        {
            m_ret = 3;
            Close();
        }

        private void presetBtn_Click(System.Object sender, System.EventArgs e)
        {
            // The preset is saved from the current generator data, and defaults then enables
            // presetRemBtn.
            Ath.ObjPresetSave("WELD", _weldData.gen_from_cfg(true));
            defaults();
        }

        private void presetRemBtn_Click(System.Object sender, System.EventArgs e)
        {
            // The message appears only when ObjPresetRem returns 1. defaults runs in every case to
            // refresh the button state.
            if (Ath.ObjPresetRem("WELD") == 1)
            {
                string msg = Main.getMsg("ATH_DCL_HLBZ_079", "Schweißnaht");
                msg += "\n" + Main.getMsg("ATH_ELEM_049", "Voreinstellungen entfernt");
                MessageBox.Show(msg, "ATHENA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            defaults();
        }

        private void resetBtn_Click(System.Object sender, System.EventArgs e)
        {
            _weldData.att_reset();
            int weldID = 0;
            // After the reset, MODE becomes QUALIFIED if an ID survived and SIMPLE otherwise.
            _weldData.att_set("MODE", _weldData.att_get("ID", ref weldID) ? "QUALIFIED" : "SIMPLE");
            defaults();
        }

        // Image Methode
        private void image(DataItem gen, DataItem parm)
        {
            // Anzeige Oberflächenelement
            imgDp.gdx().clear();
            // Redraws the main preview from generator data gen: it reads CMODE and MTX from parm
            // (identity when MTX is missing), adds the vertex list from objWeldCalcVl and ORIENT
            // to gen, then hands gen with a CMODE/MTX item to gdx_image_obj.
            int cMode = 0;
            parm.get("CMODE", ref cMode);
            Matrix3d mtx = new Matrix3d();
            if (!parm.get("MTX", ref mtx)) mtx = mtx.setToIdentity();
            int color = -1;
            double weldB = 0;
            gen.get("B", ref weldB);
            VertexArray vl = objWeldCalcVl();
            int[] orient = new int[] { 0 };
            gen.set("VL", vl);
            gen.set("ORIENT", orient);

            string drawMethod = "";
            // DRAW is copied into the generator's CONS, so the preview follows the drawing type
            // rather than the CONS stored in _weldData.
            if (gen.get("DRAW", ref drawMethod)) gen.set("CONS", drawMethod);
            if (color != -1)
            {
                uint flags = 1280;
                imgDp.gdx().imageVl((int[])null, flags, vl, new Color(), mtx);
            }
            gen.set("VL", vl);
            DataItem db = new DataItem();
            db.set("CMODE", cMode);
            db.set("MTX", mtx);
            imgDp.gdx().AddDisplayList(Main.gdx_image_obj(gen, db));
            imgDp.zoomExtents();
        }
        /// <summary>
        /// Builds the preview path: one vertex from the origin along X whose length scales with the
        /// seam's extent. It repeats the L and E fallbacks from defaults but not their removal
        /// rules.
        /// </summary>
        private VertexArray objWeldCalcVl()
        {
            double weldB = 0;
            _weldData.att_get("B", ref weldB);
            double weldBG = 0;
            _weldData.att_get("BG", ref weldBG);
            double weldD = 0;
            _weldData.att_get("D", ref weldD);
            double weldA = 0;
            _weldData.att_get("A", ref weldA);
            string constructionModeDef = "";
            _weldData.att_get("CONS", ref constructionModeDef);
            int weldID = 0;
            bool hasWeldId = _weldData.att_get("ID", ref weldID);
            double wOffset = 0;
            if (hasWeldId)
            {
                String[] weldRequired = new String[0];
                string weldOne = "";
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "REQUIRED" }, ref weldOne))
                {
                    weldRequired = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "REQUIRED" }, ref weldRequired);
                }
                String[] weldAllowed = new String[0];
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "ALLOWED" }, ref weldOne))
                {
                    weldAllowed = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "ALLOWED" }, ref weldAllowed);
                }
                String[] weldBreak = new String[0];
                if (Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref weldOne))
                {
                    weldBreak = new string[] { weldOne };
                }
                else
                {
                    Main.cfgGet(new object[] { "*WLDS_DATA*", "WELD", weldID.ToString(), "BREAK" }, ref weldBreak);
                }
                double weldS = 0;
                _weldData.att_get("S", ref weldS);
                double weldL = -1;
                _weldData.att_get("L", ref weldL);
                if (-1 == weldL && -1 < Array.IndexOf(weldAllowed, "L")) weldL = weldS;
                double weldE = -1;
                _weldData.att_get("E", ref weldE);
                if (-1 == weldE && -1 < Array.IndexOf(weldRequired, "E")) weldE = 10 * weldS;
                bool breakFlag = -1 != weldL && -1 != weldE && 0 < weldBreak.Length;
                bool endFlag = -1 < Array.IndexOf(weldRequired, "E") && 0 == weldBreak.Length;
                // Example: end-distance seam with E 40, no L and B 5 gives 2.2 × 45 = 99. Broken
                // seam with E 40 and L 20 gives 2.2 × 60 = 132. Otherwise, and with no type id, B
                // 5 gives 8 × 5 = 40.
                if (endFlag)
                {
                    wOffset = 2.2 * (weldE + (weldL != -1 ? weldL : weldB));
                }
                else if (breakFlag)
                {
                    // rel. abgesetzter Bereich
                    wOffset = 2.2 * (weldE + weldL);
                }
                else
                {
                    // rel. 2d dargestellte Schweißnaht
                    wOffset = 8 * weldB;
                }
            }
            else
            {
                // defaults
                wOffset = 8 * weldB;
            }
            // The vertex array holds this single segment, which the preview draws along.
            Vertex vtx = new Vertex(new Point3d(0, 0, 0), new Point3d(wOffset, 0, 0));
            return new VertexArray(vtx);
        }
    }
}
