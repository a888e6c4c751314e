/*
 * Shows a modal picker that lists the orders, offers or lots found in the "*RENUMBER*" "REF"
 * config tree and lets the user choose one of them. The static ath_c3d_renumber_list stores which
 * level to list under "*RENUMBER_LIST*" "ITEM" and then shows the dialog. If m_ret is 1
 * afterwards, it copies the chosen value from "*RENUMBER_LIST*" "ACT" back into "*RENUMBER*". The
 * state the methods share lives in that config, not in fields. ath_c3d_renumber_list_defaults
 * rebuilds the list and corrects ACT, and a selection change writes ACT and then calls the
 * defaults method again. The flag m_defaults_is_running keeps the repopulating of the list from
 * re-entering the selection handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SolriNia.Basics;

using Main = Cpl_Net.Main;
using DataItem = Cpl_Net.DataItem;

namespace SolriNia.Dialoge
{
    /// <summary>
    /// The dialog gets its buttons, panel4, m_ret, m_isInitialized and the RSC_MAP/HLP_MAP lists
    /// from CplForm; only the list and labels are declared here.
    /// </summary>
    public class C3dRenumberListDlg : CplForm
    {
        #region Fields...

        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion Fields...

        #region Constructors...

        //-------------------------------------------------------------------
        public C3dRenumberListDlg()
        //-------------------------------------------------------------------
        {
            InitializeComponent();

            // Set only after InitializeComponent has created every control.
            m_isInitialized = true;

        } // C3dRenumberListDlg

        #endregion Constructors...

        #region Events...

        //-------------------------------------------------------------------
        public override void DlgInit()
        //-------------------------------------------------------------------
        {
            // Each text call passes a message key plus a German fallback text.
            setFormText("ATH_C3D_093", "Übersicht");

            m_helpTopic = "ath_st3d_renumber";
            m_bez = "C3D_RENUMBER_LIST";
            
            // The resource and help maps are filled before the defaults run, so the buttons are
            // set up before the list is populated.
            setRscMAP();
            setHelpMAP();

            //--------------------------------------------
            // Default Behavior...
            //--------------------------------------------
            ath_c3d_renumber_list_defaults();


        } // DlgInit

        //-------------------------------------------------------------------
        private void setRscMAP()
        //-------------------------------------------------------------------
        {
            // Each entry pairs a control name with a message key and fallback text; upd is then
            // run over the form's controls.
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "ATH_C3D_094", "Übernehmen"));
            RSC_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", this.Controls);
        }

        //-------------------------------------------------------------------
        private void setHelpMAP()
        //-------------------------------------------------------------------
        {
            // Help texts for the three buttons, keyed by control name like the resource map.
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CplForm.CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));

        } // setHelpMAP

        //-------------------------------------------------------------------
        private void lb_items_SelectedIndexChanged(object sender, EventArgs e)
        //-------------------------------------------------------------------
        {
            // "items" is the only key this dialog passes to the action method.
            ath_c3d_renumber_list_action("items");
        } // lb_items_SelectedIndexChanged

        //-------------------------------------------------------------------
        private void ath_c3d_renumber_list_action(string key)
        //-------------------------------------------------------------------
        {
            // Clearing the list or setting SelectedIndex inside the defaults method raises
            // SelectedIndexChanged; without this return, that event would overwrite ACT and call
            // the defaults method recursively.
            if (m_defaults_is_running) return;

            //--------------------------------------------------------
            string listitem = "";
            // ITEM decides which of the three arrays below the list's selected index refers to.
            Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ITEM" }, ref listitem);

            //--------------------------------------------------------
            string order = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);

            string offer = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);

            string lot = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);

            // The tree is read as REF[order] holding offer keys, with REF[order][offer]["LOT"]
            // holding a string array of lots.
            DataItem p_ref = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });

            object[] order_ref = new object[0];
            if (p_ref != null)
                p_ref.getKeyList(ref order_ref);

            // Empty keys are removed and the rest sorted exactly as in
            // ath_c3d_renumber_list_defaults, because SelectedIndex is used as a direct index into
            // these arrays and both orders must match.
            order_ref = CplArray.Remove(order_ref, "");
            Array.Sort(order_ref);

            object[] offer_ref = new object[0];
            // Offers are read only under the currently stored order, not under the one being
            // selected.
            if (p_ref != null && p_ref.get(order) != null)
                p_ref.get(order).getKeyList(ref offer_ref);

            offer_ref = CplArray.Remove(offer_ref, "");
            Array.Sort(offer_ref);

            string[] lot_ref = new string[0];
            if (p_ref != null)
            {
                // Lots come from the stored order and offer; if that path holds nothing, lot_ref
                // stays empty.
                p_ref.get(new object[] { order, offer, "LOT" }, ref lot_ref);
                Array.Sort(lot_ref);
            }

            //--------------------------------------------------------
            if (key == "items")
            {
                if (listitem == "ORDER")
                {
                    int i = items_lb.SelectedIndex;
                    // SelectedIndex is -1 when nothing is selected; the length check also covers a
                    // list that no longer matches the config.
                    if (i != -1 && i < order_ref.Length)
                    {
                        string newvalue = (string)order_ref[i];
                        // Writing ACT and re-running the defaults reselects the entry and
                        // re-evaluates whether OK is enabled.
                        Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, newvalue);

                        ath_c3d_renumber_list_defaults();
                    }
                }
                else if (listitem == "OFFER")
                {
                    int i = items_lb.SelectedIndex;
                    if (i != -1 && i < offer_ref.Length)
                    {
                        string newvalue = (string)offer_ref[i];
                        Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, newvalue);

                        ath_c3d_renumber_list_defaults();
                    }
                }
                else if (listitem == "LOT")
                {
                    int i = items_lb.SelectedIndex;
                    if (i != -1 && i < lot_ref.Length)
                    {
                        string newvalue = lot_ref[i];
                        Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, newvalue);

                        ath_c3d_renumber_list_defaults();
                    }
                } // LOT

            } // end of key

        } // ath_c3d_renumber_list_action

        //-------------------------------------------------------------------
        private void ath_c3d_renumber_list_defaults()
        //-------------------------------------------------------------------
        {
            // Raised for the whole rebuild so every list event it causes is ignored by the action
            // method.
            m_defaults_is_running = true;

            //--------------------------------------------------------
            string listitem = "";
            Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ITEM" }, ref listitem);

            //--------------------------------------------------------
            string order = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);

            string offer = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);

            string lot = "";
            Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);

            DataItem p_ref = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });

            object[] order_ref = new object[0];
            if (p_ref != null)
                p_ref.getKeyList(ref order_ref);

            order_ref = CplArray.Remove(order_ref, "");
            Array.Sort(order_ref);

            object[] offer_ref = new object[0];
            if (p_ref != null && p_ref.get(order) != null)
                p_ref.get(order).getKeyList(ref offer_ref);

            offer_ref = CplArray.Remove(offer_ref, "");
            Array.Sort(offer_ref);

            string[] lot_ref = new string[0];
            if (p_ref != null)
            {
                p_ref.get(new object[] { order, offer, "LOT" }, ref lot_ref);
                Array.Sort(lot_ref);
            }

            //--------------------------------------------------------
            string newvalue = "";
            // ACT holds the candidate value that the static caller will read after OK.
            Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ACT" }, ref newvalue);

            // A value not in the current list is replaced with the first entry, or with "" if the
            // list is empty. Example: ACT "A7" with orders {"A1","A3"} becomes "A1".
            if (listitem == "ORDER")
            {
                if (!CplArray.Contains(order_ref, newvalue))
                    newvalue = order_ref.Length > 0 ? (string)order_ref[0] : "";
            }
            else if (listitem == "OFFER")
            {
                if (!CplArray.Contains(offer_ref, newvalue))
                    newvalue = offer_ref.Length > 0 ? (string)offer_ref[0] : "";
            }
            else if (listitem == "LOT")
            {
                if (!CplArray.Contains(lot_ref, newvalue))
                    newvalue = lot_ref.Length > 0 ? lot_ref[0] : "";
            }

            // The corrected value is written back so that ACT always names an entry of the list on
            // display, or is empty.
            Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ACT" }, newvalue);

            //--------------------------------------------------------
            if (listitem == "ORDER")
            {
                // At the order level there is no higher context, so both context labels are
                // blanked.
                order_lbl.Text = "";
                offer_lbl.Text = "";
                item_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag");

                items_lb.Items.Clear();
                foreach (object item in order_ref)
                    items_lb.Items.Add(item);

                if (newvalue.Length > 0)
                {
                    // The Contains check makes pos -1 when the value is missing, and the selection
                    // is then left unchanged.
                    int pos = CplArray.Contains(order_ref, newvalue) ? CplArray.IndexOf(order_ref, newvalue) : -1;
                    if (pos != -1)
                        items_lb.SelectedIndex = pos;

                    // The list is locked when it holds a single entry, since there is nothing else
                    // to pick.
                    items_lb.Enabled = order_ref.Length > 1;
                    // OK stays disabled while the choice equals the current "*RENUMBER*" value.
                    // Example: ORDER "A1" and ACT "A1" means disabled; selecting "A3" enables it.
                    btn_OK.Enabled = order == newvalue ? false : true;
                }
                else
                {
                    // With an empty list or an empty ACT there is nothing to accept.
                    items_lb.Enabled = false;
                    btn_OK.Enabled = false;
                }

                // Message label and warning icon are hidden on each listed level.
                msg_lbl.Visible = error_pb.Visible = false;
            }
            else if (listitem == "OFFER")
            {
                // For offers, the order they belong to is shown as context above the list.
                order_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag") + ": " + order;
                offer_lbl.Text = "";
                item_lbl.Text = Main.getMsg("ATH_C3D_082", "Angebot");

                items_lb.Items.Clear();
                foreach (object item in offer_ref)
                    items_lb.Items.Add(item);

                if (newvalue.Length > 0)
                {
                    int pos = CplArray.Contains(offer_ref, newvalue) ? CplArray.IndexOf(offer_ref, newvalue) : -1;
                    if (pos != -1)
                        items_lb.SelectedIndex = pos;

                    items_lb.Enabled = offer_ref.Length > 1;
                    btn_OK.Enabled = offer == newvalue ? false : true;
                }
                else
                {
                    items_lb.Enabled = false;
                    btn_OK.Enabled = false;
                }

                msg_lbl.Visible = error_pb.Visible = false;
            }
            else if (listitem == "LOT")
            {
                // For lots, both the order and the offer are shown as context.
                order_lbl.Text = Main.getMsg("ATH_C3D_091", "Auftrag") + ": " + order;
                offer_lbl.Text = Main.getMsg("ATH_C3D_082", "Angebot") + ": " + offer;
                item_lbl.Text = Main.getMsg("ATH_C3D_083", "Teilauftrag/Los");

                items_lb.Items.Clear();
                foreach (object item in lot_ref)
                    items_lb.Items.Add(item);

                if (newvalue.Length > 0)
                {
                    int pos = CplArray.Contains(lot_ref, newvalue) ? CplArray.IndexOf(lot_ref, newvalue) : -1;
                    if (pos != -1)
                        items_lb.SelectedIndex = pos;

                    items_lb.Enabled = lot_ref.Length > 1;
                    btn_OK.Enabled = lot == newvalue ? false : true;
                }
                else
                {
                    items_lb.Enabled = false;
                    btn_OK.Enabled = false;
                }

                msg_lbl.Visible = error_pb.Visible = false;
            }

            // Cleared only at the end of a normal run, after all list changes are done.
            m_defaults_is_running = false;

        } // ath_c3d_renumber_list_defaults

        #endregion Events...

        #region Externals...

        //--------------------------------------------------------------------------
        public static bool ath_c3d_renumber_list(string item)
        //--------------------------------------------------------------------------
        {
            // ITEM must be stored before the dialog is shown, because
            // ath_c3d_renumber_list_defaults reads it to choose the level.
            Main.cfgSet(new object[] { "*RENUMBER_LIST*", "ITEM" }, item);

            C3dRenumberListDlg m_Dlg = new C3dRenumberListDlg();
            // m_ret is preset to 99; only 1 counts as acceptance, and any other value leaves
            // "*RENUMBER*" unchanged.
            m_Dlg.m_ret = 99;
            m_Dlg.ShowDialog();

            if (m_Dlg.m_ret == 1)
            {
                //----------------------------------------------
                string order = "";
                Main.cfgGet(new object[] { "*RENUMBER*", "ORDER" }, ref order);

                string offer = "";
                Main.cfgGet(new object[] { "*RENUMBER*", "OFFER" }, ref offer);

                string lot = "";
                Main.cfgGet(new object[] { "*RENUMBER*", "LOT" }, ref lot);

                DataItem p_ref = Main.cfgGet(new object[] { "*RENUMBER*", "REF" });

                int app = 0;
                // APP gates the recalculation below: it runs only when APP is 0.
                Main.cfgGet(new object[] { "*RENUMBER*", "APP" }, ref app);

                string newvalue = "";
                Main.cfgGet(new object[] { "*RENUMBER_LIST*", "ACT" }, ref newvalue);

                //----------------------------------------------
                if (item == "ORDER")
                {
                    // The new order is stored, and the previously stored offer is then looked up
                    // under it.
                    Main.cfgSet(new object[] { "*RENUMBER*", "ORDER" }, newvalue);

                    object[] offer_ref = new object[0];
                    // The recalculation runs only if the node for the new order and the old offer
                    // exists and has keys. Example: if REF["A3"]["O1"] is missing, no
                    // recalculation happens.
                    if (p_ref != null && p_ref.get(new object[] { newvalue, offer }) != null)
                        p_ref.get(new object[] { newvalue, offer }).getKeyList(ref offer_ref);

                    if (app == 0 && offer_ref.Length > 0)
                        C3dRenumberDlg.cysator_c3d_renumber_recalc();
                }
                else if (item == "OFFER")
                {
                    // The new offer is stored and checked under the stored order the same way as
                    // for orders.
                    Main.cfgSet(new object[] { "*RENUMBER*", "OFFER" }, newvalue);

                    object[] offer_ref = new object[0];
                    if (p_ref != null && p_ref.get(new object[] { order, newvalue }) != null)
                        p_ref.get(new object[] { order, newvalue }).getKeyList(ref offer_ref);

                    if (app == 0 && offer_ref.Length > 0)
                        C3dRenumberDlg.cysator_c3d_renumber_recalc();
                }
                else if (item == "LOT")
                {
                    // Choosing a lot only stores it; there is no lookup and no recalculation.
                    Main.cfgSet(new object[] { "*RENUMBER*", "LOT" }, newvalue);
                }
            }

            // True only when the dialog ended with m_ret 1, after the config has been updated.
            return m_Dlg.m_ret == 1;

        } // ath_c3d_renumber_list

        #endregion Externals...

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only during explicit disposal, then lets the base form
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Context labels and the list built by InitializeComponent and refreshed by the defaults
        /// method.
        /// </summary>
        private System.Windows.Forms.Label order_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label item_lbl;
        private System.Windows.Forms.ListBox items_lb;
        private System.Windows.Forms.Label msg_lbl;
        private System.Windows.Forms.PictureBox error_pb;



        #endregion

        /// <summary>
        /// Builds the labels, list and warning icon, and repositions the inherited panel and
        /// buttons. The list's SelectedIndexChanged event is wired to the selection handler here.
        /// The SetChildIndex calls move each control to the front of the z-order in sequence, so
        /// the last one, msg_lbl, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C3dRenumberListDlg));
            this.order_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.item_lbl = new System.Windows.Forms.Label();
            this.items_lb = new System.Windows.Forms.ListBox();
            this.msg_lbl = new System.Windows.Forms.Label();
            this.error_pb = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(50, 291);
            this.panel4.Size = new System.Drawing.Size(254, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Size = new System.Drawing.Size(99, 23);
            this.btn_OK.Text = "Übernehmen";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(102, 1);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new System.Drawing.Point(179, 1);
            // 
            // order_lbl
            // 
            this.order_lbl.AutoSize = true;
            this.order_lbl.Location = new System.Drawing.Point(12, 9);
            this.order_lbl.Name = "order_lbl";
            this.order_lbl.Size = new System.Drawing.Size(41, 13);
            this.order_lbl.TabIndex = 1;
            this.order_lbl.Text = "Auftrag";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(12, 32);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(47, 13);
            this.offer_lbl.TabIndex = 2;
            this.offer_lbl.Text = "Angebot";
            // 
            // item_lbl
            // 
            this.item_lbl.AutoSize = true;
            this.item_lbl.Location = new System.Drawing.Point(12, 67);
            this.item_lbl.Name = "item_lbl";
            this.item_lbl.Size = new System.Drawing.Size(26, 13);
            this.item_lbl.TabIndex = 3;
            this.item_lbl.Text = "item";
            // 
            // items_lb
            // 
            this.items_lb.FormattingEnabled = true;
            this.items_lb.Location = new System.Drawing.Point(12, 85);
            this.items_lb.Name = "items_lb";
            this.items_lb.Size = new System.Drawing.Size(336, 173);
            this.items_lb.TabIndex = 4;
            this.items_lb.SelectedIndexChanged += new System.EventHandler(this.lb_items_SelectedIndexChanged);
            // 
            // msg_lbl
            // 
            this.msg_lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.msg_lbl.AutoSize = true;
            this.msg_lbl.Location = new System.Drawing.Point(35, 264);
            this.msg_lbl.Name = "msg_lbl";
            this.msg_lbl.Size = new System.Drawing.Size(26, 13);
            this.msg_lbl.TabIndex = 24;
            this.msg_lbl.Tag = "";
            this.msg_lbl.Text = "msg";
            // 
            // error_pb
            // 
            this.error_pb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.error_pb.BackColor = System.Drawing.Color.Transparent;
            this.error_pb.Image = global::SolriNia.Properties.Resources.attention;
            this.error_pb.Location = new System.Drawing.Point(12, 264);
            this.error_pb.Name = "error_pb";
            this.error_pb.Size = new System.Drawing.Size(14, 14);
            this.error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.error_pb.TabIndex = 25;
            this.error_pb.TabStop = false;
            // 
            // AthC3dRenumberListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 322);
            this.Controls.Add(this.msg_lbl);
            this.Controls.Add(this.error_pb);
            this.Controls.Add(this.items_lb);
            this.Controls.Add(this.item_lbl);
            this.Controls.Add(this.offer_lbl);
            this.Controls.Add(this.order_lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthC3dRenumberListDlg";
            this.Text = "Übersicht";

            this.Controls.SetChildIndex(this.order_lbl, 0);
            this.Controls.SetChildIndex(this.offer_lbl, 0);
            this.Controls.SetChildIndex(this.item_lbl, 0);
            this.Controls.SetChildIndex(this.items_lb, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.error_pb, 0);
            this.Controls.SetChildIndex(this.msg_lbl, 0);

            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.error_pb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent

    } // C3dRenumberListDlg
} // End of Namespace
