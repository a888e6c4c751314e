/*
 * Shows a modal list of the objects in the "LOGI_OFFER" dictionary. The user can make one of them
 * the active offer, held under the config key "*LOGI_ELEM*"/"ACT_OFFER", or clear the active
 * offer's data. The static ath_logi_offer_restore seeds ACT_OFFER from OBJECT and shows the
 * dialog. After a double-click it writes ACT_OFFER back to OBJECT and copies that offer's data
 * into the open "LOGI_JOB" object. List selection and the remove button both go through
 * ath_logi_offer_restore_action, which changes ACT_OFFER and then rebuilds the list with
 * ath_logi_offer_restore_defaults.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public class LogiOfferRestoreDlg : CplForm
    {
        public LogiOfferRestoreDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("ATH_LOGI_147", "Projekte");
            m_helpFile = "ATH_LOGI";
            m_helpTopic = "";
            m_bez = "LOGI_OFFER_RESTORE";
            setRscMAP();
            setHelpMAP();
            ath_logi_offer_restore_defaults();
        }
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(btn_rem.Name, "ATH_LOGI_148", "Entf"));
            upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
        }

        /// <summary>
        /// Fires on every selection change, including the one the rebuild makes when it sets
        /// SelectedIndex; the m_defaults_is_running guard in the action filters that one out.
        /// </summary>
        private void lb_offers_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_offer_restore_action("offers");
        }

        private void lb_offers_DoubleClick(object sender, EventArgs e)
        {
            // A value of 1 tells ath_logi_offer_restore to adopt the active offer; any other way
            // of closing leaves the value that method set before ShowDialog unless something else
            // changes m_ret.
            m_ret = 1;
            Close();
        }

        private void btn_rem_Click(object sender, EventArgs e)
        {
            ath_logi_offer_restore_action("rem");
        }

        private void ath_logi_offer_restore_action(string key)
        {
            // The rebuild sets lb_offers.SelectedIndex, which raises SelectedIndexChanged; without
            // this return the action would run again and recurse into the rebuild.
            if (m_defaults_is_running)
                return;

            Ename[] deNames = Main.objDictDir("LOGI_OFFER");

            Ename baseElement = new Ename();
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, ref baseElement);
            if (key == "offers")
            {
                Ename deName = new Ename();

                int index = -1;

                index = lb_offers.SelectedIndex;

                // Rows are added in the order objDictDir returns the names, so a list index maps
                // straight to deNames; the bound check covers a dictionary that shrank since the
                // last rebuild.
                if (index != -1 && index < deNames.Length)
                {
                    deName = deNames[index];
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, deName);
                    ath_logi_offer_restore_defaults();
                }
            }
            else if (key == "rem")
            {
                // Picks the next active offer: the entry after the removed one, else the last
                // remaining entry, else null when nothing remains. Example: [A,B,C] with B active
                // gives C; with C active, removing C leaves [A,B] and gives B; [A] with A active
                // gives null.
                Ename deName = null;

                if (CplArray.Contains(deNames, baseElement))
                {
                    int index = -1;

                    index = CplArray.IndexOf(deNames, baseElement);

                    if (deNames.Length > (index + 1))
                    {
                        deName = new Ename();
                        deName = deNames[(index + 1)];
                    }
                }

                if (deName == null)
                {
                    if (CplArray.Contains(deNames, baseElement))
                        deNames = CplArray.Remove(deNames, baseElement);

                    if (deNames.Length > 0)
                    {
                        deName = new Ename();
                        deName = deNames[deNames.Length - 1];
                    }
                }

                // Only the active offer's stored data is cleared; its name stays in the
                // dictionary, so it is still listed after the rebuild.
                DtaFilePointer removedOfferPtr = DtaFilePointer.open(DtaType.DT_DE_D, DtaFilePointer.kReadWrite, baseElement, null);
                removedOfferPtr.set(null, null);
                DtaFilePointer.close(ref removedOfferPtr);

                Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, deName);

                ath_logi_offer_restore_defaults();
            }
        }

        private void ath_logi_offer_restore_defaults()
        {
            // Held for the whole rebuild so that assigning SelectedIndex below does not re-enter
            // the action handler.
            m_defaults_is_running = true;

            Ename prName = new Ename();
            DtaFilePointer pp = new DtaFilePointer();
            // The job object is opened only when editObj succeeds, and it is closed at the end of
            // this method.
            if (Main.editObj(ref prName, "LOGI_JOB") == true)
                pp = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, prName, null);

            Ename[] deNames = Main.objDictDir("LOGI_OFFER");
            Ename deName = new Ename();
            Main.cfgGet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, ref deName);
            int numOffers = 0;

            // Counts the non-empty keys under ELEVATION in the active offer; keys ["1","","2"]
            // give 2. The count stays 0 when the offer has no ELEVATION item.
            DtaFilePointer removedOfferPtr = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, deName, null);
            DataKey key = new DataKey();
            key.set("ELEVATION");
            if (removedOfferPtr != null)
            {
                DataItem item = removedOfferPtr.get(key);
                var list = new object[0];
                if (item != null)
                    item.getKeyList(ref list);
                list = CplArray.Remove<object>(list, "");
                if (list.Length > 0)
                    numOffers = list.Length;
            }
            DtaFilePointer.close(ref removedOfferPtr);

            int itemToStartWith = -1;
            lb_offers.Items.Clear();
            for (int i = 0; i < deNames.Length; i++)
            {
                lb_offers.Items.Add(ath_logi_object_txt(deNames[i]));
                // The row that matches the active offer is preselected; if no row matches, the
                // list keeps no selection.
                if (deName.Equals(deNames[i]))
                    itemToStartWith = i;
            }
            if (itemToStartWith != -1)
                lb_offers.SelectedIndex = itemToStartWith;

            lbl_elevations.Text = numOffers + " " + Main.getMsg("ATH_LOGI_152", "Position");
            // Remove is enabled only when the active offer has no elevation entries.
            btn_rem.Enabled = (numOffers != 0) ? false : true;

            DtaFilePointer.close(ref pp);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Returns m_ret: 1 after a double-click; otherwise whatever the dialog left, starting from
        /// 99.
        /// </summary>
        public static int ath_logi_offer_restore()
        {
            Ename prName = new Ename();
            DtaFilePointer pp = new DtaFilePointer();
            if (Main.editObj(ref prName, "LOGI_JOB") == true)
                pp = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, prName, null);

            Ename[] deNames = Main.objDictDir("LOGI_OFFER");
            Ename deName = new Ename();
            bool found = Main.cfgGet(new object[] { "*LOGI_ELEM*", "OBJECT" }, ref deName);
            // If OBJECT names an entry that is no longer in the dictionary, the first entry is
            // used instead; ACT_OFFER is written only when OBJECT could be read.
            if (deNames != null
                && deNames.Length > 0
                && !CplArray.Contains(deNames, deName))
                deName = deNames[0];
            if (found)
                Main.cfgSet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, deName);

            LogiOfferRestoreDlg dlg = new LogiOfferRestoreDlg();
            dlg.m_ret = 99;

            dlg.ShowDialog();

            // On acceptance the active offer becomes OBJECT, and its whole data (get with a null
            // key) replaces the contents of the job object.
            if (dlg.m_ret == 1)
            {
                deName = new Ename();
                if (Main.cfgGet(new object[] { "*LOGI_ELEM*", "ACT_OFFER" }, ref deName))
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, deName);

                DtaFilePointer offerPtr = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, deName, null);
                pp.set(null, offerPtr.get(null));
                DtaFilePointer.close(ref offerPtr);
            }
            DtaFilePointer.close(ref pp);
            return dlg.m_ret;
        }

        /// <summary>
        /// Builds a row in the form "JOB\tOFFER\tOBJECT" from the object's local values; a missing
        /// value leaves an empty field, so J1 with no offer and object W3 gives "J1\t\tW3".
        /// </summary>
        public static string ath_logi_object_txt(Ename ename_obj)
        {
            DtaFilePointer kn = DtaFilePointer.open(DtaType.DT_DE_P, DtaFilePointer.kReadWrite, ename_obj, null);
            string job = "";
            kn.lobjGet("JOB", ref job);
            string offer = "";
            kn.lobjGet("OFFER", ref offer);
            string objs = "";
            kn.lobjGet("OBJECT", ref objs);
            DtaFilePointer.close(ref kn);
            string txt = job + "\t" + offer + "\t" + objs;
            return (txt.Length > 0) ? txt : "";
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiOfferRestoreDlg));
            this.lb_offers = new System.Windows.Forms.ListBox();
            this.btn_rem = new System.Windows.Forms.Button();
            this.lbl_elevations = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(207, 278);
            this.panel4.TabIndex = 0;
            // 
            // btn_Help
            // 
            this.btn_Help.Visible = false;
            // 
            // lb_offers
            // 
            this.lb_offers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_offers.FormattingEnabled = true;
            this.lb_offers.Location = new System.Drawing.Point(12, 12);
            this.lb_offers.Name = "lb_offers";
            this.lb_offers.Size = new System.Drawing.Size(346, 225);
            this.lb_offers.TabIndex = 1;
            this.lb_offers.SelectedIndexChanged += new System.EventHandler(this.lb_offers_SelectedIndexChanged);
            this.lb_offers.DoubleClick += new System.EventHandler(this.lb_offers_DoubleClick);
            // 
            // btn_rem
            // 
            this.btn_rem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_rem.Location = new System.Drawing.Point(308, 249);
            this.btn_rem.Name = "btn_rem";
            this.btn_rem.Size = new System.Drawing.Size(50, 23);
            this.btn_rem.TabIndex = 3;
            this.btn_rem.Tag = "";
            this.btn_rem.Text = "Entf";
            this.btn_rem.UseVisualStyleBackColor = true;
            this.btn_rem.Click += new System.EventHandler(this.btn_rem_Click);
            // 
            // lbl_elevations
            // 
            this.lbl_elevations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_elevations.AutoSize = true;
            this.lbl_elevations.Location = new System.Drawing.Point(12, 254);
            this.lbl_elevations.Name = "lbl_elevations";
            this.lbl_elevations.Size = new System.Drawing.Size(55, 13);
            this.lbl_elevations.TabIndex = 2;
            this.lbl_elevations.Text = "elevations";
            // 
            // LogiOfferRestoreDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 309);
            this.Controls.Add(this.lbl_elevations);
            this.Controls.Add(this.btn_rem);
            this.Controls.Add(this.lb_offers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(380, 345);
            this.Name = "AthLogiOfferRestoreDlg";
            this.Text = "Aufträge";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.lb_offers, 0);
            this.Controls.SetChildIndex(this.btn_rem, 0);
            this.Controls.SetChildIndex(this.lbl_elevations, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private ListBox lb_offers;
        private Button btn_rem;
        private Label lbl_elevations;

        #endregion Windows Form Designer generated code
    }
}
