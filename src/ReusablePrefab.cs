/*
 * Pool entry wrapping a GameObject instance. It starts unavailable, Dispose marks it reusable, and
 * Destroy clears availability and raises Destroyed so the pool drops it. The wrapped object cannot
 * be null.
 */
using System;

using UnityEngine;

public class ReusablePrefab : IDisposable, IReusable
{
    private bool mAvailable;


    public ReusablePrefab(GameObject value)
    {
        if (value == null)
        {
            throw new ArgumentNullException("reusable");
        }
        
        Value = value;
        // Captured once; the pool matches on the live Value.name, not on this.
        Name = value.name;
    }


    public event EventHandler<EventArgs> Destroyed;

    public string Name { get; private set; }

    public GameObject Value { get; private set; }

    public void Dispose()
    {
        // It is disposed, therefore it is available for reusing
        Available = true;
    }

    public void Destroy()
    {
        Available = false;
        // Fired from the object's OnDestroy through ReusableWrapper when the factory attached one.
        if (Destroyed != null) Destroyed(this, EventArgs.Empty);
    }


    public bool Available
    {
        get { return mAvailable; }
        private set { mAvailable = value; }
    }


    /// <summary>
    /// Explicit, so callers must cast to get the GameObject.
    /// </summary>
    public static explicit operator GameObject(ReusablePrefab value)
    {
        return value.Value;
    }
}
