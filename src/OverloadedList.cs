/*
 * Extends List<T> with + and - operators so that += and -= add or remove items in place on the
 * same list. Removing the last item makes - return null, so a variable updated with -= becomes
 * null once the list is empty.
 */
using System.Collections.Generic;
using System;

public class OverloadedList<T> : List<T>
{
    /// <summary>
    /// Used only by the parameterless constructor.
    /// </summary>
    private const int DEFAULT_CAPACITY = 2;
    
    public OverloadedList (IEnumerable<T> source) : base(source)
    { }
    
    public OverloadedList (int initialCapacity) : base(initialCapacity)
    { }
    
    public OverloadedList () : base(DEFAULT_CAPACITY)
    { }
    
    /// <summary>
    /// Adds to the operand and returns it, with no copy made, so a + b also changes a.
    /// </summary>
    public static OverloadedList<T> operator + (OverloadedList<T> list, T value)
    {
        if (list == null)
        {
            throw new ArgumentNullException("list");
        }
        list.Add(value);
        return list;
    }
    
    public static OverloadedList<T> operator - (OverloadedList<T> list, T value)
    {
        if (list == null)
        {
            throw new ArgumentNullException("list");
        }
        // Removes the first equal item if there is one; with no match the list is unchanged.
        list.Remove(value);
        if (list.Count == 0)
        {
            // Only the returned reference becomes null; other references to the same list still
            // see it, now empty.
            list = null;
        }
        return list;
    }
}
