// PENDING (branch bars): minimal local versions of what other branches bring in (DlSlide9Dlg), only
// what the bar dialogs touch, so that they compile and run here. Dropped at merge.
using System.Windows.Forms;

namespace SolriNia.Dialoge
{
	public class DlSlide9Dlg : Form { public DlSlide9Dlg(string titel, string source, int bit, string use, int pos, string hlp) { Text = titel; } }
}
