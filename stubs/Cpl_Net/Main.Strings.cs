// Replacement of the core library's text helpers: wildcard patterns, the bits that hexadecimal flags
// share, and the counters that end a name or tag ("A9" → "A10", "Z" → "AA"), as strIncrement counts.
using System;
using System.Globalization;
using System.Text;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>
		/// Counts the trailing counter of <paramref name="s"/> on by <paramref name="step"/>: digits
		/// as a number ("A9" → "A10"), else letters as a letter count ("A" → "B", "Z" → "AA", "az" →
		/// "ba"); a name without counter gets "1" appended for a step other than 0. False where
		/// <paramref name="s"/> ends in no counter.
		/// </summary>
		public static bool strIncrement(ref string s, int step)
		{
			s = (s ?? "").Trim();
			int i = s.Length;
			while (i > 0 && char.IsDigit(s[i - 1])) i--;
			if (i < s.Length)
			{
				s = s.Substring(0, i) + (long.Parse(s.Substring(i)) + step).ToString().PadLeft(s.Length - i, '0');
				return true;
			}
			while (i > 0 && char.IsLetter(s[i - 1]) && s[i - 1] < 128) i--;
			if (i == s.Length) { if (step != 0) s += step; return false; }
			char a = char.IsUpper(s[s.Length - 1]) ? 'A' : 'a';
			long n = 0;
			foreach (char c in s.Substring(i)) n = n * 26 + char.ToLower(c) - 'a' + 1;
			n = Math.Max(1, n + step);
			var sb = new StringBuilder();
			for (; n > 0; n = (n - 1) / 26) sb.Insert(0, (char)(a + (n - 1) % 26));
			s = s.Substring(0, i) + sb;
			return true;
		}

		/// <summary>Whether <paramref name="s"/> matches the wildcard <paramref name="pattern"/> ('*' any text, '?' one character; ',' separates alternatives).</summary>
		public static bool strMatch(string s, string pattern)
		{
			foreach (string p in pattern.Split(','))
				if (System.Text.RegularExpressions.Regex.IsMatch(s ?? "", "^" + System.Text.RegularExpressions.Regex.Escape(p).Replace("\\*", ".*").Replace("\\?", ".") + "$")) return true;
			return false;
		}

		/// <summary>The bits that the hexadecimal numbers <paramref name="a"/> and <paramref name="b"/> share, as a hexadecimal number; "" where they share none.</summary>
		public static string dXlogand(string a, string b)
		{
			long x, y;
			if (!long.TryParse(a, NumberStyles.HexNumber, null, out x) || !long.TryParse(b, NumberStyles.HexNumber, null, out y) || (x & y) == 0) return "";
			return (x & y).ToString("x");
		}

		/// <summary>Reads into <paramref name="type"/> the kind of counter that ends <paramref name="s"/>, as strIncrement counts it: "INT" digits, "ALPHA" letters; false where it ends in neither.</summary>
		public static bool strIncrType(ref string type, string s)
		{
			s = (s ?? "").Trim();
			if (s.Length == 0) return false;
			char c = s[s.Length - 1];
			if (char.IsDigit(c)) type = "INT";
			else if (char.IsLetter(c) && c < 128) type = "ALPHA";
			else return false;
			return true;
		}

		/// <summary>Trims the tag; true where it ends in a counter that strIncrement can count on (digits or letters).</summary>
		public static bool strIncrement0(ref string s)
		{
			s = (s ?? "").Trim();
			return s.Length > 0 && s[s.Length - 1] < 128 && char.IsLetterOrDigit(s[s.Length - 1]);
		}
	}
}
