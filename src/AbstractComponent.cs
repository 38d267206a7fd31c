/*
 * Turns pointer-ray input into six events. mPressed records that a press began here, so stay,
 * enter, leave and up events are raised only between a began touch and its end or cancel.
 * Disabling input cancels any press and then blocks every Touch method.
 */
using System;
using UnityEngine;

public abstract class AbstractComponent : MonoBehaviour
{
    private bool mPressed;
    [SerializeField, HideInInspector] private bool mInputEnabled = true;

    protected AbstractComponent()
    {
    }

    [ShowInInspector]
    public bool InputEnabled
    {
        get { return mInputEnabled; }
        set
        {
            // The cancel runs before mInputEnabled changes because TouchCanceled checks
            // InputEnabled. Setting the field first would suppress RayCancel and leave mPressed
            // set.
            if (!value)
            {
                TouchCanceled(RayEventArgs.EMPTY);
            }
            mInputEnabled = value;
        }
    }

    public event EventHandler<RayEventArgs> RayDown;
    public event EventHandler<RayEventArgs> RayUp;
    public event EventHandler<RayEventArgs> RayEnter;
    public event EventHandler<RayEventArgs> RayLeave;
    public event EventHandler<RayEventArgs> RayStay;
    public event EventHandler<RayEventArgs> RayCancel;

    private void TouchBegan(RayEventArgs e)
    {
        if (InputEnabled)
        {
            // This is set before RayDown is raised, so handlers already see the press.
            mPressed = true;
            if (RayDown != null)
            {
                RayDown(this, e);
            }
        }
    }

    private void TouchStayed(RayEventArgs e)
    {
        if (InputEnabled && mPressed)
        {
            if (RayStay != null)
            {
                RayStay(this, e);
            }
        }
    }

    private void TouchEntered(RayEventArgs e)
    {
        if (InputEnabled && mPressed)
        {
            if (RayEnter != null)
            {
                RayEnter(this, e);
            }
        }
    }

    private void TouchLeft(RayEventArgs e)
    {
        if (InputEnabled && mPressed)
        {
            if (RayLeave != null)
            {
                RayLeave(this, e);
            }
        }
    }

    private void TouchEnded(RayEventArgs e)
    {
        if (InputEnabled && mPressed)
        {
            if (RayUp != null)
            {
                RayUp(this, e);
            }
            // This is cleared after RayUp is raised. An end with no earlier began is ignored by
            // the check above.
            mPressed = false;
        }
    }

    private void TouchCanceled(RayEventArgs e)
    {
        // Unlike the other gated methods, cancel does not require mPressed, so RayCancel fires
        // even with no press in progress.
        if (InputEnabled)
        {
            if (RayCancel != null)
            {
                RayCancel(this, e);
            }
            mPressed = false;
        }
    }
}
