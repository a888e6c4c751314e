// Replacement of the core library's object labels. A label holds one text for every country, or one
// text a country as "COUNTRY\text" parts joined by '|', e.g. "49\Rohr|44\Pipe".
using System.Globalization;
using System.Text;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>The text of <paramref name="label"/> for <paramref name="country"/> ("-1" or null: the first), "" where it has none.</summary>
		public static string bezGet(string label, string country = "-1")
		{
			if (string.IsNullOrEmpty(label)) return "";
			string[] parts = label.Split('|');
			if (parts.Length == 1 && label.IndexOf('\\') < 0) return label;
			foreach (string p in parts)
			{
				int i = p.IndexOf('\\');
				if (i < 0) continue;
				if (country == null || country == "-1" || p.Substring(0, i) == country) return p.Substring(i + 1);
			}
			return "";
		}

		/// <summary>
		/// The label of an object's generic data: its LABEL for the country, else its TYPE followed by
		/// its dimensions (the numeric values, joined by "x"), e.g. "PIPE 60.3x4".
		/// </summary>
		public static string objLabel(DataItem gen, string country)
		{
			if (gen == null || !gen.isDir()) return "";
			string label = "";
			if (gen.get("LABEL", ref label) && label.Length > 0) return bezGet(label, country);
			var sb = new StringBuilder();
			gen.get("TYPE", ref label);
			foreach (var e in gen.Entries)
				if (!e.Value.isDir() && DataItem.IsNumber(e.Value.Value))
					sb.Append(sb.Length > 0 ? "x" : "").Append(System.Convert.ToDouble(e.Value.Value).ToString(CultureInfo.InvariantCulture));
			return (label + " " + sb).Trim();
		}

		/// <summary>Sets in <paramref name="label"/> the text for <paramref name="country"/> ("COUNTRY\text" parts joined by '|'); an empty text removes the country's part, a label of one text for every country starts anew.</summary>
		public static void bezSet(ref string label, string text, string country)
		{
			var parts = new System.Collections.Generic.List<string>();
			foreach (string p in (label ?? "").Split('|'))
				if (p.IndexOf('\\') > 0 && p.Substring(0, p.IndexOf('\\')) != country) parts.Add(p);
			if (!string.IsNullOrEmpty(text)) parts.Add(country + "\\" + text);
			label = string.Join("|", parts);
		}

		/// <summary>The text of a label to show: its text for <paramref name="country"/> (null: the first).</summary>
		public static string dLabel(string label, string country = null) { return bezGet(label, country ?? "-1"); }
	}
}
