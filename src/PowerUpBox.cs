/*
 * An IEffectable that forwards Effect and Duration to the object a subclass supplies through
 * Effectable, so each box's settings live in one place.
 */
using System;
using System.Collections.Generic;

public abstract class PowerUpBox : IEffectable
{
    #region Properties

    protected abstract IEffectable Effectable { get; }

    public IDictionary<Enums.Attribute, IEnumerable<Func<ValueType, ValueType>>> Effect
    {
        get { return Effectable.Effect; }
    }

    public float Duration
    {
        get
        {
            return Effectable.Duration;
        }
    }
    #endregion
}
