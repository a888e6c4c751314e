// Members of other areas of the core library's replacement that the files of the logic branch call,
// each marked with the area it belongs to; at a merge one copy of each member is kept.
using System;
using System.IO;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Cpl_Net
{
	public static partial class Main
	{
		// area: the drawing's entities
		/// <summary>Deletes the entity <paramref name="e"/> (a dictionary with what it holds); false where the drawing holds none.</summary>
		public static bool entDel(Ename e)
		{
			if (Drawing.Current.Data(e) == null) return false;
			Drawing.Current.Delete(e);
			return true;
		}

		// area: labels
		/// <summary>Sets in <paramref name="label"/> the text for <paramref name="country"/> ("COUNTRY:text" parts joined by '|'); an empty text removes the country's part, a label of one text for every country starts anew.</summary>
		public static void bezSet(ref string label, string text, string country)
		{
			var parts = new System.Collections.Generic.List<string>();
			foreach (string p in (label ?? "").Split('|'))
				if (p.IndexOf(':') > 0 && p.Substring(0, p.IndexOf(':')) != country) parts.Add(p);
			if (!string.IsNullOrEmpty(text)) parts.Add(country + ":" + text);
			label = string.Join("|", parts);
		}

		// area: names and files
		/// <summary>The name <paramref name="s"/> without blanks at its ends and without the characters that keys and file names cannot hold.</summary>
		public static string strName(string s)
		{
			foreach (char c in "<>/\\\":;?*|,=`") s = s.Replace(c.ToString(), "");
			return s.Trim();
		}

		/// <summary>Whether the file <paramref name="file"/> exists, as given or in the active drawing's folder; <paramref name="path"/> gets its full path.</summary>
		public static bool cpl_file_find(string file, ref string path)
		{
			foreach (string f in new[] { file, Path.Combine((string)acadGetVar("DWGPREFIX"), file) })
				if (File.Exists(f)) { path = Path.GetFullPath(f); return true; }
			return false;
		}

		/// <summary>
		/// A file dialog titled <paramref name="title"/> for the extensions <paramref name="ext"/>
		/// ("olb;olbx"), starting at <paramref name="path"/> (a folder or file); a save dialog where
		/// <paramref name="flags"/> has bit 1. Answers the chosen file, or nothing.
		/// </summary>
		public static string[] dlFileSelect(string title, string ext, string path, int flags)
		{
			string filter = "*." + ext.Replace(";", ";*.");
			using (FileDialog d = (flags & 1) != 0 ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				d.Title = title;
				d.Filter = filter + "|" + filter;
				if (path.Length > 0) d.InitialDirectory = Directory.Exists(path) ? path : Path.GetDirectoryName(path);
				if (!Directory.Exists(path)) d.FileName = Path.GetFileName(path);
				return d.ShowDialog() == DialogResult.OK ? new[] { d.FileName } : new string[0];
			}
		}
	}

	// area: list helpers
	/// <summary>Helpers on lists.</summary>
	public static partial class Methods
	{
		/// <summary>The results of <paramref name="f"/> for each item, in order.</summary>
		public static TOut[] MapCar<TIn, TOut>(TIn[] items, Func<TIn, TOut> f) { return Array.ConvertAll(items, x => f(x)); }
	}
}
