using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

#region Helpful Extensions of IEnumerable
/// <summary>
/// These extensions share names with System.Linq, which this file also imports, so calls that fit
/// both can become ambiguous; the exact signature decides which one runs.
/// </summary>
public static class IEnumerableExtensions
{
    /// <summary>
    /// Just an empty enumerable
    /// </summary>
    public static IEnumerable<TSource> Empty<TSource>()
    {
        yield break;
    }

    /// <summary>
    /// Generates a sequence of integral numbers within a specified range.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/system.linq.enumerable.range"/>
    public static IEnumerable<int> Range(int start, int count)
    {
        // Overflows when start + count passes Int32.MaxValue, and the sequence is then empty. A
        // count of zero or below also yields nothing, so 3 with count 4 gives 3, 4, 5, 6.
        int end = start + count;
        for (int i = start; i < end; i++)
        {
            yield return i;
        }
    }

    /// <summary>
    /// Converts an enumeration (enum) type to (an) IEnumerable
    /// </summary>
    public static IEnumerable<T> Enumerate<T>()
    {
        // The cast only holds when T is an enum type; for any other T, Enum.GetValues throws.
        return (T[])Enum.GetValues(typeof(T));
    }

    /// <summary>
    /// Generates a sequence that contains one repeated value.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb348899.aspx"/>
    public static IEnumerable<TSource> Repeat<TSource>(TSource item, int times)
    {
        // A times value of zero or less gives an empty sequence.
        while (times-- > 0)
        { yield return item; }
    }

