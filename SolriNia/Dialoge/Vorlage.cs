/*
 * A template dialog wired like the other CplForm dialogs. DlgInit fills the resource, tooltip and
 * help maps and then calls defaults, while control events would be routed through action, and
 * m_defaults_is_running keeps the two apart. Its mapped entries cover the OK, Cancel and Help
 * buttons plus three tooltips that are addressed by control name.
 */
using System.Windows.Forms;
using CplForm = SolriNia.Basics.CplForm;

namespace SolriNia.Dialoge
{
    using SolriNia.Controls;


    public partial class Vorlage : CplForm
    {

        public Vorlage()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        public override void DlgInit()
        {
            setFormText("", "");
            m_helpTopic = "ath_";
            m_bez = "DRILL";
            setRscMAP();
            setTooltipMAP();
            setHelpMAP();
            cplEditProp edit = new cplEditProp();
            edit.type = cplTextBox.type.kFloat;
            edit.flag = 71;
            edit.prec = 2;
            edit.baseUnits = (Cpl_Net.lUnit)4;

            defaults();

        }

        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", Controls);
        }
        private void setTooltipMAP()
        {
            // These tooltip entries use literal control names rather than field names, so they
            // apply only to controls that carry exactly these names.
            TT_MAP.Add(new CtrlResourceItem("btn_layer", "ATH_MFC_MAT_009", "Layer"));
            TT_MAP.Add(new CtrlResourceItem("btn_hatch", "ATH_MFC_MAT_010", "Schraffur"));
            TT_MAP.Add(new CtrlResourceItem("btn_txtgen", "ATH_MFC_MAT_011", "Beschriftung"));

            upd("TT", Controls);
        }

        private void setHelpMAP()
        {
            HLP_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_ES_H_0017", "Diese Funtkion beendet das Programm. Alle Änderungen werden temporär in der Zeichnung gehalten."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "ATH_ES_H_0019", "Diese Funtkion beendet das Programm. Alle Änderungen werden bis zur letzten Speicherung verworfen."));
            HLP_MAP.Add(new CtrlResourceItem(btn_Help.Name, "ATH_ES_H_0020", "Mit dieser Funktion öffnen sie die themenbezogene Hilfe."));
        }



        private void action(string key)
        {
            // Returns at once while defaults is running, as the guard in the bar-list dialog does.
            if (m_defaults_is_running) return;
            if (key == "") { }
            else if (key == "")
            {}


        }

        private void defaults()
        {
            // Any control filling belongs between these two assignments so that the events it
            // raises are ignored by action.
            m_defaults_is_running = true;



            m_defaults_is_running = false;
        }
    }

}
