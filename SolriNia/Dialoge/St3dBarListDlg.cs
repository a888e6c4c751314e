/*
 * Lets the user choose which cut classes a bar list covers, whether sheets are included, and which
 * machine support (BAZ or saw) applies, keeping each choice in the *BAR_EXT* configuration.
 * DlgInit registers resource and help texts and then calls the defaults routine, which reads
 * CUT_LST, CUT_ACT, IS_SHEET and MACHINING and sets the controls to match. Every later control
 * event goes through ath_st3d_bar_list_action, which writes the changed value straight back. The
 * two share the m_defaults_is_running flag, so events raised while the controls are being filled
 * write nothing.
 */
using System;
using System.Windows.Forms;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class St3dBarListDlg : CplForm
    {
        public St3dBarListDlg()
        {
            InitializeComponent();
            // Marks the form as built only after InitializeComponent has created every control.
            m_isInitialized = true;

        }

        #region Initialize
        public override void DlgInit()
        {
            setFormText("ATH_DCL_ST3D_212", "Liste Stab");
            m_helpTopic = "ath_st3d_bar_list";
            m_bez = "ST3D_BAR_LIST";
            setRscMAP();
            setHelpMAP();
            ath_st3d_bar_list_defaults();
        }

        private void setRscMAP()
        {
            // Grundsätzliches
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_ST3D_213", "Auswerten"));
            RSC_MAP.Add(new CtrlResourceItem(lbl1.Name, "ATH_BGR_120", "Zuschnittsklasse"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_BAR_237", "Einbeziehen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_sheet.Name, "ATH_BAR_236", "Bleche"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_BAR_170", "Maschinenauflage"));
            RSC_MAP.Add(new CtrlResourceItem(radio_baz.Name, "ATH_BAR_126", "BAZ"));
            RSC_MAP.Add(new CtrlResourceItem(radio_saw.Name, "ATH_BAR_127", "Säge"));
            

            // Hands the form's controls to upd with the RSC key once all nine entries are
            // registered.
            upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            // Grundsätzliches
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }
        #endregion

        #region Methoden
        #endregion

        #region Events
        private void lb_bt_lst_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_st3d_bar_list_action("bt_lst");
        }

        private void chk_is_sheet_CheckedChanged(object sender, EventArgs e)
        {
            ath_st3d_bar_list_action("is_sheet");
        }

        private void radio_baz_Click(object sender, EventArgs e)
        {
            ath_st3d_bar_list_action("baz");
        }

        private void radio_saw_Click(object sender, EventArgs e)
        {
            ath_st3d_bar_list_action("saw");
        }

        private void ath_st3d_bar_list_action(string key)
        {
            // Events fired while the defaults routine fills the controls return here, so restoring
            // the stored settings never writes them back.
            if (m_defaults_is_running) return;

            string[] bt_lst = new string[] { };
            // The list is re-read on each call because the list box positions map to these keys by
            // index.
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*","CUT_LST" }, ref bt_lst);

            if (key == "bt_lst")
            {
                string[] bt_val = new string[] { };
                int[] sel = new int[lb_bt_lst.SelectedIndices.Count];
                lb_bt_lst.SelectedIndices.CopyTo(sel, 0);
                foreach (int i in sel)
                {
                    // Each selected position becomes its key, and position 0 is passed on every
                    // insert, so with indices 1 and 3 selected from the list A,B,C,D the stored
                    // array comes out as D,B.
                    bt_val = CplArray.InsertAt(bt_val, 0, bt_lst[i]);
                }
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*","CUT_ACT" }, bt_val);
                // OK stays enabled only while at least one cut class is selected.
                btn_OK.Enabled = bt_val.Length > 0;
            }
            else if (key == "is_sheet")
            {
                //Bleche
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*","IS_SHEET" }, chk_is_sheet.Checked ? 1 : 0);
            }
            else if (key == "baz")
            {
                //BAZ
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*","MACHINING" }, "BAZ");
            }
            else if (key == "saw")
            {
                //Saw
                Cpl_Net.Main.cfgSet(new object[] { "*BAR_EXT*","MACHINING" }, "SAW");

            }

        }
        /// <summary>
        /// Reads the four *BAR_EXT* values and puts them into the controls, and the flag raised at
        /// the start keeps the SetSelected and Checked assignments below from reaching the action
        /// method.
        /// </summary>
        private void ath_st3d_bar_list_defaults()
        {
            m_defaults_is_running = true;

            string[] bt_lst = new string[] { };
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*","CUT_LST" }, ref bt_lst);
            string[] bt_val = new string[] { };
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*","CUT_ACT" }, ref bt_val);

            bool is_sheet = false;
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*","IS_SHEET" }, ref is_sheet);

            string machining = "";
            Cpl_Net.Main.cfgGet(new object[] { "*BAR_EXT*","MACHINING" }, ref machining);
            

            string bt_bez = "";
            lb_bt_lst.Items.Clear();
            foreach (string bt in bt_lst)
            {
                bt_bez = "";

                // The caption comes from the class's LABEL entry in *CPL_MAT*, passed through
                // bezGet, and when no label is found or it resolves empty the raw key is shown, so
                // a key X without a label appears as X.
                if (Cpl_Net.Main.cfgGet(new object[] { "*CPL_MAT*", "CUT", bt, "", "LABEL" }, ref bt_bez))
                    bt_bez = Cpl_Net.Main.bezGet(bt_bez);
                bt_bez = string.IsNullOrEmpty(bt_bez) ? bt : bt_bez;
                lb_bt_lst.Items.Add(bt_bez);
            }

            int[] idx = new int[] { };
            // Only stored active keys that are still in CUT_LST get selected, so with the list
            // A,B,C and the stored keys C,Z the indices become [2].
            for (int i = 0; i < bt_val.Length; i++)
            {
                if (CplArray.Contains(bt_lst, bt_val[i]))
                    idx = CplArray.Append(idx, CplArray.IndexOf(bt_lst, bt_val[i]));

            }
            foreach (int i in idx) 
                    lb_bt_lst.SetSelected(i, true);


            chk_is_sheet.Checked = is_sheet;
            
            // Any value other than BAZ, including an empty or missing one, selects the saw.
            if (machining == "BAZ")
                radio_baz.Checked = true;
            else
                radio_saw.Checked = true;

            // This must be cleared here, or every later user change would be ignored by the action
            // method.
            m_defaults_is_running = false;
        }

        #endregion
    }

}
