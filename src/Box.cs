/*
 * Abstract spawnable base for boxes, with a protected constructor and no behavior of its own.
 */
using UnityEngine;

public abstract class Box : Spawnable
{
    #region Spawnable

    protected Box() { }

    #endregion
}
