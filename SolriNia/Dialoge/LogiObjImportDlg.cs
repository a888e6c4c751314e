/*
 * Shows the offer objects found in the drawing dictionary and, for the chosen one, splits its
 * ELEVATION entries into selectable, already placed and not insertable lists. It also stores the
 * user's choices in the config under "*LOGI_ELEM_IMPORT*" and "*LOGI_ELEM*": the object, the
 * selected positions, the arrangement and the view. Every control event goes to
 * ath_logi_elem_import_action, which writes the config and, for list changes, calls
 * ath_logi_elem_import_defaults. That method redraws every control from the config and the
 * drawing, and its m_defaults_is_running flag makes the events it raises return early. An entry's
 * category is read from its XREC object (XML key, BLOB key, non-empty BOUNDS) and its INSERT
 * references. The static purge runs over the LOGI_ELEVATION and LOGI_OFFER dictionary objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
    /// <summary>
    /// Apart from the re-entry flags and the m_ret value set on import, the dialog keeps no
    /// selection state in fields: everything shown is rebuilt from the config, so reopening the
    /// dialog restores the last choices.
    /// </summary>
    public class LogiObjImportDlg : CplForm
    {
        private Label lbl_object;
        /// <summary>
        /// Row i of lb_object shows object_usable[i] from ath_logi_object_usable(true); the action
        /// uses a row index directly as an index into that array.
        /// </summary>
        private ListBox lb_object;
        private Label lbl_elevation;
        /// <summary>
        /// MultiExtended selection; rows follow elevation_all in ascending key order, so a row
        /// index maps to a key through that array.
        /// </summary>
        private ListBox lb_elevation;
        private Label lbl_used;
        /// <summary>
        /// lb_used and lb_unusable are filled for display; their selection events reach branches
        /// that do nothing.
        /// </summary>
        private ListBox lb_used;
        private Label lbl_unusable;
        private ListBox lb_unusable;
        private Button btn_import;
        private GroupBox gb9;
        /// <summary>
        /// Hosted inside gb9; its child controls get their texts through the composed keys in
        /// setRscMAP.
        /// </summary>
        private SolriNia.Controls.AthLogiElemSettingCtrl athLogiElemSettingCtrl1;
        private GroupBox gb7;
        private RadioButton radio_ver;
        private RadioButton radio_hor;
        private RadioButton radio_single;
        private GroupBox gb8;
        private RadioButton radio_view1;
        private RadioButton radio_view0;
        private Button btn_purge;
        //---------------------------------------------------------------------------
        //---------------------------------------------------------------------------
        bool m_action_is_running = false;
        /// <summary>
        /// Stays null because InitializeComponent adds nothing to a container; Dispose checks for
        /// null before using it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        //---------------------------------------------------------------------------
        public LogiObjImportDlg(IntPtr hWndParent)
        {
            // The controls must exist before do_image is assigned to the settings control below.
            InitializeComponent();
            // The flag belongs to the base class and is set only after the designer code has built
            // every control.
            m_isInitialized = true;

            // The settings control is used here without its preview image.
            athLogiElemSettingCtrl1.do_image = false;
        }
        //---------------------------------------------------------------------------
        public override void DlgInit()
        {
            // Each text here and in the maps is given as a resource key paired with a literal
            // text.
            setFormText("ATH_LOGI_137", "Import LogiKal-Projekt");

            // m_bez names this dialog for the base class.
            m_helpFile = "ATH_LOGI";
            m_helpTopic = "ath_logi_elem_import";
            m_bez = "LOGI_OBJ_IMPORT";

            // setRscMAP ends by applying the texts with upd, so the labels are set before any list
            // content is loaded.
            setRscMAP();
            setHelpMAP();

            // default settings
            ath_logi_elem_import_defaults();
            // The settings control fills its own values after this dialog's lists.
            athLogiElemSettingCtrl1.ath_logi_elem_setting_defaults();
        }
        //---------------------------------------------------------------------------
        void setRscMAP()
        {
            // Buttons
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Fenster
            RSC_MAP.Add(new CtrlResourceItem(lbl_object.Name, "ATH_LOGI_138", "Importierte Projekte"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_elevation.Name, "ATH_LOGI_118", "Positionen"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_used.Name, "ATH_LOGI_139", "Bereits eingefügt"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_unusable.Name, "ATH_LOGI_120", "Einfügen nicht möglich"));
            RSC_MAP.Add(new CtrlResourceItem(btn_import.Name, "ATH_LOGI_121", "Weiteres Projekt importieren"));
            RSC_MAP.Add(new CtrlResourceItem(btn_purge.Name, "ATH_CS_LOGI_003", "Bereinigen"));
            RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_LOGI_122", "Anordnung"));
            RSC_MAP.Add(new CtrlResourceItem(radio_single.Name, "ATH_LOGI_123", "Einzeln"));
            RSC_MAP.Add(new CtrlResourceItem(radio_hor.Name, "ATH_LOGI_124", "Reihe horizontal"));
            RSC_MAP.Add(new CtrlResourceItem(radio_ver.Name, "ATH_LOGI_125", "Reihe vertikal"));
            RSC_MAP.Add(new CtrlResourceItem(gb8.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));
            RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_LOGI_126", "Einstellungen"));

            // The settings control's child controls are addressed by the composed key
            // "AthLogiElemSettingCtrl_" plus the child's name, not by Name property.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb3", "ATH_LOGI_025", "Erzeugen"));
            // radio_2D uses the same key, ATH_DCL_DRAW_002, as gb8, so both controls show the same
            // text.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_2D", "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_radio_3D", "ATH_DCL_ST3D_176", "Volumenkörper"));

            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb4", "ATH_LOGI_041", "Darstellen"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_symbol", "ATH_LOGI_026", "Symbol"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb5", "ATH_LOGI_114", "Bemaßung"));
            // chk_is_dim and chk_is_elem_label share ATH_LOGI_085, and lbl4 to lbl6 repeat the
            // keys of lbl1 to lbl3 for the second group.
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_dim", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl1", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl2", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl3", "ATH_LOGI_129", "Layer"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_gb6", "ATH_LOGI_115", "Beschriftung"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_elem_label", "ATH_LOGI_085", "Element"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_panel_label", "ATH_LOGI_116", "Einsätze"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_chk_is_bar_label", "ATH_CS_LOGI_001", "Stäbe"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl4", "ATH_LOGI_127", "Bemaßungsstil"));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl5", "ATH_LOGI_128", "Texthöhe eff."));
            RSC_MAP.Add(new CtrlResourceItem("AthLogiElemSettingCtrl_lbl6", "ATH_LOGI_129", "Layer"));

            // Applies the texts in RSC_MAP to the controls after all entries have been added.
            upd("RSC", Controls);
        }
        //---------------------------------------------------------------------------
        void setHelpMAP()
        {
            // Only the three base buttons get help entries; no other control of this dialog is
            // added to HLP_MAP.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        //---------------------------------------------------------------------------
        private void lb_object_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SELECT
            ath_logi_elem_import_action("object");
        }
        //---------------------------------------------------------------------------
        private void btn_purge_Click(object sender, EventArgs e)
        {
            // The purge branch works on the drawing dictionaries and then redraws the lists from
            // what is left.
            ath_logi_elem_import_action("purge");
        }
        //---------------------------------------------------------------------------
        private void lb_elevation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the action itself is re-selecting rows, otherwise each SetSelected
            // call would start the action again.
            if (m_action_is_running == false)
                ath_logi_elem_import_action("elevation");
        }
        //---------------------------------------------------------------------------
        private void lb_used_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The "used" and "unusable" keys reach empty branches, so selecting in these lists
            // changes nothing.
            ath_logi_elem_import_action("used");
        }
        //---------------------------------------------------------------------------
        private void lb_unusable_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("unusable");
        }
        //---------------------------------------------------------------------------
        private void btn_import_Click(object sender, EventArgs e)
        {
            // The import branch sets m_ret to 2 before Close, so the value is already in place
            // when the form closes.
            ath_logi_elem_import_action("import");
        }
        //---------------------------------------------------------------------------
        private void radio_single_Click(object sender, EventArgs e)
        {
            // The arrangement handlers only store the new value; no refresh follows, since the
            // clicked radio already shows it.
            ath_logi_elem_import_action("single");
        }
        //---------------------------------------------------------------------------
        private void radio_hor_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("hor");
        }
        //---------------------------------------------------------------------------
        private void radio_ver_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("ver");
        }
        //---------------------------------------------------------------------------
        private void radio_view0_Click(object sender, EventArgs e)
        {
            // The view radios are wired to CheckedChanged, so these handlers run on every change
            // of Checked. That includes the changes made by the refresh, which the action ignores
            // while m_defaults_is_running is set.
            ath_logi_elem_import_action("view0");
        }
        //---------------------------------------------------------------------------
        private void radio_view1_Click(object sender, EventArgs e)
        {
            ath_logi_elem_import_action("view1");
        }
        //---------------------------------------------------------------------------
        void ath_logi_elem_import_action(string key)
        {
            // Abbruch?
            if (m_defaults_is_running)
                return;


            Ename[] object_usable;
            // A fresh Ename is the value kept when no OBJECT entry is stored in the config.
            Ename object_ename = new Ename();

            int[] elevation_all;

            // The usable object list and elevation_all are rebuilt from the drawing on every
            // action, so row indices are resolved against the same order that
            // ath_logi_elem_import_defaults used to fill the lists.
            object_usable = ath_logi_object_usable(true);
            // cfgGet fills object_ename by reference; its bool result is not used here, unlike in
            // ath_logi_elem_import_defaults.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
            // A stored object that is no longer usable falls back to the first usable one,
            // matching the choice made in ath_logi_elem_import_defaults; with no usable objects
            // the stored value is kept.
            if (!CplArray.Contains(object_usable, object_ename) && object_usable.Length > 0)
                object_ename = object_usable[0];

            // Category 3 gives the selectable keys, sorted ascending, the same list the refresh
            // uses for the lb_elevation rows.
            elevation_all = ath_logi_object_elevation_usable(object_ename, 3);


            // LIST CONTENT
            if (key == "object")
            {
                int index = -1;

                // SelectedIndex is -1 when no row is selected; then a default Ename is stored, and
                // the refresh replaces it with the first usable object if usable objects exist.
                index = lb_object.SelectedIndex;

                Ename ename = new Ename();

                // index is a row of lb_object, and the rows were filled in object_usable order, so
                // the same position addresses the same object.
                if (index != -1)
                    ename = object_usable[index];

                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ename);
                // The elevation selection belongs to the previous object, so it is cleared;
                // ath_logi_elem_import_defaults then selects all positions of the new object.
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, null);

                // The refresh redraws every list from the updated config.
                ath_logi_elem_import_defaults();
            }


            // PURGE ALL
            else if (key == "purge")
            {
                purge();

                // After purging no offers are left, so the refresh empties and disables the lists
                // and OK.
                ath_logi_elem_import_defaults();
            }


            // ELEV
            else if (key == "elevation")
            {
                // Listbox indices are row positions, not elevation keys; they are mapped through
                // elevation_all, which is sorted ascending in the same order as the rows. Example:
                // elevation_all {3, 7, 12} with rows 0 and 2 selected stores {3, 12}.
                int[] elevation = new int[lb_elevation.SelectedIndices.Count];
                // The row indices are copied in the order the collection lists them, which is why
                // the keys built from them are sorted afterwards.
                lb_elevation.SelectedIndices.CopyTo(elevation, 0);

                // Starts empty and grows by one key per selected row; with no rows selected it
                // stays empty, and the refresh then treats the selection as all positions.
                int[] elevation_selected = new int[0];
                foreach (int i in elevation)
                    elevation_selected = CplArray.Append(elevation_selected, elevation_all[i]);

                // Stored sorted ascending.
                Array.Sort(elevation_selected);


                // Listbox multi selection
                m_action_is_running = true;

                foreach (int i in elevation)
                    lb_elevation.SetSelected(i, true);

                // The flag must be cleared before the refresh so that later user clicks reach the
                // action again.
                m_action_is_running = false;


                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, elevation_selected);

                // The refresh clears and re-selects the listbox with its flag set, so the
                // selection shown matches the stored one.
                ath_logi_elem_import_defaults();
            }


            // USED
            else if (key == "used")
            {
               // nix
            }


            // UNUSABLE
            else if (key == "unusable")
            {
               // nix
            }


            // IMPORT
            else if (key == "import")
            {

                // config
                m_ret = 2;

                // close
                Close();
            }


            // RADIO SINGLE
            else if (key == "single")
            {
                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "SINGLE");
            }


            // RADIO HOR
            else if (key == "hor")
            {
                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "HOR");
            }


            // RADIO VER
            else if (key == "ver")
            {
                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, "VER");
            }

            // RADIO VIEW0
            else if (key == "view0")
            {
                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 0);
            }


            // RADIO VIEW1
            else if (key == "view1")
            {
                // config
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "VIEW" }, 1);
            }
        }
        //---------------------------------------------------------------------------
        void ath_logi_elem_import_defaults()
        {
            // Setting SelectedIndex, SetSelected and Checked below raises the control events;
            // ath_logi_elem_import_action returns at once while this flag is set, so filling the
            // dialog never writes back to the config.
            m_defaults_is_running = true;


            Ename[] object_usable;
            Ename object_ename = new Ename();
            // When false, the list of objects, the positions and OK are disabled further below.
            bool ret;
            // Starts as an unopened pointer and is replaced by an opened one only when ret is
            // true; the close at the end follows the same condition.
            DtaFilePointer object_fp;

            int[] elevation_all;
            int[] elevation_select;
            int[] elevation_used;
            int[] elevation_unusable;

            string arrange;

            // USED AND UNUSABLE MASSBILD-ELEMENT
            object_usable = ath_logi_object_usable(true);
            // ret stays false only when no object is stored and none is usable; the object list,
            // the positions and OK are then disabled.
            ret = Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, ref object_ename);
            // Same fallback as in the action. Example: the stored object X with usable objects {A,
            // B} gives A, and ret becomes true.
            if (!CplArray.Contains(object_usable, object_ename) && object_usable.Length > 0)
            {
                object_ename = object_usable[0];
                ret = true;
            }

            object_fp = new DtaFilePointer();
            if (ret)
                object_fp = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, object_ename, null);

            // The three categories come from separate passes over the same ELEVATION keys, each
            // opening the object again.
            elevation_all = ath_logi_object_elevation_usable(object_ename, 3);
            elevation_select = new int[0];
            // Starts empty, so a missing ELEV entry means no stored selection and leads to all
            // positions being selected below.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, ref elevation_select);
            // The used and unusable lists are for display and are not filtered by the stored
            // selection.
            elevation_used = ath_logi_object_elevation_usable(object_ename, 2);
            elevation_unusable = ath_logi_object_elevation_usable(object_ename, 1);


            // ARRANGE
            arrange = "SINGLE";
            // arrange keeps "SINGLE" and view keeps 0 when the config has no value for them.
            Main.cfgGet(new object[] { "*LOGI_ELEM_IMPORT*", "ARRANGE" }, ref arrange);

            // VIEW
            int view = 0;
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "VIEW" }, ref view);


            // check selected
            for (int i = elevation_select.Length - 1; i >= 0; i--)
            {
                // The backwards loop keeps the indices valid while RemoveAt shifts later items.
                // Example: the selection {3, 9, 12} with elevation_all {3, 12} drops 9 and leaves
                // {3, 12}.
                if (!CplArray.Contains(elevation_all, elevation_select[i]))
                    elevation_select = CplArray.RemoveAt(elevation_select, i);
            }

            // An empty selection means all positions are selected, so a newly chosen object starts
            // fully selected; if elevation_all is empty too, null is stored below.
            elevation_select = elevation_select.Length == 0 ? elevation_all : elevation_select;

            // config
            Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "OBJECT" }, object_ename);
            // The cleaned object and selection are written back so the config always matches what
            // the lists show.
            Main.cfgSet(new object[] { "*LOGI_ELEM_IMPORT*", "ELEV" }, (elevation_select.Length > 0 ? elevation_select : null));
            // Massbild
            lb_object.Items.Clear();
            // index stays -1 when the chosen object is not in the list, and then no row is
            // selected.
            int index = -1;
            for (int i = 0; i < object_usable.Length; i++)
            {
                // Row i shows object_usable[i]; ath_logi_elem_import_action relies on this
                // correspondence when it maps a row back to an object.
                lb_object.Items.Add(LogiOfferRestoreDlg.ath_logi_object_txt(object_usable[i]));

                // Compares against object_ename after the fallback, so the object that replaced an
                // unusable one is the row that gets selected.
                if (object_ename.Equals(object_usable[i]))
                    index = i;
            }

            // The list is filled even when ret is false, but then it stays disabled and nothing is
            // selected.
            if (ret)
            {
                lb_object.Enabled = true;

                if (index != -1)
                    lb_object.SelectedIndex = index;
            }
            else
            {
                lb_object.Enabled = false;
            }



            // Row of elevation_used selected
            int[] elevation_row = new int[0];

            // Positions
            lb_elevation.Items.Clear();
            for (int i = 0; i < elevation_all.Length; i++)
            {
                int nbr = 0;
                // NBR, NAME and LABEL are read per key from the ELEVATION entry of the open
                // object; each keeps its initial 0 or "" if lobjGet does not set it.
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_all[i], "NBR" }, ref nbr);

                string name = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_all[i], "NAME" }, ref name);

                string label = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_all[i], "LABEL" }, ref label);

                // Tab-separated columns: count with an "x" suffix, name, label. Example: NBR 2,
                // NAME "Door", LABEL "A" gives "2x\tDoor\tA".
                lb_elevation.Items.Add(nbr + "x" + "\t"
                                     + name + "\t"
                                     + label);

                // Records the row of each selected key; because rows follow elevation_all, the row
                // equals the key's index there.
                if (CplArray.Contains(elevation_select, elevation_all[i]))
                    elevation_row = CplArray.Append(elevation_row, CplArray.IndexOf(elevation_all, elevation_all[i]));
            }

            // Listbox multi selection
            if (elevation_all.Length > 0)
            {
                // The old rows are gone after Items.Clear, but the selection is reset before the
                // stored rows are marked again.
                lb_elevation.SelectedItems.Clear();

                // Uses the rows recorded above; each SetSelected raises SelectedIndexChanged,
                // which the action ignores while m_defaults_is_running is set.
                foreach (int i in elevation_row)
                    lb_elevation.SetSelected(i, true);

                // With no selectable positions the list is disabled, and OK is disabled as well
                // further below.
                lb_elevation.Enabled = true;
            }
            else
            {
                lb_elevation.Enabled = false;
            }



            // Already used
            lb_used.Items.Clear();
            // Same row format as the positions list, but with no selection, since these rows are
            // for display.
            for (int i = 0; i < elevation_used.Length; i++)
            {
                int nbr = 0;
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_used[i], "NBR" }, ref nbr);

                string name = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_used[i], "NAME" }, ref name);

                string label = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_used[i], "LABEL" }, ref label);

                lb_used.Items.Add(nbr + "x" + "\t"
                                + name + "\t"
                                + label);
            }

            // Enabled only when there are entries; the same rule is used for lb_unusable.
            lb_used.Enabled = elevation_used.Length > 0 ? true : false;




            // Unusable
            lb_unusable.Items.Clear();
            for (int i = 0; i < elevation_unusable.Length; i++)
            {
                int nbr = 0;
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_unusable[i], "NBR" }, ref nbr);

                string name = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_unusable[i], "NAME" }, ref name);

                string label = "";
                object_fp.lobjGet(new object[] { "ELEVATION", elevation_unusable[i], "LABEL" }, ref label);

                lb_unusable.Items.Add(nbr + "x" + "\t"
                                    + name + "\t"
                                    + label);
            }

            lb_unusable.Enabled = elevation_unusable.Length > 0 ? true : false;



            // Arrange
            radio_single.Checked = false;
            // All three radios are cleared first, so a stored value other than SINGLE, HOR or VER
            // leaves none of them checked.
            radio_hor.Checked = false;
            radio_ver.Checked = false;

            if (arrange == "SINGLE")
                radio_single.Checked = true;

            else if (arrange == "HOR")
                radio_hor.Checked = true;

            else if (arrange == "VER")
                radio_ver.Checked = true;


            // View
            radio_view0.Checked = false;
            // Both are cleared first so that exactly one is checked after the branch below.
            radio_view1.Checked = false;

            // Any stored value other than 1 shows the inner view.
            if (view == 1)
            {
                radio_view1.Checked = true;
            }
            else
            {
                radio_view0.Checked = true;
            }


            // OK-Button
            btn_OK.Enabled = ret && elevation_all.Length > 0 ? true : false;


            // The file pointer is only opened, and so only closed, when an object was chosen.
            if (ret)
                DtaFilePointer.close(ref object_fp);


            // Cleared last, so the events raised by every assignment above are ignored.
            m_defaults_is_running = false;
        }
        //---------------------------------------------------------------------------
        Ename[] ath_logi_object_usable(bool all)
        {
            // Collects each LOGI_OFFER dictionary object that has at least one qualifying
            // ELEVATION entry. With all true, an entry qualifies once its XREC has an XML key;
            // otherwise it also needs a BLOB key, non-empty BOUNDS and no INSERT reference that
            // still resolves to a type.
            Ename[] enames = new Ename[0];

            Ename dict_ename = new Ename();
            // Each key of the LOGI_OFFER dictionary is resolved to its object inside the loop.
            string[] offer_dict_key_arr = Main.dictDir("LOGI_OFFER");

            // Check all LogiOffer
            foreach (string key in offer_dict_key_arr)
            {
                dict_ename = Main.dictObj(new string[] { "LOGI_OFFER", key });

                DtaFilePointer object_fp = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, dict_ename, null);

                bool usable = false;

                DataKey datakey = new DataKey();
                datakey.set("ELEVATION");
                // When the object cannot be opened, usable stays false and the object is not
                // added.
                if (object_fp != null)
                {
                    DataItem dataitem = object_fp.get(datakey);

                    // keys stays empty when the ELEVATION item is missing, so the object is not
                    // usable.
                    object[] keys = new object[0];
                    if (dataitem != null)
                        dataitem.getKeyList(ref keys);
                    // Empty keys are removed before the keys are iterated.
                    keys = CplArray.Remove(keys, "");

                    for (int i = 0; i < keys.Length; i++)
                    {
                        bool massbild_elem = false;
                        bool solid = false;

                        // XREC
                        Ename xrec = new Ename();
                        // Entries without a readable XREC reference leave usable unchanged.
                        if (object_fp.get(new object[] { "ELEVATION", keys[i], "XREC" }, ref xrec))
                        {
                            object[] xrec_keys = new object[0];
                            // xrec_keys stays empty when the XREC object cannot be opened, which
                            // makes massbild_elem and solid false.
                            DtaFilePointer xrec_fp = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, xrec, null);
                            if (xrec_fp != null)
                            {
                                DataItem xrec_dataitem = xrec_fp.get(null);
                                if (xrec_dataitem != null)
                                    xrec_dataitem.getKeyList(ref xrec_keys);
                                xrec_keys = CplArray.Remove(xrec_keys, "");
                            }
                            // An XML key marks the entry, and a BLOB key is also needed for the
                            // stricter check.
                            massbild_elem = CplArray.Contains(xrec_keys, "XML");
                            solid = CplArray.Contains(xrec_keys, "BLOB");


                            // VIEW
                            Ename[] view = new Ename[0];
                            object_fp.get(new object[] { "ELEVATION", keys[i], "INSERT" }, ref view);
                            // Runs backwards so RemoveAt keeps the remaining indices valid;
                            // references whose object type cannot be read no longer count as
                            // placed.
                            for (int j = view.Length - 1; j >= 0; j--)
                            {
                                string type = "";
                                if (!Main.objectType(view[j], ref type))
                                    view = CplArray.RemoveAt(view, j);
                            }
                            // true when at least one referenced object still resolves to a type,
                            // which excludes the entry from the stricter check.
                            bool view0 = view.Length > 0;

                            // Bounds
                            VertexArray bounds = new VertexArray();
                            if (xrec_fp != null)
                            {
                                // bounds stays empty when the XREC object could not be opened, so
                                // bounds.len() is 0 and the stricter check fails.
                                xrec_fp.get("BOUNDS", ref bounds);

                                DtaFilePointer.close(ref xrec_fp);
                            }


                            // Used?
                            usable = usable || (all && massbild_elem) || (massbild_elem && solid && bounds.len() > 0 && !view0);
                        }
                    }

                    // usable is ORed across the entries, so one qualifying entry is enough.
                    // Example: with all false, one entry with XML, BLOB, bounds and no live
                    // inserts makes the object usable even if every other entry fails.
                    if (usable)
                        enames = CplArray.Append(enames, dict_ename);
                }

                DtaFilePointer.close(ref object_fp);
            }

            // Objects keep the order of the dictionary keys, and that order also defines the rows
            // of lb_object.
            return enames;
        }
        //---------------------------------------------------------------------------
        int[] ath_logi_object_elevation_usable(Ename obj_ename, int code)
        {
            // Returns the sorted int keys of the object's ELEVATION entries that fall in the
            // category given by code. Keys without a readable XREC are left out of every category,
            // and a code other than 1 to 3 returns each key that has one.
            int[] elevation = new int[0];

            // A null object gives null, not an empty array.
            if (obj_ename == null)
                return null;


            DtaFilePointer OBJ_FP = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, obj_ename, null);
            // An object that cannot be opened gives an empty array.
            if (OBJ_FP == null)
                return elevation;

            DataItem dataitem = OBJ_FP.get("ELEVATION");
            object[] keys = new object[0];
            if (dataitem != null)
                dataitem.getKeyList(ref keys);
            // Empty keys are dropped before each key is cast to int below.
            keys = CplArray.Remove(keys, "");

            for (int i = 0; i < keys.Length; i++)
            {
                bool massbild_elem = false;
                bool solid = false;

                // XREC
                Ename xrec = new Ename();
                if (OBJ_FP.get(new object[] { "ELEVATION", keys[i], "XREC" }, ref xrec))
                {
                    var xrec_keys = new object[0];
                    // As in ath_logi_object_usable, an XREC object that cannot be opened leaves
                    // the key list empty and the bounds empty.
                    DtaFilePointer xrec_fp = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, xrec, null);
                    if (xrec_fp != null)
                    {
                        DataItem xrec_dataitem = xrec_fp.get(null);
                        if (xrec_dataitem != null)
                            xrec_dataitem.getKeyList(ref xrec_keys);
                        xrec_keys = CplArray.Remove(xrec_keys, "");
                    }
                    massbild_elem = CplArray.Contains(xrec_keys, "XML");
                    solid = CplArray.Contains(xrec_keys, "BLOB");


                    // Bounds
                    VertexArray bounds = new VertexArray();
                    if (xrec_fp != null)
                    {
                        xrec_fp.get("BOUNDS", ref bounds);

                        DtaFilePointer.close(ref xrec_fp);
                    }


                    Ename[] view = new Ename[0];
                    // Unlike ath_logi_object_usable, the entry counts as placed as soon as an
                    // INSERT entry can be read, whether or not the referenced objects still exist.
                    bool view0 = OBJ_FP.get(new object[] { "ELEVATION", keys[i], "INSERT" }, ref view);


                    // Categories 3 and 2 both need a complete entry and differ only in placement;
                    // 1 ignores placement, so one key is never in both 3 and 2.
                    if (code == 3) // ALL
                    {
                        // Example: an entry with XML and BLOB keys, non-empty BOUNDS and no
                        // readable INSERT falls in 3; the same entry with INSERT falls in 2; an
                        // entry lacking BLOB falls in 1.
                        if (massbild_elem && solid && bounds.len() > 0 && !view0)
                            elevation = CplArray.InsertAt(elevation, 0, (int)keys[i]);
                    }
                    else if (code == 2) // USED
                    {
                        if (massbild_elem && solid && bounds.len() > 0 && view0)
                            elevation = CplArray.InsertAt(elevation, 0, (int)keys[i]);
                    }
                    else if (code == 1) // UNUSABLE
                    {
                        if (!massbild_elem || !solid || bounds.len() == 0)
                            elevation = CplArray.InsertAt(elevation, 0, (int)keys[i]);
                    }
                    else
                    {
                        // Each branch casts the key with (int), so the ELEVATION keys must be
                        // stored as boxed int values.
                        elevation = CplArray.InsertAt(elevation, 0, (int)keys[i]);
                    }
                }
            }
            // Closed only after all keys have been checked, because every pass reads XREC and
            // INSERT through this pointer.
            DtaFilePointer.close(ref OBJ_FP);



            // Sort
            Array.Sort(elevation);
            // InsertAt at the front builds the array in reverse key order; the Sort above restores
            // ascending order, which the row mapping in the dialog depends on.
            return elevation;
        }
        //---------------------------------------------------------------------------
        public static void purge()
        {
            // Calls set(null, null) on every object of the LOGI_ELEVATION dictionary and then on
            // every object of the LOGI_OFFER dictionary, closing each pointer after the call.
            Ename[] dict = new Ename[0];

            // Purge all LogiElevation
            dict = Main.objDictDir("LOGI_ELEVATION");
            foreach (Ename massbild_object_elem_dict_obj in dict)
            {
                // Each object is opened read-write, so the set call below can write to it.
                DtaFilePointer massbild_FP = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, massbild_object_elem_dict_obj, null);

                // Purge
                massbild_FP.set(null, null);


                DtaFilePointer.close(ref massbild_FP);
            }



            // Purge all LogiOffer
            dict = Main.objDictDir("LOGI_OFFER");
            foreach (Ename massbild_offer_dict_obj in dict)
            {
                // Same step as the first loop, now for the offer objects that
                // ath_logi_object_usable reads.
                var offer_FP = DtaFilePointer.open(DtaType.OBJDTA, DtaFilePointer.kReadWrite, massbild_offer_dict_obj, null);

                // Purge
                offer_FP.set(null, null);


                DtaFilePointer.close(ref offer_FP);
            }
        }
        //---------------------------------------------------------------------------
        //---------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, never from the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// panel4 is inherited and only moved here. lb_elevation is the only list with
        /// MultiExtended selection, and the view radios use CheckedChanged while the arrangement
        /// radios use Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiObjImportDlg));
            this.lbl_object = new System.Windows.Forms.Label();
            this.lb_object = new System.Windows.Forms.ListBox();
            this.lbl_elevation = new System.Windows.Forms.Label();
            this.lb_elevation = new System.Windows.Forms.ListBox();
            this.lbl_used = new System.Windows.Forms.Label();
            this.lb_used = new System.Windows.Forms.ListBox();
            this.lbl_unusable = new System.Windows.Forms.Label();
            this.lb_unusable = new System.Windows.Forms.ListBox();
            this.btn_import = new System.Windows.Forms.Button();
            this.gb9 = new System.Windows.Forms.GroupBox();
            this.athLogiElemSettingCtrl1 = new SolriNia.Controls.AthLogiElemSettingCtrl();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.radio_ver = new System.Windows.Forms.RadioButton();
            this.radio_hor = new System.Windows.Forms.RadioButton();
            this.radio_single = new System.Windows.Forms.RadioButton();
            this.gb8 = new System.Windows.Forms.GroupBox();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.btn_purge = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.gb9.SuspendLayout();
            this.gb7.SuspendLayout();
            this.gb8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(578, 551);
            this.panel4.TabIndex = 0;
            // 
            // lbl_object
            // 
            this.lbl_object.AutoSize = true;
            this.lbl_object.Location = new System.Drawing.Point(9, 16);
            this.lbl_object.Name = "lbl_object";
            this.lbl_object.Size = new System.Drawing.Size(98, 13);
            this.lbl_object.TabIndex = 1;
            this.lbl_object.Text = "Importierte Projekte";
            // 
            // lb_object
            // 
            this.lb_object.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_object.FormattingEnabled = true;
            this.lb_object.Location = new System.Drawing.Point(9, 34);
            this.lb_object.Name = "lb_object";
            this.lb_object.Size = new System.Drawing.Size(380, 95);
            this.lb_object.TabIndex = 2;
            this.lb_object.SelectedIndexChanged += new System.EventHandler(this.lb_object_SelectedIndexChanged);
            // 
            // lbl_elevation
            // 
            this.lbl_elevation.AutoSize = true;
            this.lbl_elevation.Location = new System.Drawing.Point(9, 138);
            this.lbl_elevation.Name = "lbl_elevation";
            this.lbl_elevation.Size = new System.Drawing.Size(56, 13);
            this.lbl_elevation.TabIndex = 3;
            this.lbl_elevation.Text = "Positionen";
            // 
            // lb_elevation
            // 
            this.lb_elevation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_elevation.FormattingEnabled = true;
            this.lb_elevation.Location = new System.Drawing.Point(9, 156);
            this.lb_elevation.Name = "lb_elevation";
            this.lb_elevation.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_elevation.Size = new System.Drawing.Size(380, 95);
            this.lb_elevation.TabIndex = 4;
            this.lb_elevation.SelectedIndexChanged += new System.EventHandler(this.lb_elevation_SelectedIndexChanged);
            // 
            // lbl_used
            // 
            this.lbl_used.AutoSize = true;
            this.lbl_used.Location = new System.Drawing.Point(9, 265);
            this.lbl_used.Name = "lbl_used";
            this.lbl_used.Size = new System.Drawing.Size(86, 13);
            this.lbl_used.TabIndex = 5;
            this.lbl_used.Text = "Bereits eingefügt";
            // 
            // lb_used
            // 
            this.lb_used.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_used.FormattingEnabled = true;
            this.lb_used.Location = new System.Drawing.Point(9, 283);
            this.lb_used.Name = "lb_used";
            this.lb_used.Size = new System.Drawing.Size(380, 95);
            this.lb_used.TabIndex = 6;
            this.lb_used.SelectedIndexChanged += new System.EventHandler(this.lb_used_SelectedIndexChanged);
            // 
            // lbl_unusable
            // 
            this.lbl_unusable.AutoSize = true;
            this.lbl_unusable.Location = new System.Drawing.Point(6, 392);
            this.lbl_unusable.Name = "lbl_unusable";
            this.lbl_unusable.Size = new System.Drawing.Size(114, 13);
            this.lbl_unusable.TabIndex = 7;
            this.lbl_unusable.Text = "Einfügen nicht möglich";
            // 
            // lb_unusable
            // 
            this.lb_unusable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_unusable.FormattingEnabled = true;
            this.lb_unusable.Location = new System.Drawing.Point(6, 410);
            this.lb_unusable.Name = "lb_unusable";
            this.lb_unusable.Size = new System.Drawing.Size(383, 69);
            this.lb_unusable.TabIndex = 8;
            this.lb_unusable.SelectedIndexChanged += new System.EventHandler(this.lb_unusable_SelectedIndexChanged);
            // 
            // btn_import
            // 
            this.btn_import.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_import.Location = new System.Drawing.Point(6, 489);
            this.btn_import.Name = "btn_import";
            this.btn_import.Size = new System.Drawing.Size(383, 23);
            this.btn_import.TabIndex = 9;
            this.btn_import.Text = "Weiteres Projekt importieren";
            this.btn_import.UseVisualStyleBackColor = true;
            this.btn_import.Click += new System.EventHandler(this.btn_import_Click);
            // 
            // gb9
            // 
            this.gb9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb9.Controls.Add(this.athLogiElemSettingCtrl1);
            this.gb9.Location = new System.Drawing.Point(400, 128);
            this.gb9.Name = "gb9";
            this.gb9.Size = new System.Drawing.Size(408, 413);
            this.gb9.TabIndex = 10;
            this.gb9.TabStop = false;
            this.gb9.Text = "Einstellungen";
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(8, 17);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(394, 390);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            // 
            // gb7
            // 
            this.gb7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb7.Controls.Add(this.radio_ver);
            this.gb7.Controls.Add(this.radio_hor);
            this.gb7.Controls.Add(this.radio_single);
            this.gb7.Location = new System.Drawing.Point(400, 12);
            this.gb7.Name = "gb7";
            this.gb7.Size = new System.Drawing.Size(408, 52);
            this.gb7.TabIndex = 11;
            this.gb7.TabStop = false;
            this.gb7.Text = "Anordnung";
            // 
            // radio_ver
            // 
            this.radio_ver.AutoSize = true;
            this.radio_ver.Location = new System.Drawing.Point(278, 19);
            this.radio_ver.Name = "radio_ver";
            this.radio_ver.Size = new System.Drawing.Size(90, 17);
            this.radio_ver.TabIndex = 2;
            this.radio_ver.TabStop = true;
            this.radio_ver.Text = "Reihe vertikal";
            this.radio_ver.UseVisualStyleBackColor = true;
            this.radio_ver.Click += new System.EventHandler(this.radio_ver_Click);
            // 
            // radio_hor
            // 
            this.radio_hor.AutoSize = true;
            this.radio_hor.Location = new System.Drawing.Point(130, 19);
            this.radio_hor.Name = "radio_hor";
            this.radio_hor.Size = new System.Drawing.Size(101, 17);
            this.radio_hor.TabIndex = 1;
            this.radio_hor.TabStop = true;
            this.radio_hor.Text = "Reihe horizontal";
            this.radio_hor.UseVisualStyleBackColor = true;
            this.radio_hor.Click += new System.EventHandler(this.radio_hor_Click);
            // 
            // radio_single
            // 
            this.radio_single.AutoSize = true;
            this.radio_single.Location = new System.Drawing.Point(24, 19);
            this.radio_single.Name = "radio_single";
            this.radio_single.Size = new System.Drawing.Size(59, 17);
            this.radio_single.TabIndex = 0;
            this.radio_single.TabStop = true;
            this.radio_single.Text = "Einzeln";
            this.radio_single.UseVisualStyleBackColor = true;
            this.radio_single.Click += new System.EventHandler(this.radio_single_Click);
            // 
            // gb8
            // 
            this.gb8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb8.Controls.Add(this.radio_view1);
            this.gb8.Controls.Add(this.radio_view0);
            this.gb8.Location = new System.Drawing.Point(400, 70);
            this.gb8.Name = "gb8";
            this.gb8.Size = new System.Drawing.Size(408, 52);
            this.gb8.TabIndex = 12;
            this.gb8.TabStop = false;
            this.gb8.Text = "Ansicht";
            // 
            // radio_view1
            // 
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(212, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.CheckedChanged += new System.EventHandler(this.radio_view1_Click);
            // 
            // radio_view0
            // 
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(24, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.CheckedChanged += new System.EventHandler(this.radio_view0_Click);
            // 
            // btn_purge
            // 
            this.btn_purge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_purge.Location = new System.Drawing.Point(6, 518);
            this.btn_purge.Name = "btn_purge";
            this.btn_purge.Size = new System.Drawing.Size(383, 23);
            this.btn_purge.TabIndex = 38;
            this.btn_purge.Text = "Bereinigen";
            this.btn_purge.UseVisualStyleBackColor = true;
            this.btn_purge.Click += new System.EventHandler(this.btn_purge_Click);
            // 
            // LogiObjImportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 587);
            this.Controls.Add(this.btn_purge);
            this.Controls.Add(this.gb8);
            this.Controls.Add(this.gb7);
            this.Controls.Add(this.gb9);
            this.Controls.Add(this.btn_import);
            this.Controls.Add(this.lbl_unusable);
            this.Controls.Add(this.lb_unusable);
            this.Controls.Add(this.lbl_used);
            this.Controls.Add(this.lb_used);
            this.Controls.Add(this.lbl_elevation);
            this.Controls.Add(this.lb_elevation);
            this.Controls.Add(this.lbl_object);
            this.Controls.Add(this.lb_object);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(836, 625);
            this.Name = "LogiObjImportDlg";
            this.Text = "Import LogiKal-Projekt ";
            this.Controls.SetChildIndex(this.lb_object, 0);
            this.Controls.SetChildIndex(this.lbl_object, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lb_elevation, 0);
            this.Controls.SetChildIndex(this.lbl_elevation, 0);
            this.Controls.SetChildIndex(this.lb_used, 0);
            this.Controls.SetChildIndex(this.lbl_used, 0);
            this.Controls.SetChildIndex(this.lb_unusable, 0);
            this.Controls.SetChildIndex(this.lbl_unusable, 0);
            this.Controls.SetChildIndex(this.btn_import, 0);
            this.Controls.SetChildIndex(this.gb9, 0);
            this.Controls.SetChildIndex(this.gb7, 0);
            this.Controls.SetChildIndex(this.gb8, 0);
            this.Controls.SetChildIndex(this.btn_purge, 0);
            this.panel4.ResumeLayout(false);
            this.gb9.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.gb8.ResumeLayout(false);
            this.gb8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
