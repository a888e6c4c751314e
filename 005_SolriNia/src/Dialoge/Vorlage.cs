/*
 * A dialog form built on CplForm. The constructor builds the designer controls and only then sets
 * m_isInitialized. DlgInit sets the form text and help topic, adds button entries to the resource,
 * tooltip and help maps, and then calls defaults(). action() and defaults() share
 * m_defaults_is_running, so action() does nothing while defaults() runs.
 */
using System;
using System.Windows.Forms;

using SolriNia.Basics;

namespace SolriNia.Dialoge
{
    public partial class Vorlage : CplForm
    {
        public Vorlage()
        {
            InitializeComponent();

            m_isInitialized = true;
        }

        override public void DlgInit()
        {
            setFormText("", "");
            m_helpTopic = "ath_";

            m_bez = "DRILL";

            this.setRscMAP();
            this.setTooltipMAP();
            this.setHelpMAP();

            Controls.cplEditProp init = new Controls.cplEditProp();
            init.type = Controls.cplTextBox.type.kFloat;
            init.flag = 71;
            init.prec = 2;
            init.baseUnits = Cpl_Net.lUnit.kCentiMeter;

            defaults();
        }


        #region Action- and default-Methods
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            // upd only applies entries already in RSC_MAP to the form's controls, so the Add calls
            // must come before it.
            this.upd("RSC", this.Controls);
        }
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CtrlResourceItem("btn_layer", "ATH_MFC_MAT_009", "Layer"));
            TT_MAP.Add(new CtrlResourceItem("btn_hatch", "ATH_MFC_MAT_010", "Schraffur"));
            TT_MAP.Add(new CtrlResourceItem("btn_txtgen", "ATH_MFC_MAT_011", "Beschriftung"));
            this.upd("TT", this.Controls);
        }
        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }

        private void action(string key)
        {
            // Calls to action() that happen while defaults() runs are ignored, which keeps
            // default-setting from triggering actions.
            if (m_defaults_is_running)
                return;

            if (key == cA.EMPTY_STRING )
                return;
        }

        private void defaults()
        {
            // Any default-setting steps belong between raising and clearing this flag, so that
            // action() ignores them.
            m_defaults_is_running = true;

            m_defaults_is_running = false;
        }
        #endregion

    }
}
