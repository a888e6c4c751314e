/*
 * Drives a WinForms dialog that assigns position numbers to bar and panel elements of a drawing
 * and changes their order, offer and lot assignment. All settings live in the shared "*RENUMBER*"
 * configuration section. Each control event sends a key string to cysator_c3d_renumber_action,
 * which reads that section, writes the changed value back and usually calls
 * cysator_c3d_renumber_defaults to repaint every control from it. The static recalc, chk and purge
 * methods scan the drawing's elements and logical objects, collect used positions, lots and
 * duplicates per order and offer, and pick the next free position. The reorg method renumbers
 * taken positions and stores its reference tree under "REF", whose presence enables the change
 * task.
 */
using System;
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Controls;
using SolriNia.Basics;


namespace SolriNia.Dialoge
{
    // <summary>
    // Dialog für Positionsnummern (Renumber)
    // </summary>
    public class C3dRenumberDlg : CplForm
    {
        // UI-element
        private GroupBox gb1;
        /// <summary>
        /// change_radio and renumber_radio store TASK "CHG" or "POS"; defaults disables
        /// change_radio while no REF tree is stored in the configuration.
        /// </summary>
        private RadioButton change_radio;
        private RadioButton renumber_radio;
        private cplTextBox order_tb;
        private Label offer_lbl;
        private Label order_lbl;
        private cplTextBox offer_tb;
        private Button order_lst_btn;
        private GroupBox gb2;
        private Button lot_lst_btn;
        private Button offer_lst_btn;
        private cplTextBox lot_tb;
        private Label lot_lbl;
        private GroupBox gb3;
        /// <summary>
        /// The three change radios store CHG as 1 for order, 2 for offer and 4 for lot, and are
        /// enabled only while the change task is active.
        /// </summary>
        private RadioButton lot_chg_radio;
        private RadioButton offer_chg_radio;
        private RadioButton order_chg_radio;
        private cplTextBox start_tb;
        private Label incr_lbl;
        private Label start_lbl;
        private cplTextBox incr_tb;
        private GroupBox gb4;
        private GroupBox gb5;
        /// <summary>
        /// panel_chk and bar_chk mirror bit 2 and bit 1 of the OBJ bit mask in the configuration.
        /// </summary>
        private CheckBox panel_chk;
        private CheckBox bar_chk;
        /// <summary>
        /// all_radio, own_radio and new_radio stand for the APP values 2, 1 and 0; new mode (0) is
        /// the only one in which positions are recalculated automatically.
        /// </summary>
        private RadioButton all_radio;
        private RadioButton own_radio;
        private RadioButton new_radio;
        /// <summary>
        /// msg_lbl and error_pb show the duplicate-position warning; defaults hides the picture and
        /// clears the text when the tree holds no DUPLICATE list for the current order and offer.
        /// </summary>
        private Label msg_lbl;
        private System.Windows.Forms.PictureBox error_pb;
        private Button object_btn;
        /// <summary>
        /// reorg_btn is enabled only while such a DUPLICATE list exists.
        /// </summary>
        private Button reorg_btn;
        //controls end

        private System.ComponentModel.IContainer components = null;

        // <summary>
        // Konstruktor des Dialoges Positionen (Renumber)
        // </summary>
        public C3dRenumberDlg()
        {
            // The designer controls are created first; m_isInitialized is set only after they
            // exist.
            InitializeComponent();
            //Variablen initialisieren
            m_isInitialized = true;
        }

        // <summary>
        // Startet den Dialog Positionen (Renumber)
        // </summary>
        public override void DlgInit()
        {
            // Title, help topic and captions are set up first, then incr_tb is limited to integer
            // input, and only then are the stored values loaded into the controls.
            setFormText("CYSATOR_DCL_ST3D_179", "Positionen");
            m_helpTopic = "cysator_st3d_renumber";
            m_bez = "ST3D_RENUMBER";
            setRscMAP();
            setHelpMAP();

            // Marks incr_tb as an integer field; the incr action later reads it back into an int
            // with getVal.
            cplEditProp prop = new cplEditProp();
            prop.type = cplTextBox.type.kInt;
            incr_tb.setEditFlags(prop);

            // Aufruf von Funktionen
            cysator_c3d_renumber_defaults();
        }

        //
        // BASICS
        //

        // <summary>
        // liest die Resourcen aus bez.lsp/rsc und schreibt die Werte in das Array myRscMAP
        // </summary>
        private void setRscMAP()
        {
            // Each entry pairs a control name with a resource key and the German text used as
            // fallback; the assignment labels and the matching change radios share the same keys,
            // so they show identical captions.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb1.Name, "CYSATOR_C3D_085", "Aufgabe"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(renumber_radio.Name, "CYSATOR_C3D_087", "Positionierung"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(change_radio.Name, "CYSATOR_C3D_086", "Ändern"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb2.Name, "CYSATOR_DCL_ST3D_180", "Zuordnen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(order_lbl.Name, "CYSATOR_DCL_ST3D_181", "Auftrag"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(offer_lbl.Name, "CYSATOR_C3D_082", "Angebot"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lot_lbl.Name, "CYSATOR_C3D_083", "Teilauftrag/ Los"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb3.Name, "CYSATOR_CS_C3D_001", "Ändern"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(order_chg_radio.Name, "CYSATOR_DCL_ST3D_181", "Auftrag"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(offer_chg_radio.Name, "CYSATOR_C3D_082", "Angebot"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(lot_chg_radio.Name, "CYSATOR_C3D_083", "Teilauftrag/ Los"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb4.Name, "CYSATOR_C3D_084", "Positionsnummer"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(start_lbl.Name, "CYSATOR_DCL_ST3D_186", "Start"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(incr_lbl.Name, "CYSATOR_DCL_ST3D_187", "Zählschritt"));

            RSC_MAP.Add(new CplForm.CtrlResourceItem(gb5.Name, "CYSATOR_DCL_ST3D_188", "Anwenden"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(bar_chk.Name, "CYSATOR_DCL_ST3D_189", "Stäbe"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(panel_chk.Name, "CYSATOR_DCL_ST3D_190", "Füllungen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(new_radio.Name, "CYSATOR_DCL_ST3D_191", "Neue"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(own_radio.Name, "CYSATOR_DCL_ST3D_192", "+ Zugehörige"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(all_radio.Name, "CYSATOR_DCL_ST3D_193", "Alle"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(reorg_btn.Name, "CYSATOR_CS_C3D_002", "Duplikate positionieren"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(object_btn.Name, "CYSATOR_CS_C3D_003\\ <", "Objekt <"));


            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "CYSATOR_DCL_ST3D_194", "Anwenden"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // Applies the collected captions to the form's control collection in one pass.
            upd("RSC", Controls);
        }

        /// <summary>
        /// Registers help texts for OK, Cancel and Help; these go to the global message box rather
        /// than to captions, so no upd call follows.
        /// </summary>
        private void setHelpMAP()
        {
            // Hilfetexte die in der globalen messageBox angezeigt werden
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "CYSATOR_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "CYSATOR_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Help.Name, "CYSATOR_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        //
        // CALLBACK
        //

        private void radio_renumber_Click(object sender, EventArgs e)
        {
            // Every handler below only forwards a fixed key. All logic, including the guard
            // against events raised while defaults fills the controls, lives in
            // cysator_c3d_renumber_action.
            cysator_c3d_renumber_action("renumber");
        }

        private void radio_change_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("change");
        }

        /// <summary>
        /// Text boxes report through Validating, so their values are stored when focus leaves the
        /// box rather than on each keystroke; the handler never sets e.Cancel, so focus is never
        /// held back.
        /// </summary>
        private void tb_order_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cysator_c3d_renumber_action("order");
        }

        private void tb_offer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cysator_c3d_renumber_action("offer");
        }

        private void tb_lot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cysator_c3d_renumber_action("lot");
        }

        /// <summary>
        /// The three list buttons open a selection list for ORDER, OFFER or LOT; the dialog is
        /// refreshed only when that list returns true.
        /// </summary>
        private void btn_order_lst_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("order_lst");
        }

        private void btn_offer_lst_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("offer_lst");
        }

