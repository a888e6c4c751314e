// Stand-in of AutoCAD's status bar tray items and their balloon windows. The CAD system's tray is
// not rebuilt: a balloon shown here is printed plainly to standard output.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Windows
{
	public enum IconType { None, Information, Warning, Critical }

	public sealed class StatusBar
	{
		public List<TrayItem> TrayItems { get; } = new List<TrayItem>();
		public void Update() { }
	}

	public sealed class TrayItem
	{
		public string ToolTipText { get; set; }
		public System.Drawing.Icon Icon { get; set; }
		public void ShowBubbleWindow(TrayItemBubbleWindow window)
		{
			Console.WriteLine("[tray " + ToolTipText + "] " + window.Title + ": " + window.Text
				+ (string.IsNullOrEmpty(window.HyperText) ? "" : " " + window.HyperText + " <" + window.HyperLink + ">"));
		}
	}

	public sealed class TrayItemBubbleWindowClosedEventArgs : EventArgs { }

	public sealed class TrayItemBubbleWindow
	{
		public string Title { get; set; }
		public string Text { get; set; }
		public string Text2 { get; set; }
		public string HyperText { get; set; }
		public string HyperLink { get; set; }
		public IconType IconType { get; set; }
		public event EventHandler<TrayItemBubbleWindowClosedEventArgs> Closed;
	}
}
