/*
 * A dictionary with positional access: Keys and Values are copied into new arrays in enumeration
 * order, and positions come from searching those arrays. As a result, ContainsKey, ContainsValue
 * and TryGetValue do linear searches over fresh copies.
 */
using System;
using System.Collections.Generic;

public class CplMap_Unsorted<TKey, TValue> : Dictionary<TKey, TValue>
{
	public CplMap_Unsorted()
	{
	}

    public int IndexOfKey(TKey key)
    {
        return CplArray.IndexOf(Keys, key);
    }

    public int IndexOfValue(TValue val)
    {
        return CplArray.IndexOf(Values, val);
    }

    /// <summary>
    /// Every read allocates a new copy. Because the property is hidden with new, code that holds
    /// the object as a Dictionary still sees the base collections.
    /// </summary>
    public new TKey[] Keys
    {
        get
        {
            TKey[] array = new TKey[base.Keys.Count];
            base.Keys.CopyTo(array, 0);
            return array;
        }
    }

    public new TValue[] Values
    {
        get
        {
            TValue[] array = new TValue[base.Values.Count];
            base.Values.CopyTo(array, 0);
            return array;
        }
    }

    public bool ContainsKey(TKey key)
    {
        int index = IndexOfKey(key);
        if (index == -1)
            return false;
        return true;
    }

    public bool ContainsValue(TValue val)
    {
        int index = IndexOfValue(val);
        if (index == -1)
            return false;
        return true;
    }

    public bool TryGetValue(TKey key, ref TValue value)
    {
        int index = IndexOfKey(key);
        if (index == -1)
            return false;
        // Keys and Values are copied from the same unchanged dictionary, so one position refers to
        // the same entry in both arrays.
        value = (TValue)Values.GetValue(index);
        return true;
    }

}