        private void btn_lot_lst_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("lot_lst");
        }

        /// <summary>
        /// The change radios only store the CHG value; the enabled state of the assignment boxes
        /// then follows from defaults.
        /// </summary>
        private void radio_order_chg_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("order_chg");
        }

        private void radio_offer_chg_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("offer_chg");
        }

        private void radio_lot_chg_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("lot_chg");
        }

        private void tb_start_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cysator_c3d_renumber_action("start");
        }

        private void tb_incr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cysator_c3d_renumber_action("incr");
        }

        /// <summary>
        /// Check boxes use CheckedChanged, so they also fire when defaults sets Checked in code;
        /// the m_defaults_is_running guard drops those calls.
        /// </summary>
        private void chk_bar_CheckedChanged(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("bar");
        }

        private void chk_panel_CheckedChanged(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("panel");
        }

        /// <summary>
        /// The scope radios store APP 0, 1 or 2.
        /// </summary>
        private void radio_new_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("new");
        }

        private void radio_own_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("own");
        }

        private void radio_all_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("all");
        }

        /// <summary>
        /// Rebuilds the reference tree and renumbers taken positions for the current order and
        /// offer.
        /// </summary>
        private void btn_reorg_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("reorg");
        }

        /// <summary>
        /// Leaves the dialog with result code 2 instead of going through OK or Cancel.
        /// </summary>
        private void btn_object_Click(object sender, EventArgs e)
        {
            cysator_c3d_renumber_action("object");
        }

        // <summary>
        // Aktionsbereich der Dialogbox
        // </summary>
        private void cysator_c3d_renumber_action(string key)
        {
            // Setting control values inside cysator_c3d_renumber_defaults raises CheckedChanged
            // and Click events. This flag stops those events from writing half-filled values back
            // into the *RENUMBER* configuration.
            if (m_defaults_is_running) return;

            // These values are read before this call changes anything, so the order and offer
            // branches can compare the new box text against the previous stored value.
            string myORDER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref myORDER);

            string myLOT = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref myLOT);

            int myBER = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "BER" }, ref myBER);

            string myPOS = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref myPOS);

            int myAPP = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "APP" }, ref myAPP);

            int myINCR = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "INCR" }, ref myINCR);

            int myOBJ = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "OBJ" }, ref myOBJ);

            string myOFFER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref myOFFER);

            // myREF is the reference tree stored by reorg; while it is null every lookup below
            // yields an empty list.
            DataItem myREF = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });

            // Switching the task repaints the whole dialog through defaults, which enables or
            // disables the controls that belong to that task.
            if (key == "renumber")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "TASK" }, "POS");
                cysator_c3d_renumber_defaults();
            }
            if (key == "change")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "TASK" }, "CHG");
                cysator_c3d_renumber_defaults();
            }
            if (key == "order")
            {
                // my starts with the previous value and is then replaced by the box text, so the
                // stored ORDER follows the box even when it is empty.
                string my = myORDER;
                my = order_tb.Text;
                Main.cfgSet(new object[] { "*RENUMBER*", "ORDER" }, my);

                object[] liste = {};
                // The tree is looked up with the new order alone and liste stays empty when no
                // tree or entry exists. Positions are recalculated only in new mode, only when the
                // order changed and only when the tree holds entries for it. Example: APP 0,
                // stored ORDER "A", box now "B" with entries under "B" leads to recalc, then
                // defaults repaints.
                DataItem my_lst = myREF != null ? myREF.get(my) : null;
                if (my_lst != null) my_lst.getKeyList(ref liste);
                if (myAPP == 0 && my != myORDER && liste.Length > 0) cysator_c3d_renumber_recalc();
                cysator_c3d_renumber_defaults();
            }
            if (key == "offer")
            {
                string my = myOFFER;
                my = offer_tb.Text;
                Main.cfgSet(new object[] { "*RENUMBER*", "OFFER" }, my);
                object[] liste = {};
                // Offer entries are looked up under the previous stored order plus the new offer
                // text.
                DataItem my_lst = myREF != null ? myREF.get(new object[] { myORDER, my }) : null;
                if (my_lst != null) my_lst.getKeyList(ref liste);
                // Positions are recalculated only in "new" mode (APP 0), only when the offer
                // changed, and only when the reference data already holds entries for it.
                if (myAPP == 0 && my != myOFFER && liste.Length > 0) cysator_c3d_renumber_recalc();
                // Unlike the order branch, the controls are repainted only when the offer really
                // changed.
                if (my != myOFFER) cysator_c3d_renumber_defaults();
            }
            if (key == "lot")
            {
                string my = myLOT;
                my = lot_tb.Text;
                // The lot is stored without any recalculation; defaults then repaints.
                Main.cfgSet(new object[] { "*RENUMBER*", "LOT" }, my);
                cysator_c3d_renumber_defaults();
            }
            if (key == "order_lst")
            {
                // ath_c3d_renumber_list returns true when the user picked a value; only then are
                // the controls reloaded from the configuration.
                if (C3dRenumberListDlg.ath_c3d_renumber_list("ORDER")) cysator_c3d_renumber_defaults();
            }
            if (key == "offer_lst")
            {
                if (C3dRenumberListDlg.ath_c3d_renumber_list("OFFER")) cysator_c3d_renumber_defaults();
            }
            if (key == "lot_lst")
            {
                if (C3dRenumberListDlg.ath_c3d_renumber_list("LOT")) cysator_c3d_renumber_defaults();
            }
            if (key == "order_chg")
            {
                // defaults treats every CHG value other than 1 and 2 like 4, so the lot box is the
                // one enabled in that case.
                Main.cfgSet(new object[] { "*RENUMBER*", "CHG" }, 1);
                cysator_c3d_renumber_defaults();
            }
            if (key == "offer_chg")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "CHG" }, 2);
                cysator_c3d_renumber_defaults();
            }
            if (key == "lot_chg")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "CHG" }, 4);
                cysator_c3d_renumber_defaults();
            }
            if (key == "start")
            {
                // The start box is trimmed and passed through strIncrement with step 0, and an
                // empty result falls back to the stored POSITION. In new mode the value is then
                // stepped by 1 while it is one of the positions listed for the stored order and
                // offer, so the box shows the first free value; box and POSITION get the same
                // result.
                string my = start_tb.Text.Trim();
                Main.strIncrement(ref my, 0);
                if (my.Length == 0) my = myPOS;
                string[] all = {};
                if (myREF != null) myREF.get(new object[] { myORDER, myOFFER, "POS" }, ref all);
                while (myAPP == 0 && CplArray.Contains(all, my)) Main.strIncrement(ref my, 1);
                start_tb.Text = my;
                Main.cfgSet(new object[] { "*RENUMBER*", "POSITION" }, my);
            }
            if (key == "incr")
            {
                int my = myINCR;
                // my is preset to the stored INCR before getVal reads the box, and setVal writes
                // the read value back so the box shows exactly what is stored.
                incr_tb.getVal(ref my); incr_tb.setVal(my);
                Main.cfgSet(new object[] { "*RENUMBER*", "INCR" }, my);
            }
            if (key == "bar")
            {
                // Bit 1 marks bars: checking ORs it in, unchecking masks it out with 254. A result
                // of 0 is replaced by 1, so OBJ is never stored as 0. Example: OBJ 3 with bars
                // unchecked gives 2; OBJ 1 with bars unchecked gives 0, stored as 1.
                myOBJ = bar_chk.Checked ? (1 | myOBJ) : (254 & myOBJ);
                myOBJ = myOBJ == 0 ? 1 : myOBJ;
                Main.cfgSet(new object[] { "*RENUMBER*", "OBJ" }, myOBJ);
            }
            if (key == "panel")
            {
                // Same rule for bit 2 with mask 253: OBJ 3 with panels unchecked gives 1; OBJ 2
                // with panels unchecked gives 0, stored as 2.
                myOBJ = panel_chk.Checked ? (2 | myOBJ) : (253 & myOBJ);
                myOBJ = myOBJ == 0 ? 2 : myOBJ;
                Main.cfgSet(new object[] { "*RENUMBER*", "OBJ" }, myOBJ);
            }
            if (key == "new")
            {
                // New mode stores APP 0 and, when the tree holds entries for the current order and
                // offer, recalculates the next free position and repaints; own and all only store
                // APP and repaint nothing.
                Main.cfgSet(new object[] { "*RENUMBER*", "APP" }, 0);
                object[] liste = {};
                DataItem my_lst = myREF != null ? myREF.get(new object[] { myORDER, myOFFER }) : null;
                if (my_lst != null) my_lst.getKeyList(ref liste);
                if (liste.Length > 0)
                {
                    cysator_c3d_renumber_recalc();
                    cysator_c3d_renumber_defaults();
                }
            }
            if (key == "own")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "APP" }, 1);
            }
            if (key == "all")
            {
                Main.cfgSet(new object[] { "*RENUMBER*", "APP" }, 2);
            }
            if (key == "reorg")
            {
                // Reorg works on the previous stored order and offer and replaces REF; in new mode
                // POSITION is recalculated afterwards, before defaults shows the warning state of
                // the new tree.
                cysator_c3d_renumber_reorg(myORDER, myOFFER);
                if (myAPP == 0) cysator_c3d_renumber_recalc();
                cysator_c3d_renumber_defaults();
            }
            if (key == "object")
            {
                // Stores 2 in m_ret and closes the dialog; no configuration value is written on
                // this path.
                m_ret = 2;
                Close();
            }

        }




        // <summary>
        // Dialogdefaults in den Dialog eingeben
        // </summary>
        private void cysator_c3d_renumber_defaults()
        {
            // The flag stays set until the last line, so the Click and CheckedChanged events
            // raised by the assignments below are ignored by the action method.
            m_defaults_is_running = true;

            string myORDER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref myORDER);

            string myOFFER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref myOFFER);

            string myLOT = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref myLOT);

            int myBER = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "BER" }, ref myBER);

            string myPOS = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref myPOS);

            int myAPP = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "APP" }, ref myAPP);

            DataItem myREF = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });

            int myINCR = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "INCR" }, ref myINCR);

            int myOBJ = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "OBJ" }, ref myOBJ);


            string myTASK = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "TASK" }, ref myTASK);
            // Without a reference tree only the positioning task is possible, so TASK is forced to
            // POS and written back below; change_radio is disabled under the same condition.
            myTASK = myREF != null ? myTASK : "POS";


            int myCHG = 0;
            Main.cfgGet(new object[] { "*RENUMBER*", "CHG" }, ref myCHG);

            // Defaults in den Dialog eingeben
            Main.cfgSet(new object[] { "*RENUMBER*", "POSITION" }, myPOS);
            Main.cfgSet(new object[] { "*RENUMBER*", "TASK" }, myTASK);

            // Assigning Text in code does not raise Validating, so filling the boxes writes
            // nothing back to the configuration.
            order_tb.Text = myORDER;
            offer_tb.Text = myOFFER;
            lot_tb.Text = myLOT;
            start_tb.Text = myPOS;
            incr_tb.setVal(myINCR);

            change_radio.Enabled = myREF != null;

            // All three are cleared first; an APP value outside 0 to 2 leaves none of them
            // checked.
            new_radio.Checked = false;
            own_radio.Checked = false;
            all_radio.Checked = false;

            if (myAPP == 0) new_radio.Checked = true;
            if (myAPP == 1) own_radio.Checked = true;
            if (myAPP == 2) all_radio.Checked = true;

            // Each check box reflects one bit of OBJ: OBJ 3 checks both, OBJ 2 checks only panels,
            // OBJ 1 only bars.
            bar_chk.Checked = 1 == (myOBJ & 1);
            panel_chk.Checked = 2 == (myOBJ & 2);

            // The warning appears only when the tree holds a DUPLICATE entry under the current
            // order and offer; reorg fills that list when a position occurs twice.
            if (myREF == null || myREF.get(new object[] { myORDER, myOFFER, "DUPLICATE" }) == null)
            {
                error_pb.Visible = false;
                msg_lbl.Text = "";
                reorg_btn.Enabled = false;
            }
            else
            {
                // The label is made visible together with the picture, since it may have been
                // hidden elsewhere.
                error_pb.Visible = msg_lbl.Visible = true;
                msg_lbl.Text = Cpl_Net.Main.getMsg("CYSATOR_C3D_090", "Positionsnummern mehrfach vergeben");
                reorg_btn.Enabled = true;
            }

            // Positioning enables the numbering and scope controls and all three assignment boxes.
            // Change mode disables them and enables only the boxes CHG allows: 1 enables order and
            // offer, 2 only offer, any other value only lot.
            renumber_radio.Checked = change_radio.Checked = false;
            if (myTASK == "POS")
            {
                renumber_radio.Checked = true;

                order_chg_radio.Enabled = offer_chg_radio.Enabled = lot_chg_radio.Enabled = false;

                panel_chk.Enabled = bar_chk.Enabled = all_radio.Enabled = own_radio.Enabled = new_radio.Enabled = incr_tb.Enabled = start_tb.Enabled = true;

                order_tb.Enabled = offer_tb.Enabled = lot_tb.Enabled = true;
            }
            else
            {
                change_radio.Checked = true;

                order_chg_radio.Enabled = offer_chg_radio.Enabled = lot_chg_radio.Enabled = true;

                start_tb.Enabled = incr_tb.Enabled = new_radio.Enabled = own_radio.Enabled = all_radio.Enabled = bar_chk.Enabled = panel_chk.Enabled = false;

                if (myCHG == 1)
                {
                    order_tb.Enabled = offer_tb.Enabled = true;
                    lot_tb.Enabled = false;
                }
                else if (myCHG == 2)
                {
                    order_tb.Enabled = false;
                    offer_tb.Enabled = true;
                    lot_tb.Enabled = false;
                }
                else
                {
                    order_tb.Enabled = offer_tb.Enabled = false;
                    lot_tb.Enabled = true;
                }
            }

            // The change radios are checked from CHG even in positioning mode, where they stay
            // disabled; CHG 0 checks the lot radio.
            order_chg_radio.Checked = offer_chg_radio.Checked = lot_chg_radio.Checked = false;
            if (myCHG == 1)
            {
                order_chg_radio.Checked = true;
            }
            else if (myCHG == 2)
            {
                offer_chg_radio.Checked = true;
            }
            else
            {
                lot_chg_radio.Checked = true;
            }
            m_defaults_is_running = false;
        }




        // <summary>
        // Speichern der Werte aus Zeichnung nach
        // </summary>
        public static void cysator_c3d_renumber_recalc()
        {

            // chk rebuilds the reference tree from the drawing on each call, after purging the
            // logical objects; the returned pointer is owned here and closed at the end.
            DtaFilePointer REF = cysator_c3d_renumber_chk();

            string myORDER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref myORDER);

            string myOFFER = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref myOFFER);

            string myLOT = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref myLOT);

            string myPOS = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "POSITION" }, ref myPOS);

            object[] liste = {};
            // When entries exist under the stored order and offer, POSITION becomes the last of
            // the sorted positions and is then stepped by 1 until it is free. Strings sort
            // culture-sensitively, so {"2","10","9"} sorts to "10","2","9" and "9" is taken as the
            // start. If the POS list cannot be read, the stored POSITION is kept.
            DataItem my_lst = REF.get(new object[] { myORDER, myOFFER });
            if (my_lst != null) my_lst.getKeyList(ref liste);
            if (liste.Length > 0)
            {
                string[] all = {};
                if (REF.get(new object[] { myORDER, myOFFER, "POS" }, ref all)) { Array.Sort(all); myPOS = all[all.Length - 1]; }
                while (CplArray.Contains(all, myPOS)) Main.strIncrement(ref myPOS, 1);
            }

            // ORDER, LOT and OFFER are written back unchanged; only POSITION can differ from what
            // was read.
            Main.cfgSet(new object[] { "*RENUMBER*", "ORDER" }, myORDER);
            Main.cfgSet(new object[] { "*RENUMBER*", "LOT" }, myLOT);
            Main.cfgSet(new object[] { "*RENUMBER*", "OFFER" }, myOFFER);
            Main.cfgSet(new object[] { "*RENUMBER*", "POSITION" }, myPOS);

            DtaFilePointer.close(ref REF);
        }



        // <summary>
        // Sammelt die Positionsnummern der Elemente
        // </summary>
        private static DtaFilePointer cysator_c3d_renumber_chk()
        {
            // alle starts with every bar and panel; logical elements without an OBJECT link are
            // inserted in front of it by the loop below.
            Ename[] alle = CplArray.Append(Main.buildBarAll(), Main.buildPanelAll());
            // purge runs before LogiElemAll, so the element list and their OBJECT links reflect
            // the purged state.
            cysator_logi_object_purge();

            Ename[] logiElems = Main.LogiElemAll();

            Ename[] REIHE = { };

            // Each logical element with an OBJECT link adds that object to REIHE once; elements
            // without a link join alle and are scanned in the second pass.
            foreach (Ename it in logiElems)
            {
                DtaFilePointer LogiElem = new DtaFilePointer();
                LogiElem = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadWrite, it, default(object));
                Ename replacement = new Ename();
                bool success = LogiElem.get("OBJECT", ref replacement);
                DtaFilePointer.close(ref LogiElem);
                if (success)
                {
                    if (!CplArray.Contains(REIHE, replacement)) REIHE = CplArray.InsertAt(REIHE, 0, replacement);
                }
                else
                {
                    alle = CplArray.InsertAt(alle, 0, it);
                }
            }

            //REF : ORDER-OFFER-POSITION-->NAME_ELEM
            DataItem REF = new DataItem();

            string[] lot = { };
            string[] all = { };

            // First pass: the elevations of each linked object supply the taken positions, keyed
            // by the object's JOB and OFFER values, and the lots of their inserted modules.
            foreach (Ename it in REIHE)
            {
                DtaFilePointer logiObj = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, it, default(object));

                string myOFFER = "";
                logiObj.lobjGet("OFFER", ref myOFFER);

                string myLOT = "";
                logiObj.lobjGet("JOB", ref myLOT);

                object[] liste = { };
                logiObj.dir("ELEVATION", ref liste);
                object[] liste_copy = liste;
                // Elevation keys are cast to int here; every elevation NAME is inserted at the
                // front of the POS list without a duplicate check.
                foreach (int it_m in liste_copy)
                {
                    string aktPOS = "";
                    logiObj.get(new object[] { "ELEVATION", it_m, "NAME" }, ref aktPOS);

                    all = new string[] { };
                    REF.get(new object[] { myLOT, myOFFER, "POS" }, ref all);
                    all = CplArray.InsertAt(all, 0, aktPOS);
                    REF.set(new object[] { myLOT, myOFFER, "POS" }, all);

                    Ename[] liste_modul = { };
                    if (logiObj.get(new object[] { "ELEVATION", it_m, "INSERT" }, ref liste_modul))
                    {
                        Ename[] liste_copy_m = liste_modul;
                        foreach (Ename it_m_m in liste_copy_m)
                        {
                            DtaFilePointer modul = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadWrite, it_m_m, default(object));
                            string aktLOT = "";
                            modul.get(new object[] { "CPART" }, ref aktLOT);

                            // A module without its own CPART takes the object's LOT; each lot
                            // enters the list only once.
                            if (aktLOT == "") logiObj.get("LOT", ref aktLOT);

                            lot = (new string[] { });
                            if (REF != null)
                            {
                                REF.get(new object[] { myLOT, myOFFER, "LOT" }, ref lot);

                                if (aktLOT != null && !CplArray.Contains(lot, aktLOT))
                                {
                                    lot = CplArray.InsertAt(lot, 0, aktLOT);
                                    REF.set(new object[] { myLOT, myOFFER, "LOT" }, lot);
                                }
                            }
                            DtaFilePointer.close(ref modul);
                        }
                    }
                }
                DtaFilePointer.close(ref logiObj);
            }

            //Modulelemente
            foreach (Ename it in alle)
            {
                // Second pass: an element counts when it has a NAME, an XR dictionary or a logical
                // element type. It is recorded only when at least one of CCOM, COFFER, CPART or
                // CPOS is set; the missing ones come from the C3D OFFER defaults.
                DtaFilePointer entity = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadWrite, it, default(object));

                string myNAME = "";
                bool isBAR = entity.lobjGet("NAME", ref myNAME);

                DtaFilePointer iobj = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, it, default(object));
                object[] XR_DICT = { };
                bool isXR = Main.xrDir(iobj, new DataKey("XR"), ref XR_DICT);

                bool isMODUL = null != LanlaVo.Ath.LogiElemType(it);

                if (isBAR || isXR || isMODUL)
                {
                    string my_ORDER = "";
                    bool isORDER = entity.get("CCOM", ref my_ORDER);

                    string my_OFFER = "";
                    bool isOFFER = entity.get("COFFER", ref my_OFFER);

                    string my_LOT = "";
                    bool isLOT = entity.get("CPART", ref my_LOT);

                    string my_POS = "";
                    bool isPOS = entity.get("CPOS", ref my_POS);


                    if (isORDER || isOFFER || isLOT || isPOS)
                    {
                        if (!isORDER) Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref my_ORDER);
                        if (!isOFFER) Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref my_OFFER);
                        if (!isLOT) Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref my_LOT);
                        if (!isPOS) Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref my_POS);

                        all = new string[] { };
                        if (REF != null) REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref all);

                        // A non-empty position already listed for the same order and offer goes
                        // once into DUPLICATE and is not added to POS again; otherwise lot and
                        // position are added. Example: two elements with CPOS "5" under order A
                        // and offer B give POS {"5"} and DUPLICATE {"5"}.
                        if (my_POS.Length > 0 && CplArray.Contains(all, my_POS))
                        {
                            // mehrfach vergebene Positionen --> Dublicate
                            string[] duplicate = { };
                            if (REF != null)
                            {
                                REF.get(new object[] { my_ORDER, my_OFFER, "DUPLICATE" }, ref duplicate);
                                if (my_POS != null && !CplArray.Contains(duplicate, my_POS))
                                {
                                    duplicate = CplArray.InsertAt(duplicate, 0, my_POS);
                                    REF.set(new object[] { my_ORDER, my_OFFER, "DUPLICATE" }, duplicate);
                                }

                            }

                            if (my_LOT != null && !CplArray.Contains(lot, my_LOT)) lot = CplArray.InsertAt(lot, 0, my_LOT);
                            REF.set(new object[] { my_ORDER, my_OFFER, "LOT" }, lot);
                        }
                        else
                        {
                            lot = new string[] { };
                            if (REF != null)
                            {
                                REF.get(new object[] { my_ORDER, my_OFFER, "LOT" }, ref lot);
                                if (my_LOT != null && !CplArray.Contains(lot, my_LOT))
                                {
                                    lot = CplArray.InsertAt(lot, 0, my_LOT);
                                    REF.set(new object[] { my_ORDER, my_OFFER, "LOT" }, lot);
                                }
                            }

                            all = new string[] { };
                            REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref all);
                            all = CplArray.InsertAt(all, 0, my_POS);
                            REF.set(new object[] { my_ORDER, my_OFFER, "POS" }, all);
                        }
                    }

                }
                DtaFilePointer.close(ref entity);
                DtaFilePointer.close(ref iobj);
            }
            // The tree is returned wrapped in a DATAITEM pointer; the caller owns it and closes
            // it, as recalc does.
            return DtaFilePointer.open(DtaType.DATAITEM, DtaFilePointer.kReadWrite, REF);
        }

        // <summary>
        // aktualisiert die logischen Elemente
        // </summary>
        private static bool cysator_logi_object_purge()
        {
            // ARX opens the LOGI_JOB object only when editObj finds one; otherwise it stays a
            // fresh pointer.
            Ename UNUSED = new Ename();
            DtaFilePointer ARX = new DtaFilePointer();
            if (Main.editObj(ref UNUSED, "LOGI_JOB")) { ARX = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, UNUSED, default(object)); }

            // JOB_FILE Defaults holen
            string C3D_ORDER = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref C3D_ORDER);

            string C3D_OFFER = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref C3D_OFFER);

            string C3D_LOT = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref C3D_LOT);

            string C3D_POS = "";
            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref C3D_POS);


            // A default position ending in "0" is stepped once before it serves as fallback for
            // elements without a CPOS.
            if (C3D_POS.Length > 0 && C3D_POS.Substring(C3D_POS.Length - 1, 1) == "0") Main.strIncrement(ref C3D_POS, 1);


            // First pass: in every LOGI_OFFER object, an elevation with neither an XREC nor any
            // INSERT entry is set to null; empty keys are skipped.
            Ename[] LogiObjs = Main.objDictDir("LOGI_OFFER");
            foreach (Ename it in LogiObjs)
            {
                DtaFilePointer logiDICT = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, it, default(object));
                DataKey myDICT = new DataKey();
                myDICT.set("ELEVATION");

                object[] EIN = { };

                if (logiDICT != null)
                {
                    DataItem my_Elem = logiDICT.get(myDICT);
                    if (my_Elem != null) my_Elem.getKeyList(ref EIN);
                    EIN = CplArray.Remove(EIN, "");
                }

                foreach (int iter in EIN)
                {
                    Ename[] INSERTED = { };
                    logiDICT.get(new object[] { "ELEVATION", iter, "INSERT" }, ref INSERTED);

                    Ename repl = new Ename();
                    if (!logiDICT.get(new object[] { "ELEVATION", iter, "XREC" }, ref repl) && INSERTED.Length == 0)
                    {
                        logiDICT.set(new object[] { "ELEVATION", iter }, null);
                    }

                }

                DtaFilePointer.close(ref logiDICT);
            }
		
            // LogiArxLoad runs only when logical elements exist; LogiElemRef then returns the
            // groups of related elements used to widen each INSERT list below.
            Ename[] alle = Main.LogiElemAll();
            if (alle.Length > 0) LanlaVo.Ath.LogiArxLoad();
		
            //Alle LOGI_OFFER Referenzen aktualisieren
            Ename[][] xRefs_lst = new Ename[0][];
            xRefs_lst = LanlaVo.Ath.LogiElemRef(alle);

            foreach (Ename it in alle)
            {
                DtaFilePointer entity = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadWrite, it, default(object));

                // isBAR is true when the element has an OBJECT link; the branches below differ by
                // that link, not by element kind.
                Ename replacement = new Ename();
                bool isBAR = entity.get("OBJECT", ref replacement);

                string current_POS = "";
                entity.get("CPOS", ref current_POS);

                string current_LOT = "";
                entity.get("CPART", ref current_LOT);

                string current_COM = "";
                entity.get("CCOM", ref current_COM);

                // NBR is preset to 1 before get, and whatever ends up here is copied unchanged
                // into the new elevation and back onto the element.
                object myNBR = 1;
                entity.get("NBR", ref myNBR);

                string current_LABEL = "";
                entity.get("LABEL", ref current_LABEL);

                int new_EBENE = -1;
                Ename[] BZIEHUNGSOBJ = null;
                DtaFilePointer blow = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, it, default(object));
                DataKey KOUTL = new DataKey();
                KOUTL.set("OUTL");
                // OUTL is copied from the logical record onto the entity when the entity has none
                // yet.
                if (blow != null && blow.get(KOUTL) == null) blow.set("OUTL", entity.get("OUTL"));
                DtaFilePointer.close(ref blow);

                // When several groups contain the element, the last matching group is used.
                foreach (Ename[] my_xRefs in xRefs_lst)
                {
                    if (CplArray.Contains(my_xRefs, it)) BZIEHUNGSOBJ = my_xRefs;
                }

                DtaFilePointer newENT = new DtaFilePointer();

                if (isBAR) // original
                {
                    newENT = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, replacement, default(object));
                }

                object[] EBENE = { };
                if (newENT != null) newENT.dir("ELEVATION", ref EBENE);
                Ename[] INSERTED = { };

                // An elevation matches when its INSERT list, extended by the element's group, is
                // not empty and its NAME equals the element's CPOS; the last match wins, and -1
                // means none.
                for (int i = 0; i < EBENE.Length; i++)
                {
                    //aktuelle INSERTED
                    INSERTED = (new Ename[] { });
                    newENT.get(new object[] { "ELEVATION", (int)EBENE[i], "INSERT" }, ref INSERTED);

                    if (BZIEHUNGSOBJ != null && BZIEHUNGSOBJ.Length > 0) INSERTED = CplArray.Append(BZIEHUNGSOBJ, INSERTED);
                    bool isELEM = INSERTED != null && INSERTED.Length > 0;

                    //Prüfung der Gleichheit der Positionsnummer
                    string myOBJ_NAME = "";
                    newENT.get(new object[] { "ELEVATION", (int)EBENE[i], "NAME" }, ref myOBJ_NAME);

                    bool isNAME = myOBJ_NAME == current_POS;

                    if (isELEM && isNAME) new_EBENE = (int)EBENE[i];
                }

                if (new_EBENE != -1)
                {
                    INSERTED = (new Ename[] { });
                    newENT.get(new object[] { "ELEVATION", new_EBENE, "INSERT" }, ref INSERTED);

                    // The element is put in front of that elevation's INSERT list if missing, and
                    // its CPOS is set to the elevation NAME.
                    if (!CplArray.Contains(INSERTED, it))
                    {
                        newENT.set(new object[] { "ELEVATION", new_EBENE, "INSERT" }, CplArray.InsertAt(INSERTED, 0, it));
                        string myOBJ_NAME = "";
                        if (newENT.get(new object[] { "ELEVATION", new_EBENE, "NAME" }, ref myOBJ_NAME)) entity.set("CPOS", myOBJ_NAME);
                    }
                }


                if (isBAR) DtaFilePointer.close(ref newENT);

                // Without an OBJECT link, order, lot and position come from the element or the C3D
                // defaults, while the offer always comes from the defaults. The target LOGI_OFFER
                // entry is found by case-insensitive name or created as a new xrecord whose
                // contact fields are set to empty strings when absent.
                if (!isBAR)
                {
                    //Angebot
                    string myORDER = current_COM.Length > 0 ? current_COM : C3D_ORDER;
                    string myOFFER = C3D_OFFER;
                    string myPART = current_LOT.Length > 0 ? current_LOT : C3D_LOT;
                    current_POS = current_POS.Length > 0 ? current_POS : C3D_POS;

                    string objName = LogiElemOfferDlg.ath_logi_object_libname(myOFFER, myORDER);

                    DtaFilePointer blockObj = new DtaFilePointer();
                    string[] allLogi_offer = Main.dictDir("LOGI_OFFER");
                    bool isGeg = false;
                    foreach (string ss in allLogi_offer)
                        if (ss.ToUpper() == objName.ToUpper()) isGeg = true;
                    if (isGeg)
                    {
                        string[] nestedList4 = { "LOGI_OFFER", objName };
                        replacement = Main.dictObj(nestedList4);
                        blockObj = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, replacement, default(object));
                    }
                    else
                    {
                        Ename myKEY = null;
                        string[] nestedList5 = { "LOGI_OFFER", objName };
                        Main.dictXRec(ref myKEY, nestedList5, true);
                        blockObj = DtaFilePointer.open(DtaType.kXRec, DtaFilePointer.kReadWrite, myKEY);
                        blockObj.set(new object[] { "LOGI_OFFER", objName }, ARX.get(""));
                        blockObj.set("OBJECT", "");
                        blockObj.set("OFFER", myOFFER);
                        blockObj.set("LOT", myPART);
                        blockObj.set("JOB", myORDER);

                        blockObj.set("INVOICENO", "");
                        blockObj.set("INVOICENO", (string)Cpl_Net.Main.acadGetVar("loginname"));
                        blockObj.set("PERSONINCHARGETECH", "");
                        string[] nestedList6 = { "TITLE", "NAME1", "NAME2", "STREET", "ZIP", "PLACE", "COUNTRY", "ADDRESS7", "ADDRESS8", "ADDRESS9", "TEL", "PHONE2", "FAX" };
                        foreach (String fil in nestedList6)
                        {
                            string item = "";
                            if (!blockObj.get(fil, ref item)) blockObj.set(fil, "");
                        }
                    }

                    // The new elevation number is 1 when none exist, the single key plus 1 for one
                    // key, and otherwise one past the larger of the last two keys in the order dir
                    // returns them; keys {1,2,3} give 4.
                    object[] EIN = new object[0];
                    if (blockObj != null) blockObj.dir("ELEVATION", ref EIN);
                    EIN = CplArray.Remove(EIN, "");
                    if (EIN.Length == 0) { new_EBENE = 1; }
                    else if (EIN.Length == 1) { new_EBENE = (int)EIN[0] + 1; }
                    else if (EIN.Length > 1)
                    {
                        for (int i = 0; i < EIN.Length - 1; i++) new_EBENE = Math.Max((int)EIN[i], (int)EIN[i + 1]);
                        new_EBENE++;
                    }

                    // current_POS is stepped by 1 until no elevation of the target object uses it.
                    CplMap_Unsorted<int, string> POS_map = LogiElemDlg.ath_logi_object_positions(blockObj);
                    string[] POS_nam = POS_map.Values;
                    while (CplArray.Contains(POS_nam, current_POS)) Main.strIncrement(ref current_POS, 1);

                    // The new elevation holds only this element. The element then gets order,
                    // offer, lot, position and the link to the target object, and objUpd refreshes
                    // it.
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "INSERT" }, new Ename[] { it });
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "NAME" }, current_POS);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "NBR" }, myNBR);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "LABEL" }, current_LABEL);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "LOT" }, myPART);

                    blockObj.set("POSITION", current_POS);
                    blockObj.set("LOT", current_LOT);

                    entity.set("LABEL", current_LABEL);
                    entity.set("CPOS", current_POS);
                    entity.set("CPART", myPART);
                    entity.set("CCOM", myORDER);
                    entity.set("COFFER", myOFFER);

                    entity.set("NBR", myNBR);
                    entity.set("OBJECT", replacement);
                    Main.objUpd(it);
                    DtaFilePointer.close(ref blockObj);
                }
                else if (new_EBENE == -1)
                {
                    //neue Ebene erstellen
                    DtaFilePointer blockObj = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, replacement, default(object));
                    // Linked element without a matching elevation: a new elevation is appended to
                    // the linked object with the same numbering and free-name rules, using the
                    // element's own lot instead of a default.
                    object[] EIN = new object[0];
                    if (blockObj != null) blockObj.dir("ELEVATION", ref EIN);
                    EIN = CplArray.Remove(EIN, "");
                    if (EIN.Length == 0) { new_EBENE = 1; }
                    else if (EIN.Length == 1) { new_EBENE = (int)EIN[0] + 1; }
                    else if (EIN.Length > 1)
                    {
                        for (int i = 0; i < EIN.Length - 1; i++) new_EBENE = Math.Max((int)EIN[i], (int)EIN[i + 1]);
                        new_EBENE++;
                    }

                    CplMap_Unsorted<int, string> objMap = LogiElemDlg.ath_logi_object_positions(blockObj);
                    string[] objNames = objMap.Values;

                    //Namen prüfen und gegebenenfalls neuen Wert finden
                    while (CplArray.Contains(objNames, current_POS)) Main.strIncrement(ref current_POS, 1);

                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "INSERT" }, new Ename[] { it });
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "NAME" }, current_POS);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "NBR" }, myNBR);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "LABEL" }, current_LABEL);
                    blockObj.set(new object[] { "ELEVATION", new_EBENE, "LOT" }, current_LOT);

                    blockObj.set("POSITION", current_POS);
                    blockObj.set("LOT", current_LOT);

                    entity.set("LABEL", current_LABEL);
                    entity.set("CPOS", current_POS);
                    entity.set("CPART", current_LOT);
                    entity.set("NBR", myNBR);
                    Main.objUpd(it);
                    DtaFilePointer.close(ref blockObj);
                }
                // The entity pointer is closed for every element, whichever branch ran.
                DtaFilePointer.close(ref entity);

            }
            DtaFilePointer.close(ref ARX);
            // Returns false on every path; the caller in this class ignores the result.
            return false;
        }

        // <summary>
        // Reorganisation der Duplikate
        // </summary>
        private void cysator_c3d_renumber_reorg(string order0, string offer0)
        {
            // OBJ is fixed to 3, so panels and bars are both scanned regardless of the stored OBJ
            // setting.
            int myOBJ = 3;

            Ename[] EELL = {};

            if ((myOBJ & 2) == 2) EELL = CplArray.Append(EELL, Main.buildPanelAll());
            if ((myOBJ & 1) == 1) EELL = CplArray.Append(EELL, Main.buildBarAll());

            //REF : ORDER-OFFER-POSITION-->NAME_ELEM
            DataItem REF = new DataItem();
            string[] all = {};
            string[] lot = {};

            foreach (Ename it in EELL)
            {
                DtaFilePointer entity = DtaFilePointer.open(DtaType.kLogi, DtaFilePointer.kReadWrite, it, default(object));

                string myNAME = "";
                // Only elements with a NAME or a non-empty XR dictionary are considered.
                bool isBAR = entity.get("NAME", ref myNAME);

                DtaFilePointer XR = DtaFilePointer.open(DtaType.kEnt, DtaFilePointer.kReadWrite, it, default(object));
                object[] XR_DICT = { };
                Main.xrDir(XR, new DataKey("XR"), ref XR_DICT);
                bool isXR = XR_DICT.Length > 0;

                if (isBAR || isXR)
                {
                    string my_ORDER = "";
                    bool isORDER = entity.get("CCOM", ref my_ORDER);

                    string my_OFFER = "";
                    bool isOFFER = entity.get("COFFER", ref my_OFFER);

                    string my_LOT = "";
                    bool isLOT = entity.get("CPART", ref my_LOT);

                    string my_POS = "";
                    bool isPOS = entity.get("CPOS", ref my_POS);


                    if (isORDER || isOFFER || isLOT || isPOS)
                    {
                        if (!isORDER) Main.cfgGet(new object[] { "C3D", "OFFER", "ORDER" }, ref my_ORDER);
                        if (!isOFFER) Main.cfgGet(new object[] { "C3D", "OFFER", "OFFER" }, ref my_OFFER);
                        if (!isLOT) Main.cfgGet(new object[] { "C3D", "OFFER", "LOT" }, ref my_LOT);
                        if (!isPOS) Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref my_POS);

                        // Despite its name, lot holds the POS list for the element's order and
                        // offer here.
                        lot = new string[] { };
                        if (REF != null) REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref lot);

                        // vorhandene Position behalten
                        bool haltenPOS = my_POS.Length > 0 && CplArray.Contains(lot, my_POS);
                        // For the order and offer being reorganised, a position that is already
                        // taken gets replaced: step 0 first, the default position when that yields
                        // empty, then step by 1 until free. The result goes to CPOS and the
                        // element is refreshed; elements of other orders or offers keep their
                        // numbers and may end up as duplicates.
                        if (order0 == my_ORDER && offer0 == my_OFFER && haltenPOS)
                        {
                            Main.strIncrement(ref my_POS, 0);
                            if (my_POS == "") Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref my_POS);

                            lot = new string[] { };
                            REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref lot);
                            while (CplArray.Contains(lot, my_POS)) Main.strIncrement(ref my_POS, 1);

                            entity.set("CPOS", my_POS);
                            Main.objUpd(it);
                        }

                        // get overwrites my_POS with the stored CPOS when one exists; only
                        // elements without a CPOS get the computed value written.
                        if (!entity.get("CPOS", ref my_POS))
                        {
                            entity.set("CPOS", my_POS);
                            Main.objUpd(it);
                        }


                        //doppelt vergebene Positionsnummer
                        lot = new string[] { };
                        REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref lot);
                        // A renumbered element is no longer in the list and takes the else branch,
                        // which records its new position; a position still taken is added to
                        // DUPLICATE once and its lot is recorded.
                        if (my_POS.Length > 0 && lot.Length > 0 && CplArray.Contains(lot, my_POS))
                        {
                            string[] duplicate = { };
                            if (REF != null)
                            {
                                REF.get(new object[] { my_ORDER, my_OFFER, "DUPLICATE" }, ref duplicate);
                                if (my_POS != null && !CplArray.Contains(duplicate, my_POS))
                                {
                                    duplicate = CplArray.InsertAt(duplicate, 0, my_POS);
                                    REF.set(new object[] { my_ORDER, my_OFFER, "DUPLICATE" }, duplicate);
                                }
                            }

                            all = new string[] { };
                            if (REF != null)
                            {
                                REF.get(new object[] { my_ORDER, my_OFFER, "LOT" }, ref all);
                                if (my_LOT != null && !CplArray.Contains(all, my_LOT))
                                {
                                    all = CplArray.InsertAt(all, 0, my_LOT);
                                    REF.set(new object[] { my_ORDER, my_OFFER, "LOT" }, all);
                                }
                            }
                        }
                        else
                        {
                            all = new string[] { };
                            if (REF != null)
                            {
                                REF.get(new object[] { my_ORDER, my_OFFER, "LOT" }, ref all);
                                if (my_LOT != null && !CplArray.Contains(all, my_LOT))
                                {
                                    all = CplArray.InsertAt(all, 0, my_LOT);
                                    REF.set(new object[] { my_ORDER, my_OFFER, "LOT" }, all);
                                }
                            }

                            lot = new string[] { };
                            REF.get(new object[] { my_ORDER, my_OFFER, "POS" }, ref lot);
                            lot = CplArray.InsertAt(lot, 0, my_POS);
                            REF.set(new object[] { my_ORDER, my_OFFER, "POS" }, lot);
                        }

                    }
                }
                DtaFilePointer.close(ref entity);
                DtaFilePointer.close(ref XR);
            }

            // The finished tree replaces REF in the configuration; defaults uses it for the
            // duplicate warning and to enable the change task.
            Main.cfgSet(new object[] { "*RENUMBER*", "REF" }, REF);
        }

        /// <summary>
        /// Aufräumen von nicht mehr benötigten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaiste verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // <summary>
        // Erforderliche Methode für die Designerunterstützung.
        // Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        // </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dRenumberDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.change_radio = new System.Windows.Forms.RadioButton();
            this.renumber_radio = new System.Windows.Forms.RadioButton();
            this.order_tb = new SolriNia.Controls.cplTextBox();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.order_lbl = new System.Windows.Forms.Label();
            this.offer_tb = new SolriNia.Controls.cplTextBox();
            this.order_lst_btn = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.lot_lst_btn = new System.Windows.Forms.Button();
            this.offer_lst_btn = new System.Windows.Forms.Button();
            this.lot_tb = new SolriNia.Controls.cplTextBox();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.lot_chg_radio = new System.Windows.Forms.RadioButton();
            this.offer_chg_radio = new System.Windows.Forms.RadioButton();
            this.order_chg_radio = new System.Windows.Forms.RadioButton();
            this.start_tb = new SolriNia.Controls.cplTextBox();
            this.incr_lbl = new System.Windows.Forms.Label();
            this.start_lbl = new System.Windows.Forms.Label();
            this.incr_tb = new SolriNia.Controls.cplTextBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.panel_chk = new System.Windows.Forms.CheckBox();
            this.bar_chk = new System.Windows.Forms.CheckBox();
            this.all_radio = new System.Windows.Forms.RadioButton();
            this.own_radio = new System.Windows.Forms.RadioButton();
            this.new_radio = new System.Windows.Forms.RadioButton();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.object_btn = new System.Windows.Forms.Button();
            this.reorg_btn = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(67, 464);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Text = "Anwenden";
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.change_radio);
            this.gb1.Controls.Add(this.renumber_radio);
            this.gb1.Location = new System.Drawing.Point(13, 11);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(332, 48);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Aufgabe";
            // 
            // change_radio
            // 
            this.change_radio.AutoSize = true;
            this.change_radio.Location = new System.Drawing.Point(209, 19);
            this.change_radio.Name = "change_radio";
            this.change_radio.Size = new System.Drawing.Size(59, 17);
            this.change_radio.TabIndex = 1;
            this.change_radio.TabStop = true;
            this.change_radio.Text = "Ändern";
            this.change_radio.UseVisualStyleBackColor = true;
            this.change_radio.Click += new System.EventHandler(this.radio_change_Click);
            // 
            // renumber_radio
            // 
            this.renumber_radio.AutoSize = true;
            this.renumber_radio.Location = new System.Drawing.Point(26, 19);
            this.renumber_radio.Name = "renumber_radio";
            this.renumber_radio.Size = new System.Drawing.Size(91, 17);
            this.renumber_radio.TabIndex = 0;
            this.renumber_radio.TabStop = true;
            this.renumber_radio.Text = "Positionierung";
            this.renumber_radio.UseVisualStyleBackColor = true;
            this.renumber_radio.Click += new System.EventHandler(this.radio_renumber_Click);
            // 
            // order_tb
            // 
            this.order_tb.Location = new System.Drawing.Point(145, 19);
            this.order_tb.Name = "order_tb";
            this.order_tb.Size = new System.Drawing.Size(137, 20);
            this.order_tb.TabIndex = 1;
            this.order_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_order_Validating);
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(14, 50);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(47, 13);
            this.offer_lbl.TabIndex = 3;
            this.offer_lbl.Tag = "";
            this.offer_lbl.Text = "Angebot";
            // 
            // order_lbl
            // 
            this.order_lbl.AutoSize = true;
            this.order_lbl.Location = new System.Drawing.Point(14, 22);
            this.order_lbl.Name = "order_lbl";
            this.order_lbl.Size = new System.Drawing.Size(41, 13);
            this.order_lbl.TabIndex = 0;
            this.order_lbl.Tag = "";
            this.order_lbl.Text = "Auftrag";
            // 
            // offer_tb
            // 
            this.offer_tb.Location = new System.Drawing.Point(145, 47);
            this.offer_tb.Name = "offer_tb";
            this.offer_tb.Size = new System.Drawing.Size(137, 20);
            this.offer_tb.TabIndex = 4;
            this.offer_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_offer_Validating);
            // 
            // order_lst_btn
            // 
            this.order_lst_btn.Location = new System.Drawing.Point(288, 17);
            this.order_lst_btn.Name = "order_lst_btn";
            this.order_lst_btn.Size = new System.Drawing.Size(36, 23);
            this.order_lst_btn.TabIndex = 2;
            this.order_lst_btn.Tag = "";
            this.order_lst_btn.Text = "...";
            this.order_lst_btn.UseVisualStyleBackColor = true;
            this.order_lst_btn.Click += new System.EventHandler(this.btn_order_lst_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.lot_lst_btn);
            this.gb2.Controls.Add(this.offer_lst_btn);
            this.gb2.Controls.Add(this.lot_tb);
            this.gb2.Controls.Add(this.order_lst_btn);
            this.gb2.Controls.Add(this.order_tb);
            this.gb2.Controls.Add(this.lot_lbl);
            this.gb2.Controls.Add(this.offer_tb);
            this.gb2.Controls.Add(this.order_lbl);
            this.gb2.Controls.Add(this.offer_lbl);
            this.gb2.Location = new System.Drawing.Point(14, 70);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(330, 107);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Zuordnen";
            // 
            // lot_lst_btn
            // 
            this.lot_lst_btn.Location = new System.Drawing.Point(288, 71);
            this.lot_lst_btn.Name = "lot_lst_btn";
            this.lot_lst_btn.Size = new System.Drawing.Size(36, 23);
            this.lot_lst_btn.TabIndex = 8;
            this.lot_lst_btn.Tag = "";
            this.lot_lst_btn.Text = "...";
            this.lot_lst_btn.UseVisualStyleBackColor = true;
            this.lot_lst_btn.Click += new System.EventHandler(this.btn_lot_lst_Click);
            // 
            // offer_lst_btn
            // 
            this.offer_lst_btn.Location = new System.Drawing.Point(288, 44);
            this.offer_lst_btn.Name = "offer_lst_btn";
            this.offer_lst_btn.Size = new System.Drawing.Size(36, 23);
            this.offer_lst_btn.TabIndex = 5;
            this.offer_lst_btn.Tag = "";
            this.offer_lst_btn.Text = "...";
            this.offer_lst_btn.UseVisualStyleBackColor = true;
            this.offer_lst_btn.Click += new System.EventHandler(this.btn_offer_lst_Click);
            // 
            // lot_tb
            // 
            this.lot_tb.Location = new System.Drawing.Point(145, 73);
            this.lot_tb.Name = "lot_tb";
            this.lot_tb.Size = new System.Drawing.Size(137, 20);
            this.lot_tb.TabIndex = 7;
            this.lot_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_lot_Validating);
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(14, 76);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(82, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "Teilauftrag/ Los";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.lot_chg_radio);
            this.gb3.Controls.Add(this.offer_chg_radio);
            this.gb3.Controls.Add(this.order_chg_radio);
            this.gb3.Location = new System.Drawing.Point(11, 183);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(332, 48);
            this.gb3.TabIndex = 3;
            this.gb3.TabStop = false;
            this.gb3.Text = "Ändern";
            // 
            // lot_chg_radio
            // 
            this.lot_chg_radio.AutoSize = true;
            this.lot_chg_radio.Location = new System.Drawing.Point(225, 19);
            this.lot_chg_radio.Name = "lot_chg_radio";
            this.lot_chg_radio.Size = new System.Drawing.Size(100, 17);
            this.lot_chg_radio.TabIndex = 2;
            this.lot_chg_radio.TabStop = true;
            this.lot_chg_radio.Text = "Teilauftrag/ Los";
            this.lot_chg_radio.UseVisualStyleBackColor = true;
            this.lot_chg_radio.Click += new System.EventHandler(this.radio_lot_chg_Click);
            // 
            // offer_chg_radio
            // 
            this.offer_chg_radio.AutoSize = true;
            this.offer_chg_radio.Location = new System.Drawing.Point(124, 19);
            this.offer_chg_radio.Name = "offer_chg_radio";
            this.offer_chg_radio.Size = new System.Drawing.Size(65, 17);
            this.offer_chg_radio.TabIndex = 1;
            this.offer_chg_radio.TabStop = true;
            this.offer_chg_radio.Text = "Angebot";
            this.offer_chg_radio.UseVisualStyleBackColor = true;
            this.offer_chg_radio.Click += new System.EventHandler(this.radio_offer_chg_Click);
            // 
            // order_chg_radio
            // 
            this.order_chg_radio.AutoSize = true;
            this.order_chg_radio.Location = new System.Drawing.Point(26, 19);
            this.order_chg_radio.Name = "order_chg_radio";
            this.order_chg_radio.Size = new System.Drawing.Size(59, 17);
            this.order_chg_radio.TabIndex = 0;
            this.order_chg_radio.TabStop = true;
            this.order_chg_radio.Text = "Auftrag";
            this.order_chg_radio.UseVisualStyleBackColor = true;
            this.order_chg_radio.Click += new System.EventHandler(this.radio_order_chg_Click);
            // 
            // start_tb
            // 
            this.start_tb.Location = new System.Drawing.Point(146, 19);
            this.start_tb.Name = "start_tb";
            this.start_tb.Size = new System.Drawing.Size(137, 20);
            this.start_tb.TabIndex = 1;
            this.start_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_start_Validating);
            // 
            // incr_lbl
            // 
            this.incr_lbl.AutoSize = true;
            this.incr_lbl.Location = new System.Drawing.Point(15, 50);
            this.incr_lbl.Name = "incr_lbl";
            this.incr_lbl.Size = new System.Drawing.Size(56, 13);
            this.incr_lbl.TabIndex = 2;
            this.incr_lbl.Tag = "";
            this.incr_lbl.Text = "Zählschritt";
            // 
            // start_lbl
            // 
            this.start_lbl.AutoSize = true;
            this.start_lbl.Location = new System.Drawing.Point(15, 22);
            this.start_lbl.Name = "start_lbl";
            this.start_lbl.Size = new System.Drawing.Size(29, 13);
            this.start_lbl.TabIndex = 0;
            this.start_lbl.Tag = "";
            this.start_lbl.Text = "Start";
            // 
            // incr_tb
            // 
            this.incr_tb.Location = new System.Drawing.Point(146, 47);
            this.incr_tb.Name = "incr_tb";
            this.incr_tb.Size = new System.Drawing.Size(76, 20);
            this.incr_tb.TabIndex = 3;
            this.incr_tb.Validating += new System.ComponentModel.CancelEventHandler(this.tb_incr_Validating);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.start_lbl);
            this.gb4.Controls.Add(this.start_tb);
            this.gb4.Controls.Add(this.incr_tb);
            this.gb4.Controls.Add(this.incr_lbl);
            this.gb4.Location = new System.Drawing.Point(13, 240);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(329, 86);
            this.gb4.TabIndex = 4;
            this.gb4.TabStop = false;
            this.gb4.Text = "Positionsnummer";
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.panel_chk);
            this.gb5.Controls.Add(this.bar_chk);
            this.gb5.Controls.Add(this.all_radio);
            this.gb5.Controls.Add(this.own_radio);
            this.gb5.Controls.Add(this.new_radio);
            this.gb5.Location = new System.Drawing.Point(11, 332);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(332, 72);
            this.gb5.TabIndex = 5;
            this.gb5.TabStop = false;
            this.gb5.Text = "Anwenden";
            // 
            // panel_chk
            // 
            this.panel_chk.AutoSize = true;
            this.panel_chk.Location = new System.Drawing.Point(184, 19);
            this.panel_chk.Name = "panel_chk";
            this.panel_chk.Size = new System.Drawing.Size(72, 17);
            this.panel_chk.TabIndex = 1;
            this.panel_chk.Text = "Füllungen";
            this.panel_chk.UseVisualStyleBackColor = true;
            this.panel_chk.CheckedChanged += new System.EventHandler(this.chk_panel_CheckedChanged);
            // 
            // bar_chk
            // 
            this.bar_chk.AutoSize = true;
            this.bar_chk.Location = new System.Drawing.Point(26, 19);
            this.bar_chk.Name = "bar_chk";
            this.bar_chk.Size = new System.Drawing.Size(54, 17);
            this.bar_chk.TabIndex = 0;
            this.bar_chk.Text = "Stäbe";
            this.bar_chk.UseVisualStyleBackColor = true;
            this.bar_chk.CheckedChanged += new System.EventHandler(this.chk_bar_CheckedChanged);
            // 
            // all_radio
            // 
            this.all_radio.AutoSize = true;
            this.all_radio.Location = new System.Drawing.Point(244, 42);
            this.all_radio.Name = "all_radio";
            this.all_radio.Size = new System.Drawing.Size(42, 17);
            this.all_radio.TabIndex = 4;
            this.all_radio.TabStop = true;
            this.all_radio.Text = "Alle";
            this.all_radio.UseVisualStyleBackColor = true;
            this.all_radio.Click += new System.EventHandler(this.radio_all_Click);
            // 
            // own_radio
            // 
            this.own_radio.AutoSize = true;
            this.own_radio.Location = new System.Drawing.Point(124, 42);
            this.own_radio.Name = "own_radio";
            this.own_radio.Size = new System.Drawing.Size(88, 17);
            this.own_radio.TabIndex = 3;
            this.own_radio.TabStop = true;
            this.own_radio.Text = "+ Zugehörige";
            this.own_radio.UseVisualStyleBackColor = true;
            this.own_radio.Click += new System.EventHandler(this.radio_own_Click);
            // 
            // new_radio
            // 
            this.new_radio.AutoSize = true;
            this.new_radio.Location = new System.Drawing.Point(26, 42);
            this.new_radio.Name = "new_radio";
            this.new_radio.Size = new System.Drawing.Size(51, 17);
            this.new_radio.TabIndex = 2;
            this.new_radio.TabStop = true;
            this.new_radio.Text = "Neue";
            this.new_radio.UseVisualStyleBackColor = true;
            this.new_radio.Click += new System.EventHandler(this.radio_new_Click);
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(36, 407);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 6;
            this.msg_lbl.Tag = "";
            this.msg_lbl.Text = "msg";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(13, 407);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 23;
            this.error_pb.TabStop = false;
            // 
            // object_btn
            // 
            this.object_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.object_btn.Location = new System.Drawing.Point(222, 435);
            this.object_btn.Name = "object_btn";
            this.object_btn.Size = new System.Drawing.Size(74, 23);
            this.object_btn.TabIndex = 8;
            this.object_btn.Tag = "";
            this.object_btn.Text = "Objekt <";
            this.object_btn.UseVisualStyleBackColor = true;
            this.object_btn.Click += new System.EventHandler(this.btn_object_Click);
            // 
            // reorg_btn
            // 
            this.reorg_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.reorg_btn.Location = new System.Drawing.Point(67, 435);
            this.reorg_btn.Name = "reorg_btn";
            this.reorg_btn.Size = new System.Drawing.Size(149, 23);
            this.reorg_btn.TabIndex = 7;
            this.reorg_btn.Tag = "";
            this.reorg_btn.Text = "Duplikate positionieren";
            this.reorg_btn.UseVisualStyleBackColor = true;
            this.reorg_btn.Click += new System.EventHandler(this.btn_reorg_Click);
            // 
            // c3dRenumberDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 496);
            this.Controls.Add(this.reorg_btn);
            this.Controls.Add(this.object_btn);
            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.error_pb);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CysatorC3dRenumberDlg";
            this.Text = "Positionen";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.error_pb, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);
            this.Controls.SetChildIndex(this.object_btn, 0);
            this.Controls.SetChildIndex(this.reorg_btn, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
