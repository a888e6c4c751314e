/*
 * Shows the message and title in a modal CplYesNoAllMsgBox and returns whatever its ShowDialog
 * reports.
 */
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
    public class MsgBox
    {
        public static MsgBoxResult Show(string message, string title, MsgBoxType type)
        {
            var d = new CplYesNoAllMsgBox() { Text = title, Message = message };
            return d.ShowDialog();
        }
    }
}
