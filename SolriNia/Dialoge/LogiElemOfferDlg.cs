/*
 * Edits the offer, job, object, person-in-charge and address values stored on the drawing's
 * LOGI_JOB record. Through the static entry point, it then carries those values into the
 * LOGI_OFFER dictionary, the linked inserts and the *LOGI_ELEM* settings. Each text box writes its
 * trimmed value back through ath_logi_elem_offer_action when it loses focus after a change.
 * ath_logi_elem_offer_defaults re-reads the whole record into the boxes, and m_defaults_is_running
 * keeps writes from happening while it refills them. Both methods open and close their own pointer
 * to the record on every call, so nothing is held between events. After OK, ath_logi_elem_offer
 * merges, renames, copies or updates the offer prefix, depending on whether the name built from
 * offer and job changed.
 */
using Cpl_Net;

namespace SolriNia.Dialoge
{
    using System;
    using System.Windows.Forms;
    using SolriNia.Basics;
    using SolriNia.Controls;

    public partial class LogiElemOfferDlg : SolriNia.Basics.CplForm
    {
        public LogiElemOfferDlg()
        {
            InitializeComponent();
            // Marks the form as built. It is set only after InitializeComponent, so it is true
            // only once every control exists.
            m_isInitialized = true;
        }

        #region Standarded functions

        /// <summary>
        /// Specialised starting actions.
        /// </summary>
        public override void DlgInit()
        {
            // Sets the window title through resource key ATH_LOGI_141, passing "Projekt" along
            // with it.
            setFormText("ATH_LOGI_141", "Projekt");
            m_helpFile = "ATH_LOGI";
            // A help topic set by the caller is kept, and only a null or empty one falls back to
            // ath_logi_elem_edit. The static entry point sets this same topic before showing the
            // dialog.
            if ((m_helpTopic == null) || (m_helpTopic.Length <= 0)) m_helpTopic = "ath_logi_elem_edit";
            m_bez = "LOGI_ELEM_OFFER";

            // Resource and help maps are built before any field is loaded, so the labels are
            // localised by the time the defaults fill the boxes.
            setRscMAP();                                                    // Resource MAP
            setHelpMAP();                                                   // Help MAP

            // Loaded last: fills every box from the LOGI_JOB record and decides whether OK and
            // Holen... start enabled.
            ath_logi_elem_offer_defaults();
        }

        /// <summary>
        /// Complete list of resource map.
        /// </summary>
        private void setRscMAP()
        {
            // Each entry ties a control name to a resource key and its German text. btn_OK and
            // btn_Cancel belong to the base form, not to this designer file.
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_LOGI_063", "Auftrag/ Kommision"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_item.Name, "ATH_LOGI_101", "Angebotsnr."));
			RSC_MAP.Add(new CtrlResourceItem(lbl_job.Name, "ATH_LOGI_102", "Auftragsnr."));
			RSC_MAP.Add(new CtrlResourceItem(lbl_object.Name, "ATH_LOGI_065", "Objekt"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_personincharge.Name, "ATH_LOGI_144", "Sachbearbeiter"));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_LOGI_067", "Adresse"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_title.Name, "ATH_LOGI_068", "Anrede"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_name1.Name, "ATH_LOGI_069", "Name, Zeile 1"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_name2.Name, "ATH_LOGI_070", "Name, Zeile 2"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_street.Name, "ATH_LOGI_071", "Straße"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_place.Name, "ATH_LOGI_072", "PLZ, Ort"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_country.Name, "ATH_LOGI_073", "Land"));
			RSC_MAP.Add(new CtrlResourceItem(lbl_tel.Name, "ATH_LOGI_074", "Tel."));
			RSC_MAP.Add(new CtrlResourceItem(lbl_fax.Name, "ATH_LOGI_075", "Fax"));
			RSC_MAP.Add(new CtrlResourceItem(btn_restore.Name, "ATH_LOGI_103\\...", "Holen"));
			RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_LOGI_104", "Reset"));
            // Applies the map to the controls only after every entry has been added, so all labels
            // and group titles are updated in one pass.
            upd("RSC", this.Controls);     // submit resource to dialogue controls
        }

