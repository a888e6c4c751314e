/*
 * Lists the file paths a caller supplies, with the pattern text shown above the list, and offers
 * only a cancel button that closes the form. The caller must set m_pattern and m_files before
 * DlgInit, which fills the label and list box from them through the defaults method; an empty
 * array shows a single localized "no files" entry instead.
 */
using System.Windows.Forms;
using SolriNia.Basics;
using Cpl_Net;

namespace SolriNia.Dialoge
{
    public partial class BarWorkshopFilesDlg : CplForm
    {
        public string m_pattern = "";
        /// <summary>
        /// Starts as an empty array rather than null, so the Length check in the defaults method
        /// works if the caller never assigns files.
        /// </summary>
        public string[] m_files = new string[0];

        public BarWorkshopFilesDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        } // END CCTOR 

        public override void DlgInit()
        {
            this.setFormText("ATH_CS_BAR_178", "Vorhandene Zeichnungen");
            m_bez = "BAR_WORKSHOP_FILES";

            this.setRscMAP();
            this.setHelpMAP();
            this.ath_bar_workshop_files_defaults();
        }

        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_cancel2.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen" +
                                                                              " werden bis zur letzten Speicherung verworfen."));
        }

        private void ath_bar_workshop_files_defaults()
        {
            m_defaults_is_running = true;

            lbl_pattern.Text = this.m_pattern;
            // Cleared first so that calling the defaults method again replaces the entries instead
            // of appending duplicates.
            lb_files.Items.Clear();

            if (m_files.Length > 0)
            {
                foreach (string fn in m_files) lb_files.Items.Add(cpl.str_path_display(fn));
            } else
            {
                // The placeholder is an ordinary list item, so it can be selected like a file
                // entry.
                lb_files.Items.Add(Main.getMsg("ATH_CS_BAR_179", "Keine Dateien gefunden"));
            }

            m_defaults_is_running = false;
        } // END ath_bar_workshop_files_defaults 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    } // END CLASS BarWorkshopFilesDlg
} // END NAMESPACE SolriNia.Dialoge
