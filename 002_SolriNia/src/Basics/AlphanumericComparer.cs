using System;
using System.Collections;

namespace SolriNia.Basics
{
	/// <summary>
	/// Orders keys as people read them: runs of digits by their value, the rest by character, so that
	/// "2" comes before "10" and "A9" before "A10".
	/// </summary>
	public class AlphanumericComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			string a = Convert.ToString(x), b = Convert.ToString(y);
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
					if (a[i] != b[j]) return a[i].CompareTo(b[j]);
					i++; j++;
				}
			}
			return (a.Length - i).CompareTo(b.Length - j);
		}
	}
}
