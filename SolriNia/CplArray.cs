using System;
using System.Collections.Generic;

/// <summary>
/// Array helpers. Every helper leaves the arrays it is given as they are and hands back a new
/// array, so callers assign the result: names = names.Append(tmp). Elements are compared by
/// value: Equals for single values, element by element for arrays, so an int[] {r, c} is found
/// in an int[][] list of cells. The set helpers keep the order of their first array.
/// </summary>
/// <remarks>
/// In the global namespace: CplMap_Unsorted, itself in the global namespace, calls it, and code
/// in the SolriNia namespaces finds it without a using. Where System.Linq is imported at the top
/// of a file, Append, Contains and Reverse on an array take these methods, which match arrays
/// better, and so give arrays.
/// </remarks>
public static class CplArray
{
	/// <summary>
	/// The array with the items added at its end, e.g. key.Append("PARM", "TILE"). An array of
	/// the element type is added item by item.
	/// </summary>
	public static T[] Append<T>(this T[] arr, params T[] items)
	{
		T[] res = new T[arr.Length + items.Length];
		arr.CopyTo(res, 0);
		items.CopyTo(res, arr.Length);
		return res;
	}

	/// <summary>
	/// The list of arrays with the array added as one more entry.
	/// </summary>
	public static T[][] Append<T>(this T[][] arr, T[] item)
	{
		return Append<T[]>(arr, new T[][] { item });
	}

	/// <summary>
	/// The array with the item put in at index; index 0 puts it in front, arr.Length at the end; no
	/// array (null) counts as an empty one.
	/// </summary>
	public static T[] InsertAt<T>(this T[] arr, int index, T item)
	{
		arr = arr ?? new T[0];
		T[] res = new T[arr.Length + 1];
		Array.Copy(arr, 0, res, 0, index);
		res[index] = item;
		Array.Copy(arr, index, res, index + 1, arr.Length - index);
		return res;
	}

	/// <summary>
	/// The array without the entry at index.
	/// </summary>
	public static T[] RemoveAt<T>(this T[] arr, int index)
	{
		T[] res = new T[arr.Length - 1];
		Array.Copy(arr, 0, res, 0, index);
		Array.Copy(arr, index + 1, res, index, arr.Length - index - 1);
		return res;
	}

	/// <summary>
	/// The array without any entry equal to item, e.g. keys.Remove("") drops every empty key; no
	/// array (null) gives an empty one.
	/// </summary>
	public static T[] Remove<T>(this T[] arr, T item)
	{
		List<T> res = new List<T>();
		foreach (T x in arr ?? new T[0])
			if (!same(x, item))
				res.Add(x);
		return res.ToArray();
	}

	/// <summary>
	/// The index of the first entry equal to item, or -1. Takes arrays and other lists, such as
	/// the Keys of a SortedList.
	/// </summary>
	public static int IndexOf<T>(this IList<T> list, T item)
	{
		for (int i = 0; i < list.Count; i++)
			if (same(list[i], item))
				return i;
		return -1;
	}

	/// <summary>
	/// The index of the first array in a list of arrays that has the same entries as item, or -1.
	/// </summary>
	public static int IndexOf<T>(this T[][] arr, T[] item)
	{
		return IndexOf<T[]>(arr, item);
	}

	/// <summary>
	/// True if an entry equals item.
	/// </summary>
	public static bool Contains<T>(this IList<T> list, T item)
	{
		return IndexOf(list, item) != -1;
	}

	/// <summary>
	/// True if a list of arrays holds an array with the same entries as item.
	/// </summary>
	public static bool Contains<T>(this T[][] arr, T[] item)
	{
		return IndexOf<T[]>(arr, item) != -1;
	}

	/// <summary>
	/// True if both arrays have the same length and equal entries at each index.
	/// </summary>
	public static bool Equals<T>(T[] a, T[] b)
	{
		return same(a, b);
	}

	/// <summary>
	/// The array in reverse order.
	/// </summary>
	public static T[] Reverse<T>(this T[] arr)
	{
		T[] res = (T[])arr.Clone();
		Array.Reverse(res);
		return res;
	}

	/// <summary>
	/// Calls fcn with each entry in turn.
	/// </summary>
	public static void forEach<T>(T[] arr, Action<T> fcn)
	{
		foreach (T x in arr)
			fcn(x);
	}

	/// <summary>
	/// The first entry that lies within tol of val, or null.
	/// </summary>
	public static double? IsMember(double[] arr, double val, double tol)
	{
		foreach (double x in arr)
			if (Math.Abs(x - val) <= tol)
				return x;
		return null;
	}

	/// <summary>
	/// The entries of a that are not in b, in the order of a: {0,1,2,3,4} without {1,3} gives
	/// {0,2,4}.
	/// </summary>
	public static T[] SetDiff<T>(this T[] a, T[] b)
	{
		List<T> res = new List<T>();
		foreach (T x in a)
			if (IndexOf(b, x) == -1)
				res.Add(x);
		return res.ToArray();
	}

	/// <summary>
	/// The arrays of a (e.g. cells {column, row}) that are not in b.
	/// </summary>
	public static T[][] SetDiff<T>(this T[][] a, T[][] b)
	{
		return SetDiff<T[]>(a, b);
	}

	/// <summary>
	/// The entries of a that are in b as well, in the order of a.
	/// </summary>
	public static T[] SetSect<T>(this T[] a, T[] b)
	{
		List<T> res = new List<T>();
		foreach (T x in a)
			if (IndexOf(b, x) != -1)
				res.Add(x);
		return res.ToArray();
	}

	/// <summary>
	/// The arrays of a that are in b as well.
	/// </summary>
	public static T[][] SetSect<T>(this T[][] a, T[][] b)
	{
		return SetSect<T[]>(a, b);
	}

	/// <summary>
	/// The entries of a and then those of b, each once: {0,1,1} and {1,2} give {0,1,2}.
	/// </summary>
	public static T[] SetUnion<T>(this T[] a, T[] b)
	{
		List<T> res = new List<T>();
		foreach (T x in Append(a, b))
			if (!res.Exists(y => same(y, x)))
				res.Add(x);
		return res.ToArray();
	}

	/// <summary>
	/// The entries of a that are not in b, in the order of a, as SetDiff.
	/// </summary>
	public static T[] SetNot<T>(this T[] a, T[] b)
	{
		return SetDiff(a, b);
	}

	/// <summary>
	/// Equals for single values, entry by entry for arrays.
	/// </summary>
	static bool same(object a, object b)
	{
		Array x = a as Array, y = b as Array;
		if (x == null || y == null)
			return object.Equals(a, b);
		if (x.Length != y.Length)
			return false;
		for (int i = 0; i < x.Length; i++)
			if (!same(x.GetValue(i), y.GetValue(i)))
				return false;
		return true;
	}
}
