/*
 * Base for effects ITouchable calls; enable changes default to doing nothing.
 */
using UnityEngine;

public abstract class ITouchableEffects : MonoBehaviour
{
    public abstract void OnTouchBegan();
    public abstract void OnTouchEnded();
    public virtual void OnTouchEnabledSet(bool value) { }
}
