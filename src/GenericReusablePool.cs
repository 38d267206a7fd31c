/*
 * Lazily created pool per type T that hands out generic reusables. Every available entry matches,
 * so Acquire returns the first disposed wrapper, or a new one from the factory.
 */
using System;


public class GenericReusablePool<T> : AbstractReusablePool where T : class, new()
{
    private static GenericReusablePool<T> sInstance = null;


    public static GenericReusablePool<T> Instance
    {
        get
        {
            if (sInstance == null)
            {
                // Created on first access and then shared for the rest of the run.
                sInstance = new GenericReusablePool<T>(new GenericReusableFactory<T>());
            }
            return sInstance;
        }
    }


    protected GenericReusablePool(AbstractReusableFactory factory) :
        base(factory)
    {
    }

    public GenericReusable<T> Acquire(object parameter)
    {
        // Passes null because IsMatch ignores the filter.
        return (GenericReusable<T>)base.Acquire(null);
    }

    public GenericReusable<T> Acquire()
    {
        return Acquire(null);
    }

    public GenericReusable<T> Find(T value)
    {
        // Matches by reference identity of the wrapped object, not by Equals; returns null when
        // none wraps it.
        return (GenericReusable<T>)base.Find(reusable => object.ReferenceEquals(((GenericReusable<T>)reusable).Value, value));
    }

    protected override bool IsMatch(IReusable reusable, object filter)
    {
        // There is no condition that CANNOT be represented as a Predicate, so every reusable is a match
        return true;
    }
}
