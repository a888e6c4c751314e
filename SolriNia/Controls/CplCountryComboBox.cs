/*
 * Fills the drop-down from the country dictionary when the control is created at run time.
 * Code-to-name pairs are kept in m_countryMap, so a list index maps to a country code and back.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace SolriNia.Controls {
  public partial class CplCountryComboBox : System.Windows.Forms.ComboBox {

    private CplMap_Unsorted<string, string> m_countryMap = new CplMap_Unsorted<string, string>();
    public CplCountryComboBox() {
      InitializeComponent();
    }
    protected override void OnCreateControl() {
      base.OnCreateControl();

      if (!this.DesignMode)
        init();
    }
    public void init() {

      DataItem d = Dlg.countrys();
      object[] keys = null;
      if (d != null)
        d.getKeyList(ref keys);

      Items.Clear();
      if (keys != null) {
        for (int i = 0; i < keys.Length; i++) {
          string c = (string)keys[i];
          string value = "";
          // Name and code are added together so that list positions and map positions line up.
          if (d.get(c, ref value) == true) {
            m_countryMap.Add(c, value);
            Items.Add(value);
          }
        }
      }
    }
    public void selectCountry(string country) {
      // An empty code means "49"; codes not in the map leave the selection as it is.
      if (country == "") country = "49";
      if (m_countryMap.ContainsKey(country))
        this.SelectedIndex = m_countryMap.IndexOfKey(country);
    }

    /// <summary>
    /// An index of -1 (no selection) gives "".
    /// </summary>
    public string getCountryCode(int index) {
      if (index != -1)
        return m_countryMap.Keys[index];
      return "";
    }


  }
}
