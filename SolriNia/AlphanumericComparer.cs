using System;
using System.Collections;
using System.Globalization;

namespace SolriNia
{
	/// <summary>
	/// Orders keys as people count: runs of digits by their value, the rest as text, so "9" comes
	/// before "10" and "A2" before "A10". Keys that are numbers compare as their text.
	/// </summary>
	public class AlphanumericComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			string a = Convert.ToString(x, CultureInfo.InvariantCulture) ?? "", b = Convert.ToString(y, CultureInfo.InvariantCulture) ?? "";
			int i = 0, j = 0;
			while (i < a.Length && j < b.Length)
			{
				if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
				{
					int si = i, sj = j;
					while (i < a.Length && char.IsDigit(a[i])) i++;
					while (j < b.Length && char.IsDigit(b[j])) j++;
					string na = a.Substring(si, i - si).TrimStart('0'), nb = b.Substring(sj, j - sj).TrimStart('0');
					int c = na.Length != nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
					if (c != 0) return c;
				}
				else
				{
					int c = a[i].CompareTo(b[j]);
					if (c != 0) return c;
					i++; j++;
				}
			}
			return (a.Length - i).CompareTo(b.Length - j);
		}
	}
}
