/*
 * A sorted list whose IndexOfKey hides the base one and returns null for a null key instead of
 * searching.
 */
using System.Collections.Generic;

public class CplMap<TKey, TValue> : SortedList<TKey, TValue>
{
	public CplMap()
	{
	}

	public int? IndexOfKey(TKey key)
	{
		if (key == null)
			return null;

		return base.IndexOfKey(key);
	}

}
