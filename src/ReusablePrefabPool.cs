/*
 * Lazily created pool of instantiated prefabs, keyed by name. Acquire returns the first available
 * entry whose GameObject name equals the given string; otherwise the factory loads and
 * instantiates that prefab.
 */
using UnityEngine;


public class ReusablePrefabPool : AbstractReusablePool
{
    private static ReusablePrefabPool sInstance = null;


    public static ReusablePrefabPool Instance
    {
        get
        {
            if (sInstance == null)
            {
                // Created on first access and then shared for the rest of the run.
                sInstance = new ReusablePrefabPool(new ReusablePrefabFactory());
            }
            return sInstance;
        }
    }


    protected ReusablePrefabPool(AbstractReusableFactory factory) :
        base(factory)
    {
    }

    public ReusablePrefab Acquire(object parameter)
    {
        // A non-string parameter throws InvalidCastException here.
        string castedParameter = (string)parameter;
        return (ReusablePrefab)base.Acquire(castedParameter);
    }

    /// <summary>
    /// Example: Acquire("Tank") reuses an available entry whose GameObject is named "Tank" and
    /// skips one named "Boss".
    /// </summary>
    protected override bool IsMatch(IReusable reusable, object filter)
    {
        string castedFilter = (string)filter;
        ReusablePrefab castedReusable = (ReusablePrefab)reusable;

        // The only limitation here is the name of the GameObject
        return castedReusable.Value.name == castedFilter;
    }
}