    /// <summary>
    /// Returns whether or not a enumerable has any elements.
    /// </summary>
    public static bool IsEmpty<TSource>(this IEnumerable<TSource> collection)
    {
        // Stops at the first element, so this costs one step even on endless sequences.
        foreach (var any in collection)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns an array containing the elements of the collection. Equivalent as: List::ToArray()
    /// </summary>
    public static TSource[] ToArray<TSource>(this IEnumerable<TSource> collection)
    {
        TSource[] array = null;
        // This checks the non-generic ICollection, so List<T> and arrays copy in one call, while a
        // generic-only collection falls through to counting and then enumerating.
        if (collection is ICollection)
        {
            ICollection c = (ICollection)collection;
            array = new TSource[c.Count];
            c.CopyTo(array, 0);
        }
        else
        {
            // Walks the sequence twice, once to count it and once to copy it, so it must give the
            // same elements both times.
            array = new TSource[collection.Count()];
            int i = 0;
            foreach (TSource any in collection)
            {
                array[i++] = any;
            }
        }

        return array;
    }

    /// <summary>
    /// Make a collection able to be converted into a Dictionary through an id selector
    /// </summary>
    public static Dictionary<TKey, TSource> ToDictionary<TSource, TKey>(
        this IEnumerable<TSource> collection,
        Func<TSource, TKey> keySelector)
    {
        Dictionary<TKey, TSource> dictionary;
        if (collection is ICollection<TSource>)
        {
            dictionary = new Dictionary<TKey, TSource>(((ICollection<TSource>)collection).Count);
        }
        else
        {
            dictionary = new Dictionary<TKey, TSource>();
        }

        // Dictionary.Add throws on a duplicate key, so the selector must give each element a
        // unique key.
        collection.ForEach(item => dictionary.Add(keySelector(item), item));

        return dictionary;
    }

    /// <summary>
    /// Make a collection able to be converted into a Dictionary through an id selector
    /// </summary>
    public static Dictionary<TKey, TValue> ToDictionary<TSource, TKey, TValue>(
        this IEnumerable<TSource> collection,
        Func<TSource, TKey> keySelector,
        Func<TSource, TValue> valueSelector)
    {
        Dictionary<TKey, TValue> dictionary;
        if (collection is ICollection<TSource>)
        {
            dictionary = new Dictionary<TKey, TValue>(((ICollection<TSource>)collection).Count);
        }
        else
        {
            dictionary = new Dictionary<TKey, TValue>();
        }

        // A duplicate key throws, as in the overload above, and no dictionary is returned.
        collection.ForEach(item => dictionary.Add(keySelector(item), valueSelector(item)));

        return dictionary;
    }

    /// <summary>
    /// Returns the specified enumerable in reverse order.
    /// </summary>
    public static IEnumerable<TSource> Reverse<TSource>(this IEnumerable<TSource> collection)
    {
        // Reading is deferred and indexed, so if the list changes before or during enumeration,
        // the result reflects those changes.
        IList<TSource> any = collection as IList<TSource>;
        if (any != null) // ReadOnlyCollection<T> or List<T>
        {
            for (int i = any.Count - 1; i >= 0; i--)
            {
                yield return any[i];
            }
        }
        else // slow!
        {
            if (collection is ICollection<TSource>) // Stack<T>,...
            {
                ICollection<TSource> c = (ICollection<TSource>)collection;

                TSource[] arr = new TSource[c.Count];
                c.CopyTo(arr, 0);
                for (int i = arr.Length - 1; i >= 0; i--)
                {
                    yield return arr[i];
                }
            }
            else
            {
                // Copies everything first, so an endless sequence never yields.
                TSource[] arr = collection.ToArray();
                for (int i = arr.Length - 1; i >= 0; i--)
                {
                    yield return arr[i];
                }
            }
        }
    }

    /// <summary>
    /// Returns the number of elements in a sequence.
    /// </summary>
    public static int Count<TSource>(this IEnumerable<TSource> collection)
    {
        if (collection is ICollection<TSource>)
        {
            return ((ICollection<TSource>)collection).Count;
        }

        int count = 0;
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the number of elements in a sequence.
    /// </summary>
    public static int Count<TSource>(this IEnumerable<TSource> collection, TSource element)
    {
        int count = 0;
        foreach (var item in collection)
        {
            // A null element throws here, since Equals is called on the item.
            if (item.Equals(element))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Returns the minimum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static TResult Min<TSource, TResult>(this IEnumerable<TSource> collection,
        Converter<TSource, TResult> converter, Comparison<TResult> comparison)
    {
        // Unlike the int and float overloads, this one throws on an empty sequence instead of
        // returning a sentinel value.
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            if (enumerator.MoveNext())
            {
                TResult min = converter(enumerator.Current);
                while (enumerator.MoveNext())
                {
                    TResult item = converter(enumerator.Current);
                    if (comparison(item, min) < 0)
                    {
                        min = item;
                    }
                }
                return min;
            }
        }
        throw new ArgumentException("Sequence must be non-empty", "collection");
    }

    /// <summary>
    /// Returns the minimum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static int Min<TSource>(this IEnumerable<TSource> collection,
        Converter<TSource, int> converter)
    {
        // An empty sequence returns Int32.MaxValue, which callers cannot tell apart from a real
        // maximum value.
        int min = Int32.MaxValue;
        foreach (TSource item in collection)
        {
            int value = converter(item);
            if (value < min)
            {
                min = value;
            }
        }
        return min;
    }

    /// <summary>
    /// Returns the minimum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static float Min<TSource>(this IEnumerable<TSource> collection,
        Converter<TSource, float> converter)
    {
        // An empty sequence returns float.MaxValue. NaN values never compare lower, so they are
        // skipped.
        float min = float.MaxValue;
        foreach (TSource item in collection)
        {
            float value = converter(item);
            if (value < min)
            {
                min = value;
            }
        }
        return min;
    }

    /// <summary>
    /// Returns the maximum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static TResult Max<TSource, TResult>(this IEnumerable<TSource> collection,
        Converter<TSource, TResult> converter, Comparison<TResult> comparison)
    {
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            if (enumerator.MoveNext())
            {
                TResult max = converter(enumerator.Current);
                while (enumerator.MoveNext())
                {
                    TResult item = converter(enumerator.Current);
                    if (comparison(item, max) > 0)
                    {
                        max = item;
                    }
                }
                return max;
            }
        }
        throw new ArgumentException("Sequence must be non-empty", "collection");
    }

    /// <summary>
    /// Returns the maximum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static int Max<TSource>(this IEnumerable<TSource> collection,
        Converter<TSource, int> converter)
    {
        // An empty sequence returns int.MinValue.
        int max = int.MinValue;
        foreach (TSource item in collection)
        {
            int value = converter(item);
            if (value > max)
            {
                max = value;
            }
        }
        return max;
    }

    /// <summary>
    /// Returns the maximum value in a sequence, using a converter to convert each of the sequence's element 
    /// into another type.
    /// </summary>
    public static float Max<TSource>(this IEnumerable<TSource> collection,
        Converter<TSource, float> converter)
    {
        // float.MinValue is the most negative float, so an empty sequence returns it and every
        // real value replaces it.
        float max = float.MinValue;
        foreach (TSource item in collection)
        {
            float value = converter(item);
            if (value > max)
            {
                max = value;
            }
        }
        return max;
    }

    /// <summary>
    /// Returns whether or not a sequence contains a given value.
    /// </summary>
    public static bool Contains<TSource>(this IEnumerable<TSource> collection, TSource element)
    {
        // For ICollection, the collection's own equality is used, such as a HashSet comparer;
        // elsewhere, item.Equals is used.
        if (collection is ICollection<TSource>)
            return ((ICollection<TSource>)collection).Contains(element);

        foreach (TSource item in collection)
        {
            if (item.Equals(element))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns whether or not a sequence contains any of the given values.
    /// </summary>
    public static bool ConstainsAny<TSource>(this IEnumerable<TSource> collection, TSource[] elements)
    {
        foreach (TSource item in collection)
        {
            foreach (TSource element in elements)
            {
                // A null item throws. The cost is the sequence length times the number of
                // elements.
                if (item.Equals(element))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns whether or not a sequence contains a given value through an comparison delegate.
    /// </summary>
    public static bool Contains<TSource>(this IEnumerable<TSource> collection, TSource element,
        Func<TSource, TSource, bool> comparison)
    {
        // Array.FindIndex is passed (element, item) while the loop passes (item, element), so the
        // order of arguments differs between paths. A comparison that is not symmetric can then
        // answer differently.
        if (collection is Array) // Arrays are most efficient with Array.Find
            return (Array.FindIndex((TSource[])collection, item => comparison(element, item)) >= 0);

        foreach (TSource item in collection)
        {
            if (comparison(item, element))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds one more element at the end of an already existing IEnumerable
    /// </summary>
    public static IEnumerable<TSource> Concat<TSource>(this IEnumerable<TSource> first, TSource second)
    {
        foreach (TSource item in first)
        {
            yield return item;
        }

        yield return second;
    }

    /// <summary>
    /// Concatenate too IEnumerables
    /// </summary>
    public static IEnumerable<TSource> Concat<TSource>(
        this IEnumerable<TSource> first,
        IEnumerable<TSource> second)
    {
        foreach (TSource item in first)
        {
            yield return item;
        }
        foreach (TSource item in second)
        {
            yield return item;
        }
    }

    /// <summary>
    /// Performs the specified action on each element of a sequence.
    /// </summary>
    public static void ForEach<TSource>(this IEnumerable<TSource> collection, Action<TSource> action)
    {
        if (collection is Array)
        {
            // The cast into TSource[] holds only if the array's element type fits TSource. A
            // non-array sequence goes through foreach instead.
            Array.ForEach((TSource[])collection, action);
        }
        else
        {
            foreach (var item in collection)
            {
                action(item);
            }
        }
    }

    /// <summary>
    /// Returns the element of a sequence that corresponds to the only element which should be on the given sequence.
    /// </summary>
    public static TSource Single<TSource>(this IEnumerable<TSource> collection)
    {
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            if (enumerator.MoveNext())
            {
                TSource item = enumerator.Current;
                // A second MoveNext is needed because an item alone proves at least one element,
                // not exactly one.
                if (!enumerator.MoveNext()) // verify if the sequence contains only one element
                    return item;
            }
        }
        throw new InvalidOperationException("The collection does not contain exactly one element");
    }

    /// <summary>
    /// Singleton IEnumerable: a collection of a single item.
    /// </summary>
    public static IEnumerable<TSource> AsEnumerable<TSource>(TSource item)
    {
        yield return item;
    }

    /// <summary>
    /// Takes the lowest value of the collection converted to s a type which has comparison implemented.
    /// </summary>
    public static TSource Lowest<TSource>(this IEnumerable<TSource> collection,
        Converter<TSource, float> converter)
    {
        // Throws on an empty sequence. The converter runs twice per item, and the first element is
        // compared with itself.
        TSource lowest = collection.ElementAt(0);
        foreach (TSource item in collection)
        {
            if (converter(item) < converter(lowest))
            {
                lowest = item;
            }
        }

        return lowest;
    }

    /// <summary>
    /// Projects each element of a sequence into a new form.
    /// </summary>
    public static IEnumerable<TResult> Select<TSource, TResult>(this IEnumerable<TSource> collection,
        Converter<TSource, TResult> converter)
    {
        foreach (TSource item in collection)
        {
            yield return converter(item);
        }
    }

    /// <summary>
    /// Correlates the elements of two sequences based on equality of keys and groups the results.
    /// </summary>
    public static IEnumerable<TResult> Join<TOuter, TInner, TKey, TResult>(
        this IEnumerable<TOuter> outer,
        IEnumerable<TInner> inner,
        Func<TOuter, TKey> outerSelector,
        Func<TInner, TKey> innerSelector,
        Func<TOuter, TInner, TResult> resultSelector)
    {
        foreach (TOuter item in outer)
        {
            foreach (TInner value in inner)
            {
                // The outer key is computed again for every inner element, and inner is enumerated
                // once per outer element, so the cost is outer times inner.
                if (outerSelector(item).Equals(innerSelector(value)))
                {
                    yield return resultSelector(item, value);
                }
            }
        }
    }

    /// <summary>
    /// Filters a sequence of values based on a predicate.
    /// </summary>
    public static IEnumerable<TSource> Where<TSource>(this IEnumerable<TSource> collection,
        Predicate<TSource> predicate)
    {
        foreach (TSource item in collection)
        {
            if (predicate(item))
            {
                yield return item;
            }
        }
    }

    /// <summary>
    /// Filters the elements of an IEnumerable based on a specified type.
    /// </summary>
    public static IEnumerable<TResult> OfType<TSource, TResult>(this IEnumerable<TSource> collection) where TResult : TSource
    {
        foreach (var item in collection)
        {
            if (item is TResult)
            {
                yield return (TResult)item;
            }
        }
    }

    /// <summary>
    /// Computes the sum of the sequence of Int32 values.
    /// </summary>
    public static Int32 Sum<TSource>(this IEnumerable<TSource> collection,
        Func<TSource, Int32> selector)
    {
        Int32 sum = 0;
        if (collection is Array)
        {
            // Integer sums wrap silently on overflow outside a checked context.
            Array.ForEach((TSource[])collection, t => sum += selector(t));
        }
        else
        {
            foreach (TSource item in collection)
            {
                sum += selector(item);
            }
        }

        return sum;
    }

    /// <summary>
    /// Computes the sum of the sequence of float values.
    /// </summary>
    public static float Sum<TSource>(this IEnumerable<TSource> collection,
        Func<TSource, float> selector)
    {
        float sum = 0f;
        if (collection is Array)
        {
            Array.ForEach((TSource[])collection, t => sum += selector(t));
        }
        else
        {
            foreach (TSource item in collection)
            {
                sum += selector(item);
            }
        }

        return sum;
    }

    /// <summary>
    /// Returns elements from a sequence as long as a specified condition is true.
    /// </summary>
    public static IEnumerable<TSource> TakeWhile<TSource>(this IEnumerable<TSource> collection,
        Predicate<TSource> predicate)
    {
        foreach (TSource item in collection)
        {
            if (predicate(item))
            {
                yield return item;
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Bypasses elements in a sequence as long as a specified condition is true and then returns the remaining elements.
    /// </summary>
    public static IEnumerable<TSource> SkipWhile<TSource>(this IEnumerable<TSource> collection,
        Predicate<TSource> predicate)
    {
        // Consumes the skipped prefix; the first element that fails the predicate is yielded
        // before the rest.
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            bool found = false;
            while (enumerator.MoveNext())
            {
                if (!predicate(enumerator.Current))
                {
                    found = true;
                    break;
                }
            }

            if (found)
            {
                do
                {
                    yield return enumerator.Current;
                }
                while (enumerator.MoveNext());
            }
        }
    }

    /// <summary>
    /// Returns the element at a specified index in a sequence.
    /// </summary>
    public static TSource ElementAt<TSource>(this IEnumerable<TSource> collection, int index)
    {
        if (collection is IList<TSource>)
            return ((IList<TSource>)collection)[index];

        foreach (TSource item in collection)
        {
            // A negative index never matches and falls through to the throw.
            if (index-- == 0)
            {
                return item;
            }
        }

        throw new ArgumentOutOfRangeException("index");
    }

    /// <summary>
    /// Returns a specified number of contiguous elements from the start of a sequence.
    /// </summary>
    public static IEnumerable<TSource> Take<TSource>(this IEnumerable<TSource> collection, int count)
    {
        // A count of zero or less yields nothing. Checking before the yield avoids reading an
        // extra element.
        if (count <= 0)
        {
            yield break;
        }
        foreach (TSource item in collection)
        {
            yield return item;
            if (--count <= 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Bypasses a specified number of elements in a sequence and then returns the remaining elements.
    /// </summary>
    public static IEnumerable<TSource> Skip<TSource>(this IEnumerable<TSource> collection, int count)
    {
        using (IEnumerator<TSource> enumerator = collection.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                // A count of zero or less yields every element.
                if (--count < 0)
                {
                    yield return enumerator.Current;
                }
            }
        }
    }

    /// <summary>
    /// Returns the first element of a sequence, or a default value if the sequence contains no elements.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> collection)
    {
        // Returns the default for a null collection, which the other extensions do not.
        if (collection == null)
            return default(TSource);

        foreach (TSource item in collection)
            return item;

        return default(TSource);
    }

    /// <summary>
    /// First element in a sequence that satisfies a condition.
    /// </summary>
    public static TSource First<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> predicate)
    {
        if (collection is Array) // Arrays are most efficient with Array.Find
            return Array.Find((TSource[])collection, predicate);

        foreach (TSource item in collection)
        {
            if (predicate(item))
            {
                return item;
            }
        }

        return default(TSource);
    }

    /// <summary>
    /// First element in a sequence.
    /// </summary>
    public static TSource First<TSource>(this IEnumerable<TSource> collection)
    {
        foreach (TSource item in collection)
        {
            return item;
        }
        // Reached only when the sequence is empty; this overload takes no predicate.
        throw new InvalidOperationException("No element satisfies the condition in predicate");
    }

    /// <summary>
    /// Last element in a sequence that satisfies a condition.
    /// </summary>
    public static TSource Last<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> predicate)
    {
        if (collection is Array) // Arrays are most efficient with Array.FindLast
            return Array.FindLast((TSource[])collection, predicate);

        IList<TSource> any = collection as IList<TSource>; // try to avoid enumeration of the whole collection
        if (any != null)
        {
            for (int i = any.Count - 1; i >= 0; i--)
            {
                TSource item = any[i];
                if (predicate(item))
                {
                    return item;
                }
            }
            return default(TSource);
        }

        // general case
        TSource last = default(TSource);
        foreach (TSource item in collection)
        {
            if (predicate(item))
            {
                last = item;
            }
        }
        return last;
    }

    /// <summary>
    /// Determines whether every element in a sequence satisfies a condition.
    /// </summary>
    public static bool TrueForAll<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> predicate)
    {
        if (collection is Array) // Arrays are most efficient with Array.TrueForAll
            return Array.TrueForAll((TSource[])collection, predicate);

        foreach (TSource item in collection)
        {
            if (!predicate(item))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Determines whether any element of a sequence satisfies a condition.
    /// </summary>
    public static bool Any<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> predicate)
    {
        if (collection is Array) // Arrays are most efficient with Array.Exists
            return Array.Exists((TSource[])collection, predicate);

        foreach (TSource item in collection)
        {
            if (predicate(item))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Execute the <code>action</code> on each element of the collection until the <code>predicate</code> on that element returns true.
    /// </summary>
    public static void RepeatUntil<TSource>(this IEnumerable<TSource> collection, Action<TSource> action, Predicate<TSource> predicate)
    {
        foreach (TSource item in collection)
        {
            // The action runs on the element that satisfies the predicate before the loop stops.
            action(item);
            if (predicate(item))
                break;
        }
    }

    /// <summary>
    /// Check if one and only one element on the collection satisfies the predicate.
    /// </summary>
    public static bool OneAndOnlyOne<TSource>(this IEnumerable<TSource> collection, Predicate<TSource> predicate)
    {
        bool oneIsSatisfied = false;
        foreach (TSource item in collection)
        {
            if (predicate(item))
            {
                if (!oneIsSatisfied)
                {
                    oneIsSatisfied = true;
                }
                else
                {
                    return false; //Here we guarantee at least two elements satisfy the predicate
                }
            }
        }
        return oneIsSatisfied;
    }

    /// <summary>
    /// Determines whether two sequences are equal by enumerating through them and comparing each element with Equals
    /// </summary>
    public static bool SequenceEqual<TSource>(this IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        using (IEnumerator<TSource> enumerator1 = first.GetEnumerator())
        {
            using (IEnumerator<TSource> enumerator2 = second.GetEnumerator())
            {
                bool hasFirst = false;
                bool hasSecond = false;
                // A single & makes both enumerators advance, so lengths can be compared. With &&,
                // a shorter first sequence would leave hasSecond stale.
                while ((hasFirst = enumerator1.MoveNext()) & (hasSecond = enumerator2.MoveNext()))
                {
                    TSource element1 = enumerator1.Current;
                    // A null element in the first sequence throws.
                    if (!element1.Equals(enumerator2.Current))
                    {
                        return false;
                    }
                }

                return (hasFirst == hasSecond);
            }
        }
    }

    public static IEnumerable<TSource> Distinct<TSource>(
        this IEnumerable<TSource> collection)
    {
        // The pooled set is held for the whole enumeration and returned only when enumeration ends
        // or the enumerator is disposed. The first Clear is there in case an earlier user left
        // items behind.
        using (GenericReusable<HashSet<TSource>> any = GenericReusablePool<HashSet<TSource>>.Instance.Acquire())
        {
            HashSet<TSource> set = any.Value;
            set.Clear();

            foreach (var item in collection)
            {
                if (set.Add(item))
                {
                    yield return item;
                }
            }

            set.Clear();
        }
    }

    /// <summary>
    /// Sets the union of the two <see cref="IEnummerable"/>, excluding repeated elements.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb341731.aspx"/>
    public static IEnumerable<TSource> Union<TSource>(
        this IEnumerable<TSource> first,
        TSource second)
    {
        using (GenericReusable<HashSet<TSource>> any = GenericReusablePool<HashSet<TSource>>.Instance.Acquire())
        {
            HashSet<TSource> set = any.Value;
            set.Clear();

            foreach (var item in first)
            {
                if (set.Add(item))
                {
                    yield return item;
                }
            }

            // The single value is added after the first sequence, so it appears only if it was not
            // already there.
            if (set.Add(second))
            {
                yield return second;
            }

            set.Clear();
        }
    }

    /// <summary>
    /// Sets the union of the two <see cref="IEnummerable"/>, excluding repeated elements.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb341731.aspx"/>
    public static IEnumerable<TSource> Union<TSource>(
        this IEnumerable<TSource> first,
        IEnumerable<TSource> second)
    {
        using (GenericReusable<HashSet<TSource>> any = GenericReusablePool<HashSet<TSource>>.Instance.Acquire())
        {
            HashSet<TSource> set = any.Value;
            set.Clear();

            foreach (var item in first)
            {
                if (set.Add(item))
                {
                    yield return item;
                }
            }

            foreach (var item in second)
            {
                if (set.Add(item))
                {
                    yield return item;
                }
            }

            set.Clear();
        }
    }

    /// <summary>
    /// Sets the difference of two IEnumerables, excluding repeated elements from the first IEnumerable in the result.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb336390.aspx"/>
    public static IEnumerable<TSource> Except<TSource>(
        this IEnumerable<TSource> first, TSource exclude)
    {
        // Deferred, so the pooled set from Distinct stays held while this enumerates.
        first = Distinct(first);

        foreach (var left in first)
        {
            if (left.Equals(exclude))
            {
                continue;
            }
            yield return left;
        }
    }

    /// <summary>
    /// Sets the difference of two IEnumerables, excluding repeated elements from the first IEnumerable in the result.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb336390.aspx"/>
    public static IEnumerable<TSource> Except<TSource>(
        this IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        first = Distinct(first);

        foreach (var left in first)
        {
            bool present = false;

            // second is enumerated once per distinct element of first, so it must be repeatable.
            foreach (var right in second)
            {
                if (left.Equals(right))
                {
                    present = true;
                    break;
                }
            }

            if (!present)
            {
                yield return left;
            }
        }
    }

    /// <summary>
    /// Sets the intersection of two IEnumerables, excluding repeated elements.
    /// </summary>
    /// <seealso cref="http://msdn.microsoft.com/en-us/library/bb355399.aspx"/>
    public static IEnumerable<TSource> Intersect<TSource>(
        this IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        first = Distinct(first);
        // Both Distinct calls stay open at once, so two pooled sets are held when the pool gives
        // separate instances.
        second = Distinct(second);

        foreach (var left in first)
        {
            // The inner Distinct sequence restarts for every left element, which acquires the pool
            // again each time.
            foreach (var right in second)
            {
                if (left.Equals(right))
                {
                    yield return left;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Searches for the specified object and returns the index of the first occurrence within the collection
    /// </summary>
    public static int IndexOf<TSource>(this IEnumerable<TSource> collection, TSource element)
    {
        int index = 0;
        foreach (TSource item in collection)
        {
            if (item.Equals(element))
            {
                return index;
            }
            index++;
        }

        // Returns -1 when there is no match. A null item throws before any match is found.
        return -1;
    }

    /// <summary>
    /// Shuffles the list in place, each order equally likely
    /// </summary>
    public static void Shuffle<TSource>(this IList<TSource> list)
    {
        // The int overload of Random.Range excludes its maximum, so each draw picks an index up to
        // i at random.
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            TSource item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }
}
#endregion Helpful Extensions of IEnumerable
