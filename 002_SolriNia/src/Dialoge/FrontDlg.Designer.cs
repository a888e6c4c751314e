namespace SolriNia.Dialoge
{
    public partial class FrontDlg : SolriNia.Basics.CplForm
    {
        public static bool m_elemValid = true;
    }
}
