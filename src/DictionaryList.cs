/*
 * Maps each key to an OverloadedList that is created on first read, and drops the key when null is
 * assigned. Whole dictionaries are merged in or subtracted value by value through the list's + and
 * - operators. The result converts to a plain dictionary of sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class DictionaryList<TKey, TValue> : Dictionary<TKey, OverloadedList<TValue>>
{
    private const int DEFAULT_CAPACITY = 5;

    public DictionaryList(IDictionary<TKey, OverloadedList<TValue>> source)
        : base(source)
    {
    }

    public DictionaryList(int initialCapacity)
        : base(initialCapacity)
    {
    }

    public DictionaryList()
        : base(DEFAULT_CAPACITY)
    {
    }

    public new OverloadedList<TValue> this[TKey key]
    {
        get
        {
            OverloadedList<TValue> ret;
            // Reading a missing key adds an empty list, so the getter never returns null but does
            // grow the dictionary.
            if (!this.TryGetValue(key, out ret))
            {
                ret = new OverloadedList<TValue>();
                this.Add(key, ret);
            }
            return ret;
        }
        set
        {
            if (value == null)
            {
                // Assigning null to a missing key throws KeyNotFoundException from the base
                // indexer. Otherwise the key is removed and its old list is emptied.
                var dictionary = base[key];
                this.Remove(key);
                dictionary.Clear();
            }
            else
            {
                base[key] = value;
            }
        }
    }

    public void Add(DictionaryList<TKey, TValue> dictionary)
    {
        foreach (var kv in dictionary)
        {
            foreach (var v in kv.Value)
            {
                // The compound assignment calls the getter, which creates the key's list if
                // absent, and then the setter with the operator's result.
                this[kv.Key] += v;
            }
        }
    }

    public void Remove(DictionaryList<TKey, TValue> dictionary)
    {
        foreach (var kv in dictionary)
        {
            foreach (var v in kv.Value)
            {
                this[kv.Key] -= v;
            }
        }
    }

    public static implicit operator Dictionary<TKey, IEnumerable<TValue>>(DictionaryList<TKey, TValue> dictionary)
    {
        Dictionary<TKey, IEnumerable<TValue>> tmp = new Dictionary<TKey,IEnumerable<TValue>>(dictionary.Count);
        foreach (var kv in dictionary)
        {
            tmp.Add(kv.Key, kv.Value);
        }
        return tmp;
    }
}
