/*
 * Tabs are owner-drawn so that a disabled page's caption is gray, and Selecting cancels any switch
 * to a disabled page.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolriNia.Controls {
  public partial class CplTabControl : TabControl {
    public CplTabControl() {
      InitializeComponent();
    }
    /// <summary>
    /// When set, each tab is filled bronze and the first page's background is given the same color.
    /// </summary>
    public bool _tabCtrlAsFolderSymbol = false;
    /// <summary>
    /// Owner-drawn, so disabled pages are drawn in gray. With _tabCtrlAsFolderSymbol set, the fill
    /// is painted before the text.
    /// </summary>
    private void CplTabControl_DrawItem(object sender, DrawItemEventArgs e) {

      Color foreColor = SystemColors.WindowText;
      if (!this.TabPages[e.Index].Enabled)
        foreColor = SystemColors.GrayText;

      // The text goes into the tab rectangle from GetTabRect, while the fill covers e.Bounds.
      Rectangle tabBounds = this.GetTabRect(e.Index);

      if (_tabCtrlAsFolderSymbol) {
        Color backColor = Color.FromArgb(255, 192, 128); // bronze
        using (Brush backColorBrush = new SolidBrush(backColor)) {
          TabPages[0].BackColor = backColor;
          TabPages[0].UseVisualStyleBackColor = false;
          e.Graphics.FillRectangle(backColorBrush, e.Bounds);
        }
      }

      TextRenderer.DrawText(e.Graphics, this.TabPages[e.Index].Text, this.Font, tabBounds, foreColor);
    }
    private void CplTabControl_Selecting(object sender, TabControlCancelEventArgs e) {

      if (e.TabPage.Enabled == false)
        e.Cancel = true;

    }
    private void CplTabControl_Selected(object sender, TabControlEventArgs e) {

    }
    private void CplTabControl_ControlAdded(object sender, ControlEventArgs e) {

    }
  }
}
