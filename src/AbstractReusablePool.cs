using System;
using System.Collections.Generic;


/// <summary>
/// Keeps every reusable ever created and hands back an available one before creating more; entries
/// leave the list only when they raise Destroyed.
/// </summary>
public abstract class AbstractReusablePool
{
    private AbstractReusableFactory mFactory;
    private List<IReusable> mPool = new List<IReusable>();


    protected AbstractReusablePool(AbstractReusableFactory factory)
    {
        // A pool without a factory could not grow, so this is rejected up front.
        if (factory == null)
        {
            throw new ArgumentNullException("factory");
        }
        
        mFactory = factory;
    }

    public IReusable Find(Predicate<IReusable> predicate)
    {
        return mPool.Find(predicate);
    }

    public IReusable Acquire(object /* something that can be used to limit the reusable matching options */ filter)
    {
        // Tries to find an already initialized available reusable
    	foreach (IReusable reusable in mPool)
    	{
            // A reusable becomes available only after Dispose, so one just created is in use until
            // its holder disposes it.
            if (reusable.Available)
            {
                if (IsMatch(reusable, filter))
                {
                    return reusable;
                }
            }
        }

        // Found nothing suitable, creates a new one and keeps track of it
        IReusable newReusable = mFactory.Create(filter);
        // Removing destroyed items keeps Acquire from returning a reusable whose underlying object
        // is gone.
        newReusable.Destroyed += (sender, e) => { IReusable castedSender = (IReusable)sender; mPool.Remove(castedSender); };
        mPool.Add(newReusable);
        return newReusable;
    }

    private void OnReusableDestroyed(object sender, EventArgs e)
    {
        IReusable castedSender = (IReusable)sender;
        mPool.Remove(castedSender);
    }

    /// <summary>
    /// Decides whether an available reusable satisfies the filter given to Acquire.
    /// </summary>
    protected abstract bool IsMatch(IReusable reusable, object filter);
}
