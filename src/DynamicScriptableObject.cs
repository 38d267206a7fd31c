/*
 * Exposes a Unity asset as a read-only string-keyed dictionary whose keys come from the subclass's
 * FieldNames and whose values are serialized as a parallel array. OnEnable re-reads the names,
 * resizes the stored values to match, and rebuilds a Dictionary from the two arrays. Every lookup
 * member reads that dictionary, so none works before OnEnable has run. Mutating members throw
 * InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public abstract class DynamicScriptableObject<T> :
    ScriptableObject, IDictionary<string, T>
{
    /// <summary>
    /// Lookup built in OnEnable from the two arrays below; it is not serialized itself.
    /// </summary>
    private Dictionary<string, T> mFields;

    [SerializeField]
    [HideInInspector]
    private string[] mFieldNames;
    
    /// <summary>
    /// Values matched to mFieldNames by index, so reordering FieldNames moves stored values onto
    /// other keys.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private T[] mFieldValues;


    /// <summary>
    /// Names read on every OnEnable; a duplicate name makes the Dictionary.Add in OnEnable throw
    /// ArgumentException.
    /// </summary>
    protected abstract IEnumerable<string> FieldNames { get; }

    /// <summary>
    /// Value given to names that have no stored value yet.
    /// </summary>
    protected abstract T DefaultValue { get; }

    
    #region ReadOnlyDictionary implementation

    #region IDictionary implementation

    void IDictionary<string, T>.Add(string key, T value)
    {
        throw new InvalidOperationException("This IDictionary is read-only");
    }

    bool IDictionary<string, T>.Remove(string key)
    {
        throw new InvalidOperationException("This IDictionary is read-only");
    }

    T IDictionary<string, T>.this[string key]
    {
        // Throws KeyNotFoundException for a name not listed in FieldNames.
        get { return mFields[key]; }
        set { throw new InvalidOperationException("This IDictionary is read-only"); }
    }

    #endregion

    #region ICollection implementation

    IEnumerator IEnumerable.GetEnumerator()
    {
        return mFields.GetEnumerator();
    }

    void ICollection<KeyValuePair<string, T>>.Add(KeyValuePair<string, T> item)
    {
        throw new InvalidOperationException("This IDictionary is read-only");
    }

    void ICollection<KeyValuePair<string, T>>.Clear()
    {
        throw new InvalidOperationException("This IDictionary is read-only");
    }

    void ICollection<KeyValuePair<string, T>>.CopyTo(KeyValuePair<string, T>[] array, int arrayIndex)
    {
        ((ICollection<KeyValuePair<string, T>>)mFields).CopyTo(array, arrayIndex);
    }

    bool ICollection<KeyValuePair<string, T>>.Remove(KeyValuePair<string, T> item)
    {
        throw new InvalidOperationException("This IDictionary is read-only");
    }

    bool ICollection<KeyValuePair<string, T>>.IsReadOnly { get { return true; } }

    #endregion

    #endregion


    #region Utils & default methods


    #region Messages

    /// <summary>
    /// Runs on asset load or creation, and is the only place mFields is built.
    /// </summary>
    protected virtual void OnEnable()
    {
        // Since the array of fields can only be defined and changed outside the game, it is assumed as constant
        mFieldNames = FieldNames.ToArray();

        // Default values for a new instance
        if (mFieldValues == null)
        {
            // A new asset has no stored values, so it starts with one DefaultValue per name.
            mFieldValues = IEnumerableExtensions.Repeat(DefaultValue, mFieldNames.Length).ToArray();
        }
        else if (mFieldNames.Length != mFieldValues.Length)
        {
            // Set default values for new fields only
            T[] oldValues = mFieldValues;
            // Example: growing from 3 names to 5 copies the 3 stored values to indexes 0 to 2 and
            // fills indexes 3 and 4 with DefaultValue. Shrinking from 5 to 3 keeps only the first
            // 3 values.
            mFieldValues = new T[mFieldNames.Length];
            Array.ConstrainedCopy(oldValues, 0, mFieldValues, 0, Mathf.Min(oldValues.Length, mFieldValues.Length));
            // Starts at the old length, so it does nothing when the array shrank.
            for (int i = oldValues.Length; i < mFieldValues.Length; i++)
            {
                mFieldValues[i] = DefaultValue;
            }
        }

        // Builds the indexable/serializable map
        mFields = new Dictionary<string, T>(mFieldNames.Length);
        // Pairs each name with the value at the same index.
        for (int i = 0; i < mFieldNames.Length; i++)
        {
            mFields.Add(mFieldNames[i], mFieldValues[i]);
        }
    }

    #endregion


    #region Dictionary resemblance

    public bool ContainsKey(string key)
    {
        return mFields.ContainsKey(key);
    }

    public bool TryGetValue(string key, out T value)
    {
        return mFields.TryGetValue(key, out value);
    }

    /// <summary>
    /// Reads throw KeyNotFoundException for unknown names; writes always throw.
    /// </summary>
    public T this[string key] { get { return mFields[key]; } set { throw new InvalidOperationException("This IDictionary is read-only"); } }

    // Just for code resemblance
    public ICollection<string> Keys { get { return mFields.Keys; } }

    // Just for code resemblance
    public ICollection<T> Values { get { return mFields.Values; } }

    public IEnumerator<KeyValuePair<string, T>> GetEnumerator()
    {
        return mFields.GetEnumerator();
    }

    public bool Contains(KeyValuePair<string, T> item)
    {
        // Linear scan comparing both key and value of each pair.
        return ((IEnumerable<KeyValuePair<string, T>>)mFields).Contains(item);
    }

    public int Count { get { return mFields.Count; } }

    #endregion


    #endregion
}