        /// <summary>
        /// Complete list of help map |HLPHTML....
        /// </summary>
        private void setHelpMAP()
        {
            // Help texts are registered only for the three base-form buttons; none of the text
            // boxes gets a help entry.
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        #endregion // Standarded functions

        #region Command Dialoge

        #region Event handlers

        /// <summary>
        /// Handles the Validating event of the tb_item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_item_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only a box whose Modified flag is set triggers a write, so tabbing through untouched
            // fields leaves the record alone. e.Cancel is never set, so focus always moves on even
            // if the value is odd.
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("item");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_job control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_job_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The job box maps to key JOB. Like the offer box, this path reloads all fields
            // afterwards because OK depends on both values.
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("job");
            }
        }


        /// <summary>
        /// Handles the Validating event of the tb_object control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_object_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The object box maps to top-level key OBJECT and causes no reload.
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("object");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_personincharge control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_personincharge_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Maps to top-level key PERSONINCHARGE; no button state depends on it, so no reload
            // follows.
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("personincharge");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_title control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_title_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The title box and the address boxes below all write under the nested ADDRESS path,
            // each with its own sub-key.
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("title");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_name1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_name1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("name1");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_name2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_name2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("name2");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_street control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_street_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("street");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_zip control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_zip_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                // Postcode and place share one label but are stored separately, as ADDRESS\ZIP and
                // ADDRESS\PLACE.
                ath_logi_elem_offer_action("zip");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_place control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_place_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("place");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_country control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_country_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("country");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_tel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_tel_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("tel");
            }
        }

        /// <summary>
        /// Handles the Validating event of the tb_fax control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void tb_fax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_offer_action("fax");
            }
        }

        /// <summary>
        /// Handles the Click event of the btn_restore control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btn_restore_Click(object sender, EventArgs e)
        {
            // Holen... hands off to the restore dialog; the boxes are reloaded only if it returns
            // 1.
            ath_logi_elem_offer_action("restore");
        }

        /// <summary>
        /// Handles the Click event of the btn_reset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            // Reset empties every listed key of the record and then reloads the boxes.
            ath_logi_elem_offer_action("reset");
        }

        #endregion

        /// <summary>
        /// Writes one field of the LOGI_JOB record chosen by key, or runs restore or reset. Plain
        /// fields go to a top-level key (item to OFFER, job to JOB, and so on), while address
        /// fields go to the nested path ADDRESS then the field name. The pointer is opened at the
        /// start of each call and closed at the end. An unknown key writes nothing and only opens
        /// and closes the pointer.
        /// </summary>
        private void ath_logi_elem_offer_action(string key)
        {
			// Returns at once while ath_logi_elem_offer_defaults is refilling the boxes, so values
			// being loaded are never written back into the record.
			if (m_defaults_is_running == true) return;
            Ename cpos = new Ename();
            DtaFilePointer orig = new DtaFilePointer();
            // The record is opened read-write only when editObj finds a LOGI_JOB object; otherwise
            // orig stays the unopened pointer created just above.
            if (Main.editObj(ref cpos, "LOGI_JOB")) {
                orig = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cpos, null);
            }
            if (key == "item") {
                // The trimmed text is both stored and written back into the box: " A12 " is saved
                // as "A12" and the box then shows "A12". Note that the item box maps to key OFFER.
                orig.lobjSet("OFFER", tb_item.Text.Trim());
                tb_item.Text = tb_item.Text.Trim();
				// Reloads every box and recomputes btn_OK, whose enabled state depends on OFFER
				// and JOB.
				ath_logi_elem_offer_defaults();
			} else if (key == "job") {
                orig.lobjSet("JOB", tb_job.Text.Trim());
                tb_job.Text = tb_job.Text.Trim();
                ath_logi_elem_offer_defaults();
            } else if (key == "object") {
				// Object and person in charge are stored without a reload because no button state
				// depends on them.
				orig.lobjSet("OBJECT", tb_object.Text.Trim());
                tb_object.Text = tb_object.Text.Trim();
            } else if (key == "personincharge") {
				orig.lobjSet("PERSONINCHARGE", tb_personincharge.Text.Trim());
                tb_personincharge.Text = tb_personincharge.Text.Trim();
            } else if (key == "title") {
                // Stored under the nested key path ADDRESS, TITLE. The following address branches
                // follow the same pattern with NAME1, NAME2, STREET, ZIP, PLACE, COUNTRY, TEL and
                // FAX.
                orig.lobjSet(new object[] { "ADDRESS", "TITLE" }, tb_title.Text.Trim());
                tb_title.Text = tb_title.Text.Trim();
            } else if (key == "name1") {
                orig.lobjSet(new object[] { "ADDRESS", "NAME1" }, tb_name1.Text.Trim());
                tb_name1.Text = tb_name1.Text.Trim();
            } else if (key == "name2") {
                orig.lobjSet(new object[] { "ADDRESS", "NAME2" }, tb_name2.Text.Trim());
                tb_name2.Text = tb_name2.Text.Trim();
            } else if (key == "street") {
                orig.lobjSet(new object[] { "ADDRESS", "STREET" }, tb_street.Text.Trim());
                tb_street.Text = tb_street.Text.Trim();
            } else if (key == "zip") {
                orig.lobjSet(new object[] { "ADDRESS", "ZIP" }, tb_zip.Text.Trim());
                tb_zip.Text = tb_zip.Text.Trim();
            } else if (key == "place") {
                orig.lobjSet(new object[] { "ADDRESS", "PLACE" }, tb_place.Text.Trim());
                tb_place.Text = tb_place.Text.Trim();
            } else if (key == "country") {
                orig.lobjSet(new object[] { "ADDRESS", "COUNTRY" }, tb_country.Text.Trim());
                tb_country.Text = tb_country.Text.Trim();
            } else if (key == "tel") {
                orig.lobjSet(new object[] { "ADDRESS", "TEL" }, tb_tel.Text.Trim());
                tb_tel.Text = tb_tel.Text.Trim();
            } else if (key == "fax") {
                orig.lobjSet(new object[] { "ADDRESS", "FAX" }, tb_fax.Text.Trim());
                tb_fax.Text = tb_fax.Text.Trim();
            } else if (key == "restore") {
                // Any result from the restore dialog other than 1 leaves the boxes as they are.
                if (LogiOfferRestoreDlg.ath_logi_offer_restore() == 1) ath_logi_elem_offer_defaults();
            } else if (key == "reset") {
                DataKey mkey = new DataKey();
                // Lists the keys of the record and sets each to an empty string. If OFFER and JOB
                // are among them, the following reload shows empty boxes and disables OK.
                object[] data = Main.lobjDir(orig, null);
                // A null or empty listing skips the loop, and only the reload runs.
                if ((data != null) && (data.Length > 0)) {
                    foreach (object xdata in data) {
                        orig.lobjSet(xdata, "");
                    }
                }
				ath_logi_elem_offer_defaults();
            }
            // Closed on every path, including unknown keys, so no pointer stays open between
            // events.
            DtaFilePointer.close(ref orig);
        }

        /// <summary>
        /// Reads every field of the LOGI_JOB record into the boxes, clears the message line and
        /// error icon, and sets which buttons can be used. m_defaults_is_running stays true for the
        /// whole refill, so any action call made meanwhile returns early.
        /// </summary>
        private void ath_logi_elem_offer_defaults()
        {
			m_defaults_is_running = true;
            Ename cpos = new Ename();
            DtaFilePointer orig = new DtaFilePointer();
            if (Main.editObj(ref cpos, "LOGI_JOB")) {
                orig = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cpos, null);
            }
            
            // JOB is read twice: dwg_order only feeds the OK rule below, while dwg_job fills the
            // box.
            string dwg_order = ""; orig.lobjGet("JOB", ref dwg_order);
            string dwg_item = ""; orig.lobjGet("OFFER", ref dwg_item);
			tb_item.Text = dwg_item;
            string dwg_job = ""; orig.lobjGet("JOB", ref dwg_job);
			tb_job.Text = dwg_job;
			string dwg_object = ""; orig.lobjGet("OBJECT", ref dwg_object);
            tb_object.Text = dwg_object;
            string dwg_pic = ""; orig.lobjGet("PERSONINCHARGE", ref dwg_pic);
            tb_personincharge.Text = dwg_pic;
            // Address values come back from the same nested ADDRESS paths that
            // ath_logi_elem_offer_action writes to.
            string dwg_obj_title = ""; orig.lobjGet(new object[] { "ADDRESS", "TITLE" }, ref dwg_obj_title);
            tb_title.Text = dwg_obj_title;
            string dwg_obj_name1 = ""; orig.lobjGet(new object[] { "ADDRESS", "NAME1" }, ref dwg_obj_name1);
            tb_name1.Text = dwg_obj_name1;
            string dwg_obj_name2 = ""; orig.lobjGet(new object[] { "ADDRESS", "NAME2" }, ref dwg_obj_name2);
            tb_name2.Text = dwg_obj_name2;
            string dwg_obj_street = ""; orig.lobjGet(new object[] { "ADDRESS", "STREET" }, ref dwg_obj_street);
            tb_street.Text = dwg_obj_street;
            string dwg_obj_zip = ""; orig.lobjGet(new object[] { "ADDRESS", "ZIP" }, ref dwg_obj_zip);
            tb_zip.Text = dwg_obj_zip;
            string dwg_obj_place = ""; orig.lobjGet(new object[] { "ADDRESS", "PLACE" }, ref dwg_obj_place);
            tb_place.Text = dwg_obj_place;
            string dwg_obj_country = ""; orig.lobjGet(new object[] { "ADDRESS", "COUNTRY" }, ref dwg_obj_country);
            tb_country.Text = dwg_obj_country;
            string dwg_obj_tel = ""; orig.lobjGet(new object[] { "ADDRESS", "TEL" }, ref dwg_obj_tel);
            tb_tel.Text = dwg_obj_tel;
            string dwg_obj_fax = ""; orig.lobjGet(new object[] { "ADDRESS", "FAX" }, ref dwg_obj_fax);
            tb_fax.Text = dwg_obj_fax;

            // The message line and warning icon are cleared on every reload.
            lbl_msg.Text = "";
            pb_error.Visible = false;
            // Holen... is usable only when the LOGI_OFFER dictionary lists at least one entry to
            // restore from.
            btn_restore.Enabled = ((Main.dictDir("LOGI_OFFER")).Length > 0);
            // OK needs an offer number or a job number. For example, offer "A12" with an empty job
            // enables it, while both empty disables it.
            btn_OK.Enabled = (((dwg_order.Length > 0) || (dwg_item.Length > 0)));
            DtaFilePointer.close(ref orig);
			// Cleared last, after the pointer is closed, so writes resume only once the refill is
			// complete.
			m_defaults_is_running = false;
        }
        
        #endregion

        #region Rascal Functions
        /// <summary>
        /// Entry point that opens the drawing's LOGI_JOB record, seeds it from the configured offer
        /// object and shows the dialog. After OK, it pushes the result into the LOGI_OFFER
        /// dictionary, the linked inserts and the *LOGI_ELEM* settings. Returns true only if the
        /// dialog ended with OK and the prefix step did not replace that result with NONE.
        /// </summary>
        public static bool ath_logi_elem_offer()
        {
            // öffne Zeichnung
            Ename cpos = new Ename();
            // orig stays an unopened pointer if no LOGI_JOB object is found.
            DtaFilePointer orig = new DtaFilePointer();
            if (Main.editObj(ref cpos, "LOGI_JOB")) {
                orig = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cpos, null);
            }

            // lese Parameter CPOS
            string cfg_cpos = ""; Main.cfgGet(new object[] { "*LOGI_ELEM*", "CPOS" }, ref cfg_cpos);
            // prüfe Parameter OBJECT
            Ename cfg_dict = new Ename(); bool found = Main.cfgGet(new object[] { "*LOGI_ELEM*", "OBJECT" }, ref cfg_dict);
            // cfg is opened on the configured object whether or not the OBJECT setting was found.
            DtaFilePointer cfg = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cfg_dict, null);
            // lese Objektwerte der aktuellen Zeichnungen
            string offer = ""; cfg.lobjGet("OFFER", ref offer);
            string order = ""; cfg.lobjGet("JOB", ref order);
            // The prefix name before editing, built from the configured object's OFFER and JOB. It
            // is compared with the name after editing to pick the update path.
            string old_name = ath_logi_object_libname(offer, order);

            // lese *LOGI_ELEM*\ORIG
            Ename cfg_orig = new Ename(); bool found_orig = Main.cfgGet(new object[] { "*LOGI_ELEM*", "ORIG" }, ref cfg_orig);
            DtaFilePointer cfg_ghost = new DtaFilePointer();
            // The configured insert is opened only when *LOGI_ELEM*\ORIG exists, and it is closed
            // at the end under the same condition.
            if (found_orig) {
                cfg_ghost = DtaFilePointer.open(DtaType.cins, DtaFilePointer.kReadWrite, cfg_orig, null);
            }
            // kopiere Konfigurationsdaten in Zeichnungsdatensatz
			if (found) {
                // Copies the whole configured object over the record, so the dialog opens with the
                // current offer's values.
                orig.set(null, cfg.get(null));
            }

            LogiElemOfferDlg dlg = new LogiElemOfferDlg();
            dlg.m_helpTopic = "ath_logi_elem_edit";
            // Preset to 99 so that, unless the dialog stores another result, m_ret does not equal
            // OK.
            dlg.m_ret = 99; // preset Exitflag
            dlg.ShowDialog();
            // Nothing is written back unless the OBJECT setting was found and the dialog returned
            // OK.
            if ((found == true) && (dlg.m_ret == (int)DIALOG_RESULT.OK)) {
                // lese Objektbezeichnung
                string dwg_offer = "";orig.lobjGet("OFFER", ref dwg_offer);
                string dwg_order = ""; orig.lobjGet("JOB", ref dwg_order);
                // The name after editing, built the same way as old_name.
                string new_name = ath_logi_object_libname(dwg_offer, dwg_order);
                DataKey ram_key = new DataKey();
                DataItem ram_data = new DataItem();
                object[] elevations = new object[] { };
                string ccom = "";
                Ename[] items;
                DtaFilePointer cobj;
                DataItem all_data;
                DataItem new_data;
                // Zwischenspeicher Einfügepräfix auf Verschmelung prüfen
                if (old_name != new_name) {
                    // operation stays 0 when new_name already exists in LOGI_OFFER. Only a missing
                    // prefix asks the user through LogiObjectChangeDlg, where OK leads to renaming
                    // and CANCEL to copying.
                    int operation = 0;
                    // Neues Präfix wurde noch nicht angelegt?
                    if (!CplArray.Contains<string>(Main.dictDir("LOGI_OFFER"), new_name)) operation = LogiObjectChangeDlg.ath_logi_object_change();

                    int index = 0;
                    int ghost_elevation = 0;
                    // Volle Verschmelzung
					if (CplArray.Contains<string>(Main.dictDir("LOGI_OFFER"), new_name)) {
                        // Merge path, taken when the dictionary, queried again after the change
                        // dialog, holds new_name. It first finds the elevation whose INSERT list
                        // contains the configured insert; ghost_elevation stays 0 if none does.
                        ram_data = null;
                        ram_key = new DataKey();
                        ram_key.set("ELEVATION");
                        	if (cfg != null) {
                                ram_data = cfg.get(ram_key);
                            }
                        elevations = new object[] { };
                        if ((ram_data != null)) {
                            {
                                ram_data.getKeyList(ref elevations);
                            }
                        }
                        // Empty keys are dropped before the elevations are cast to int.
                        elevations = CplArray.Remove<object>(elevations, "");
                        for (int pass = 0; pass < elevations.Length; pass++) {
                            {
                                items = new Ename[]{};
                                if (cfg.get(new object[]{"ELEVATION", elevations[pass], "INSERT"}, ref items)) {
                                    if (CplArray.Contains<Ename>(items, cfg_orig)) {
                                        ghost_elevation = (int)elevations[pass];
                                    }
                                }
                            }
                        }

                        // elev keeps the old prefix open so the insert's elevation can be copied
                        // out and later removed, while cfg is reopened on the target prefix.
                        DtaFilePointer elev = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cfg_dict, null); // Fußbodenhöhen
                        cfg_dict = Main.dictObj(new string[] { "LOGI_OFFER", new_name });
                        DtaFilePointer.close(ref cfg);
						cfg = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cfg_dict, null);

                        // Ermittle Schichtnummer für Einfügepräfix
                        CplMap_Unsorted<int, string> all_position = LogiElemDlg.ath_logi_object_positions(cfg);
                        // Existing position names in the target prefix, used below to keep the new
                        // position unique.
                        string[] all_names = all_position.Values;
                        elevations = new object[] { };
						if (cfg != null) {
                            cfg.dir("ELEVATION", ref elevations);
                        }
                        elevations = CplArray.Remove<object>(elevations, "");
                        // The new elevation index: no elevations gives 1, and a single elevation e
                        // gives e+1. With several, each pass overwrites index with the larger of a
                        // neighbouring pair, so the last pair decides: [1, 2, 3] gives max(2, 3) +
                        // 1 = 4.
                        if (elevations.Length == 0) {
                            index = 1;
                        } else if (elevations.Length == 1) {
                            index = (int)elevations[0] + 1; // nächst höher
                        } else if (elevations.Length > 1) {
                            for (int pass = 0; pass < (elevations.Length - 1); pass++) {
                                index = Math.Max((int)elevations[pass], (int)elevations[pass + 1]);
                            }
                            index++; // letzter + 1
                        }

                        // Ermittle neue Identifikation
                        while (CplArray.Contains<string>(all_names, cfg_cpos)) {
                            // Repeats strIncrement until cfg_cpos no longer matches any name in
                            // all_names.
                            Main.strIncrement(ref cfg_cpos, 1); // Zwangsbenennung
                        }

                        // Kopiere Daten
                        ram_key.set(new object[] { "ELEVATION", ghost_elevation });
                        // The elevation block is copied from the old prefix at ghost_elevation to
                        // the target at index, then given the new position as its NAME.
                        ram_data = elev.get(ram_key); // Paket besitzt keine Objektreferenzen
                        ram_key.set(new object[] { "ELEVATION", index });
                        cfg.set(ram_key, ram_data);
                        cfg.lobjSet(new object[] { "ELEVATION", index, "NAME" }, cfg_cpos);
						cfg.lobjSet("POSITION", cfg_cpos);
                        // The configured insert takes the target's JOB and OFFER as CCOM and
                        // COFFER, has its OBJECT link moved to the target prefix, and is then
                        // passed to objUpd.
                        cobj = DtaFilePointer.open(DtaType.cref, DtaFilePointer.kReadWrite, cfg_orig, null);
                        cfg_ghost.set("CPOS", cfg_cpos);

                        if (cfg.lobjGet("JOB", ref ccom)) { cobj.set("CCOM", ccom); }
                        if (cfg.lobjGet("OFFER", ref offer)) { cobj.set("COFFER", offer); }
                        
						cobj.set("OBJECT", cfg_dict);
                        Main.objUpd(cfg_orig);
						// The *LOGI_ELEM* settings are updated so the next call starts from the
						// target prefix and the new position.
						Main.cfgSet(new object[] { "*LOGI_ELEM*", "CPOS" }, cfg_cpos);

                        if (cfg.lobjGet("JOB", ref ccom)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "CCOM" }, ccom); }
                        offer = "";
                        if (cfg.lobjGet("OFFER", ref offer)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "COFFER" }, offer); }
                        // found is true throughout this block, so OBJECT is always updated here.
                        if (found) {
                            Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, cfg_dict);
                        }
                        DtaFilePointer.close(ref cobj);
                        // Removes the moved elevation from the old prefix by setting it to null.
                        elev.lobjSet(new object[] { "ELEVATION", ghost_elevation }, null);
                        
                        // The target's full data is merged into the *LOGI_OFFER* settings only if
                        // that entry already exists; a null result skips the merge.
                        all_data = cfg.get(null);
                        new_data = Main.cfgGet("*LOGI_OFFER*");
                        if (new_data != null) {
                            new_data.mergeFrom(all_data, true);
                            Main.cfgSet("*LOGI_OFFER*", new_data);
                        }
                        DtaFilePointer.close(ref elev);
                    } else if (operation == (int)DIALOG_RESULT.OK) { // Neues Präfix anlegen
                        // Rename path: the LOGI_OFFER entry named old_name is renamed to new_name,
                        // and cfg then receives the whole edited record.
                        Ename old_dict = Main.dictObj(new string[] { "LOGI_OFFER" });
                        Main.dictRename(old_dict, old_name, new_name);
                        cfg.set(null, orig.get(null));

                        all_data = cfg.get(null);
                        new_data = Main.cfgGet("*LOGI_OFFER*");
                        if (new_data != null) {
                            new_data.mergeFrom(all_data, true);
                            Main.cfgSet("*LOGI_OFFER*", new_data);
                        }
                        if (cfg.lobjGet("JOB", ref ccom)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "CCOM" }, ccom); }
                        if (cfg.lobjGet("OFFER", ref offer)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "COFFER" }, offer); }

                        // Every insert listed under any elevation gets the new CCOM and COFFER and
                        // is passed to objUpd, so all symbols of the prefix carry the new numbers.
                        ram_data = null;
                        ram_key = new DataKey();
                        ram_key.set("ELEVATION");
						if (cfg != null) {
                            ram_data = cfg.get(ram_key);
                        }
                        elevations = new object[] { };
                        if ((ram_data != null)) {
                            {
                                ram_data.getKeyList(ref elevations);
                            }
                        }
                        elevations = CplArray.Remove<object>(elevations, "");
                        for (int pass = 0; pass < elevations.Length; pass++) {
                            {
                                items = new Ename[]{};
                                if (cfg.get(new object[]{"ELEVATION", elevations[pass], "INSERT"}, ref items)) {
                                    for (int pass2 = 0; pass2 < items.Length; pass2++) {
                                        {
                                            cobj = DtaFilePointer.open(DtaType.cref, DtaFilePointer.kReadWrite, items[pass2], null);
                                            if (cfg.lobjGet("JOB", ref ccom)) { cobj.set("CCOM", ccom); }
                                            if (cfg.lobjGet("OFFER", ref offer)) { cobj.set("COFFER", offer); }

                                            Main.objUpd(items[pass2]);
                                            DtaFilePointer.close(ref cobj);
                                        }
                                    }
                                }
                            }
                        }
                    } else if (operation == (int)DIALOG_RESULT.CANCEL) { // Präfix als Kopie anlegen
                        // Copy path: only the configured insert's elevation moves into a new
                        // record under LOGI_OFFER\new_name, and the old prefix keeps its other
                        // elevations.
                        DtaFilePointer cfg_prefix = new DtaFilePointer();
                        ram_data = null;
                        ram_key = new DataKey();
                        ram_key.set("ELEVATION");
                        if (cfg != null) {
                            ram_data = cfg.get(ram_key);
                        }
                        elevations = new object[] { };
                        if ((ram_data != null)) {
                            {
                                ram_data.getKeyList(ref elevations);
                            }
                        }
                        elevations = CplArray.Remove<object>(elevations, "");
                        for (int pass = 0; pass < elevations.Length; pass++) {
                            {
                                items = new Ename[]{};
                                if (cfg.get(new object[]{"ELEVATION", elevations[pass], "INSERT"}, ref items)) {
                                    if (CplArray.Contains<Ename>(items, cfg_orig)) {
                                        ghost_elevation = (int)elevations[pass];
                                    }
                                }
                            }
                        }
                        cfg_prefix = DtaFilePointer.open(DtaType.cobj, DtaFilePointer.kReadWrite, cfg_dict, null);

                        Ename prefix_ghost = null;
                        // dictXRec fills prefix_ghost with the record for the new prefix. The
                        // edited record is copied into it, then its ELEVATION data is cleared, so
                        // the copy starts with elevation 1 only.
                        Main.dictXRec(ref prefix_ghost, new string[]{"LOGI_OFFER", new_name}, true);
                        DtaFilePointer ghost = DtaFilePointer.open(DtaType.xrec, DtaFilePointer.kReadWrite, prefix_ghost);
                        ghost.set(null, orig.get(null));
                        index = 1;
                        ghost.set("ELEVATION", null);
                        ram_key = new DataKey();
                        ram_key.set(new object[]{"ELEVATION", ghost_elevation});
                        ram_data = cfg_prefix.get(ram_key);
                        ram_key.set(new object[]{"ELEVATION", index});
                        ghost.set(ram_key, ram_data);
                        cobj = DtaFilePointer.open(DtaType.cref, DtaFilePointer.kReadWrite, cfg_orig, null);
                        if (ghost.lobjGet("JOB", ref ccom)) { cobj.set("CCOM", ccom); }
                        if (ghost.lobjGet("OFFER", ref offer)) { cobj.set("COFFER", offer); }
						if (found) {
                            // found is true throughout this block, so the insert's OBJECT always
                            // points at the new record.
                            cobj.set("OBJECT", prefix_ghost);
                        }
                        Main.objUpd(cfg_orig);
                        ccom = "";
                        if (ghost.lobjGet("JOB", ref ccom)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "CCOM" }, ccom); }
                        offer = "";
                        if (ghost.lobjGet("OFFER", ref offer)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "COFFER" }, offer); }
                        Main.cfgSet(new object[] { "*LOGI_ELEM*", "OBJECT" }, prefix_ghost);
                        DtaFilePointer.close(ref cobj);
                        // Removes the moved elevation from the old prefix.
                        cfg_prefix.lobjSet(new object[] { "ELEVATION", ghost_elevation }, null);

                        all_data = ghost.get(null);
                        new_data = Main.cfgGet("*LOGI_OFFER*");
                        if (new_data != null) {
                            new_data.mergeFrom(all_data, true);
                            Main.cfgSet("*LOGI_OFFER*", new_data);
                        }
                        DtaFilePointer.close(ref ghost);
                        DtaFilePointer.close(ref cfg_prefix);
                    } else {
                        // Any other choice from the change dialog stores NONE, so no prefix is
                        // touched and the method returns false.
                        dlg.m_ret = (int)DIALOG_RESULT.NONE; // Cancel
                        dlg.Close();
                    }
                } else {
                    // Unchanged name: the edited record overwrites the configured object, is
                    // merged into *LOGI_OFFER*, and every listed insert receives CCOM and COFFER.
                    // On this path only CCOM is stored in the settings.
                    cfg.set(null, orig.get(null));
                    all_data = cfg.get(null);
                    new_data = Main.cfgGet("*LOGI_OFFER*");
                    if (new_data != null) {
                        new_data.mergeFrom(all_data, true);
                        Main.cfgSet("*LOGI_OFFER*", new_data);
                    }
                    // Bezeichnung für Einfügepräfix wurde manuell geändert, bisherige Symbole aktualiseren
                    ram_data = null;
                    ram_key = new DataKey();
                    ram_key.set("ELEVATION");
                    if (cfg != null) {
                        ram_data = cfg.get(ram_key);
                    }
                    elevations = new object[] { };
                    if ((ram_data != null)) {
                        {
                            ram_data.getKeyList(ref elevations);
                        }
                    }
                    elevations = CplArray.Remove<object>(elevations, "");
                    for (int pass = 0; pass < elevations.Length; pass++) {
                        {
                            items = new Ename[]{};
                            if (cfg.get(new object[]{"ELEVATION", elevations[pass], "INSERT"}, ref items)) {
                                for (int pass2 = 0; pass2 < items.Length; pass2++) {
                                    {
                                        cobj = DtaFilePointer.open(DtaType.cref, DtaFilePointer.kReadWrite, items[pass2], null);
                                        if (cfg.lobjGet("JOB", ref ccom)) { cobj.set("CCOM", ccom); }
                                        if (cfg.lobjGet("OFFER", ref offer)) { cobj.set("COFFER", offer); }

                                        Main.objUpd(items[pass2]);
                                        DtaFilePointer.close(ref cobj);
                                    }
                                }
                            }
                        }
                    }
                    if (cfg.lobjGet("JOB", ref ccom)) { Main.cfgSet(new object[] { "*LOGI_ELEM*", "CCOM" }, ccom); }
                }
            }
            // The pointers are closed on every path, including when found was false or the user
            // cancelled.
            DtaFilePointer.close(ref cfg);
            DtaFilePointer.close(ref orig);
            if (found_orig) {
                DtaFilePointer.close(ref cfg_ghost);
            }
            // True only for an OK result that was not replaced during the prefix step.
            return (dlg.m_ret == (int)DIALOG_RESULT.OK);
        }
        /// <summary>
        /// Builds a prefix name as offer and order joined by one space and trimmed. If strName
        /// yields "A12" and "", the result is "A12" with no stray space; if both are empty, the
        /// result is empty.
        /// </summary>
        public static string ath_logi_object_libname(string offer, string order)
        {
            return (Main.strName(offer) + " " + Main.strName(order)).Trim();
        }
        #endregion // Rascal Functions
    }
}
