// Local versions of classes that other issues bring in (DlDimsetOutlADlg), with
// what the elevation dialogs call, until they are on main (dropped at merge).
using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
}
