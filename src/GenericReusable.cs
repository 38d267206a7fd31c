/*
 * Wraps a plain object so a pool can track it. A new wrapper is unavailable, Dispose marks it
 * reusable, and Destroy clears availability and raises Destroyed.
 */
using System;


public class GenericReusable<T> : IDisposable, IReusable where T : class, new()
{
    private bool mAvailable;

	
	public GenericReusable(T value)
    {
        Value = value;
    }


    public event EventHandler<EventArgs> Destroyed;

    public T Value { get; set; }

    public void Dispose()
    {
        // It is disposed, therefore it is available for reusing
        Available = true;
    }

    public void Destroy()
    {
        Available = false;
        // Listeners such as the pool's removal handler run after the flag is cleared.
        if (Destroyed != null) Destroyed(this, EventArgs.Empty);
    }


    public bool Available
    {
        get { return mAvailable; }
        private set { mAvailable = value; }
    }


    /// <summary>
    /// Lets the wrapper be used directly where a T is expected.
    /// </summary>
    public static implicit operator T(GenericReusable<T> value)
    {
        return value.Value;
    }
}
