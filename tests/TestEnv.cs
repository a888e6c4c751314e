using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Xunit;

// Windows Forms under Mono: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetCommands.Tests
{
	/// <summary>What the tests share: a drawing to work on, and a dialog driven as a user would.</summary>
	static class TestEnv
	{
		/// <summary>Opens a drawing of the given text (DataText form) as the host does; returns its file.</summary>
		public static string OpenDrawing(string text)
		{
			string path = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N") + ".dwg");
			File.WriteAllText(path, text);
			Application.DocumentManager.Open(path);
			return path;
		}

		/// <summary>Writes the open drawing to its file, as the host does on exit, and returns the file's text.</summary>
		public static string SaveDrawing()
		{
			var doc = Application.DocumentManager.MdiActiveDocument;
			doc.Database.SaveAs(doc.Name);
			return File.ReadAllText(doc.Name);
		}

		/// <summary>The control of that name in the form.</summary>
		public static T Ctl<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>Whether the named button of panel4 shows whole: its corners lie in the dialog's client area, where no other control covers them.</summary>
		public static bool Whole(Form form, string button)
		{
			var b = Ctl<Button>(form, button);
			Rectangle r = form.RectangleToClient(b.RectangleToScreen(b.ClientRectangle));
			return new[] { r.Location, new Point(r.Right - 1, r.Bottom - 1) }.All(p => form.ClientRectangle.Contains(p) && form.GetChildAtPoint(p) == b.Parent);
		}

		/// <summary>
		/// Shows the dialog as the command does (ShowDialog) and, once it is up, runs the user's part;
		/// where that leaves the dialog open, presses the named button (OK by default).
		/// </summary>
		public static DialogResult Run(Form dlg, Action user = null, string button = "btn_OK")
		{
			dlg.Shown += (s, e) =>
			{
				user?.Invoke();
				if (dlg.Visible && button != null) Ctl<Button>(dlg, button).PerformClick();
			};
			return dlg.ShowDialog();
		}

		/// <summary>
		/// Saves the preset of a logical element dialog (tab 3) into the drawing folder's settings file, which
		/// first holds a *BAR* preset, then removes it, closing each message box as the user does; returns the
		/// file's text after each step and deletes the file.
		/// </summary>
		public static (string saved, string removed) SaveAndRemovePreset(Form dlg)
		{
			string file = Path.Combine((string)Cpl_Net.Main.acadGetVar("DWGPREFIX"), "ath_obj_prop.dex");
			File.WriteAllText(file, "(\"*BAR*\" (\"DRAW\" . \"K\"))");
			EventHandler box = (s, e) => System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != dlg && !(f is SolriNia.Basics.CplForm))?.Close();
			System.Windows.Forms.Application.Idle += box;
			string saved = null;
			try
			{
				Run(dlg, () =>
				{
					Ctl<TabControl>(dlg, "TabCtrl").SelectedIndex = 3;
					Ctl<Button>(dlg, "btn_preset").PerformClick();
					saved = File.ReadAllText(file);
					Ctl<Button>(dlg, "btn_preset_rem").PerformClick();
				});
				return (saved, File.ReadAllText(file));
			}
			finally { System.Windows.Forms.Application.Idle -= box; File.Delete(file); }
		}
	}
}
