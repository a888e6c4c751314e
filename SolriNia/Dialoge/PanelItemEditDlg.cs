using System.Windows.Forms;
using Cpl_Net;
using SolriNia.Basics;

namespace SolriNia.Dialoge
{
	/// <summary>
	/// Chooses an item of a panel layer's kind (EDGE, COAT, FILL, RESIN: the entries of
	/// *ATH_OBJ_PROP* *ATH_PANEL* kind, shown by their LABEL) for the panel dialog, which hands the
	/// current one in and reads the chosen one back from *PANEL_EDIT* ITEM NAME.
	/// </summary>
	public class PanelItemEditDlg : CplForm
	{
		readonly string m_type;
		readonly ListBox name_lb = new ListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(260, 160), Name = "name_lb" };
		object[] m_keys = new object[0];

		public PanelItemEditDlg(string type)
		{
			m_type = type;
			ClientSize = new System.Drawing.Size(284, 215);
			panel4.Location = new System.Drawing.Point(40, 180);
			Controls.Add(name_lb);
			FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && name_lb.SelectedIndex >= 0) Main.cfgSet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, m_keys[name_lb.SelectedIndex]); };
			m_isInitialized = true;
		}

		public override void DlgInit()
		{
			setFormText("ATH_DCL_ST3D_312", "Eigenschaften");
			m_bez = "PANEL_ITEM_EDIT";
			string name = "";
			Main.cfgGet(new object[] { "*PANEL_EDIT*", "ITEM", "NAME" }, ref name);
			Main.cfgDir(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", m_type }, ref m_keys);
			foreach (object k in m_keys)
			{
				string label = "";
				Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", m_type, k, "LABEL" }, ref label);
				name_lb.Items.Add(label.Length > 0 ? Main.dLabel(label) : k);
			}
			name_lb.SelectedIndex = System.Array.IndexOf(m_keys, name);
		}

		/// <summary>Shows the choice of an item of <paramref name="type"/>; true where it was left with OK.</summary>
		public static bool ath_panel_item_edit(string type)
		{
			var dlg = new PanelItemEditDlg(type);
			dlg.ShowDialog();
			return dlg.m_ret == (int)eRet.ok;
		}
	}
}
