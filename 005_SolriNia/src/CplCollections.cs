/*
 * Adds index lookups to SortedList and Dictionary. CplMap returns a nullable index so that a null
 * key yields null instead of reaching SortedList. CplMap_Unsorted replaces Dictionary's lookups
 * with linear searches over arrays copied from its keys and values, and relies on both arrays
 * listing entries in the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

public class CplMap<TKey, TValue> : SortedList<TKey, TValue>
{
    public CplMap() { }

    public int? IndexOfKey(TKey key)
    {
        // A null key gives null; a missing key gives -1 from SortedList.
        if (key == null) return null;

        return base.IndexOfKey(key);
    }


}

public class CplMap_Unsorted<TKey, TValue> : Dictionary<TKey, TValue>
{
    public CplMap_Unsorted() { }

    public int IndexOfKey(TKey key)
    {
        return CplArray.IndexOf(Keys, key);
    }

    public int IndexOfValue(TValue val)
    {
        return CplArray.IndexOf(Values, val);
    }

    public bool ContainsKey(TKey key)
    {
        int index = IndexOfKey(key);
        if (index == -1) return false;
        else return true;
    }

    public bool ContainsValue(TValue val)
    {
        int index = IndexOfValue(val);
        if (index == -1) return false;
        else return true;
    }

    /// <summary>
    /// Each access copies the keys into a new array, so each lookup costs a copy plus a linear
    /// search.
    /// </summary>
    public TKey[] Keys
    {
        get
        {
            TKey[] _keys = new TKey[base.Keys.Count];
            base.Keys.CopyTo(_keys, 0);
            return _keys;
        }
    }

    public TValue[] Values
    {
        get
        {
            TValue[] _values = new TValue[base.Values.Count];
            base.Values.CopyTo(_values, 0);
            return _values;
        }
    }

    /// <summary>
    /// Finds the key's index, then reads the value at that same index from a freshly copied Values
    /// array.
    /// </summary>
    public bool TryGetValue(TKey key, ref TValue value)
    {
        int index = IndexOfKey(key);
        if (index == -1) return false;

        value = (TValue)Values.GetValue(index);
        return true;
    }
}
