// Replacement of the core library's dialog helpers (Cpl_Net.Dlg), as the plug-in calls them: the
// countries, the label dialog, help files, what a dialog is opened with (DlgEnv) and answers, and the
// stand-ins of native dialogs of the CAD side.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cpl_Net
{
	public static partial class Dlg
	{
		/// <summary>The countries that labels hold a text for: code, e.g. "49", and name; from the configuration's "*COUNTRYS*".</summary>
		public static DataItem countrys() { return Main.cfgGet("*COUNTRYS*"); }

		/// <summary>Finds the help file of <paramref name="name"/> ("ATH": ATH.chm), as given or in the drawing's folder; false where there is none.</summary>
		public static bool helpFind(string name, ref string file) { return Main.cpl_file_find(name + ".chm", ref file); }

		// The material tree and outline dialogs are native dialogs of the CAD side, which is not here:
		// as their stand-in nothing is chosen, so each answers 0.
		/// <summary>The material tree dialog; 1 where a material was chosen into <paramref name="mat"/>.</summary>
		public static int MatTree(DlgEnvMatTree env, ref string mat) { return 0; }
		/// <summary>The outline dialog on the configuration's "*OUTL*"; 1 where it was changed.</summary>
		public static int dlOutline(DlgEnv env) { return 0; }

		/// <summary>How a dialog was closed.</summary>
		public enum RetVal { kCancel, kOk }

		/// <summary>
		/// The dialog that edits the label <paramref name="label"/> (one text a country, see
		/// Main.bezGet): a box for each country of countrys() (else for <paramref name="country"/>),
		/// that country's first. On OK <paramref name="text"/> gets the edited label.
		/// </summary>
		public static RetVal LabelEdit(DlgEnv env, ref string text, int label_id, string label, string country)
		{
			var codes = new List<string> { country ?? "-1" };
			object[] keys = new object[0];
			DataItem cs = countrys();
			if (cs != null) cs.getKeyList(ref keys);
			foreach (object k in keys) if (!codes.Contains(k.ToString())) codes.Add(k.ToString());
			if (keys.Length > 0 && !Array.Exists(keys, k => k.ToString() == country)) codes.RemoveAt(0);
			using (var f = new Form { Text = Main.getMsg("CPL_LABEL", "Bezeichnung"), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, ClientSize = new Size(330, codes.Count * 28 + 50) })
			{
				var boxes = new TextBox[codes.Count];
				for (int i = 0; i < codes.Count; i++)
				{
					string name = codes[i];
					if (cs != null) cs.get(codes[i], ref name);
					f.Controls.Add(new Label { Text = name, Location = new Point(8, 12 + i * 28), AutoSize = true });
					f.Controls.Add(boxes[i] = new TextBox { Text = Main.bezGet(label, codes[i]), Location = new Point(100, 8 + i * 28), Width = 220 });
				}
				var ok = new Button { Text = Main.getMsg("DLG_001", "Ok"), DialogResult = DialogResult.OK, Location = new Point(164, codes.Count * 28 + 16) };
				var cancel = new Button { Text = Main.getMsg("DLG_002", "Abbrechen"), DialogResult = DialogResult.Cancel, Location = new Point(245, codes.Count * 28 + 16) };
				f.Controls.Add(ok); f.Controls.Add(cancel);
				f.AcceptButton = ok; f.CancelButton = cancel;
				if (f.ShowDialog() != DialogResult.OK) return RetVal.kCancel;
				string result = label;
				for (int i = 0; i < codes.Count; i++) Main.bezSet(ref result, boxes[i].Text.Trim(), codes[i]);
				text = result;
				return RetVal.kOk;
			}
		}

		/// <summary>The first message number of an application's own (WM_USER); label bit 1024 (PREFIX) shares it.</summary>
		public const int WM_USER = 0x400;
	}

	/// <summary>What a dialog of the CAD side is opened with: the window over which it opens and its help.</summary>
	public partial class DlgEnv
	{
		public long hWndParent;
		public string helpFile = "", helpTopic = "";
	}

	/// <summary>What the material tree dialog is opened with: the materials left out (filter), whether it shows the full table and all materials.</summary>
	public class DlgEnvMatTree : DlgEnv
	{
		public string[] filter = new string[0];
		public bool bFull, bAll;
	}

	/// <summary>What a dialog of the core library answers: cplOk where it was closed with OK.</summary>
	public static class cpl_return { public const int cplCancel = 0, cplOk = 1; }
}
