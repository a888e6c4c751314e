// Replacement of the core library's helpers on lists and flags: association lists compared, bits set
// and cleared, a value appended once, and a list mapped (Methods.MapCar).
using System;
using System.Collections;

namespace Cpl_Net
{
	public static partial class Main
	{
		/// <summary>Sets the bits <paramref name="bits"/> in <paramref name="flag"/>.</summary>
		public static void setBits(ref uint flag, int bits) { flag |= (uint)bits; }

		/// <summary>Whether two association lists hold the same keys with the same values, in any order, at every depth; two missing lists are equal.</summary>
		public static bool lstAssocEqual(DataItem a, DataItem b)
		{
			if (a == null || b == null) return a == b;
			if (!a.isDir() || !b.isDir()) return !a.isDir() && !b.isDir() && a.ToString() == b.ToString();
			if (a.Count != b.Count) return false;
			foreach (var e in a.Entries)
				if (!lstAssocEqual(e.Value, b.get(new[] { e.Key }))) return false;
			return true;
		}

		/// <summary>Clears the bits <paramref name="bits"/> in <paramref name="flag"/>.</summary>
		public static void delBits(ref int flag, int bits) { flag &= ~bits; }

		/// <summary>Appends <paramref name="v"/> where the list does not hold it yet.</summary>
		public static void appendUniq(ref ArrayList l, object v) { if (!l.Contains(v)) l.Add(v); }
	}

	/// <summary>Helpers on lists.</summary>
	public static partial class Methods
	{
		/// <summary>The results of <paramref name="f"/> for each item, in order.</summary>
		public static TOut[] MapCar<TIn, TOut>(TIn[] items, Func<TIn, TOut> f) { return Array.ConvertAll(items, x => f(x)); }
	}
}
