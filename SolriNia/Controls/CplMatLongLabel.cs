using System.Windows.Forms;

namespace SolriNia.Controls
{
	/// <summary>
	/// A label that shows a material's long name: its label after those of the materials it is made
	/// from, as cpl.mat_long joins them ("c &lt;- b &lt;- a").
	/// </summary>
	public class CplMatLongLabel : Label
	{
		/// <summary>Shows the long name of <paramref name="mat"/> in the language of <paramref name="country"/> ("-1": the first).</summary>
		public void updateText(string mat, string country)
		{
			Text = cpl.mat_long(mat, country);
		}
	}
}
