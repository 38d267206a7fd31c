/*
 * Turns the ray events of AbstractComponent into a Pressed flag on State and raises StateChanged
 * only when that flag actually changes.
 */
using System;

public abstract class AbstractButton : AbstractComponent
{
    private ButtonState mState;

    public AbstractButton()
    {
        // Down and Enter set Pressed, while Up, Leave and Cancel clear it. Dragging off a held
        // button unpresses it, and dragging back on presses it again.
        RayDown += HandleRayDown;
        RayCancel += HandleRayCancel;
        RayEnter += HandleRayEnter;
        RayLeave += HandleRayLeave;
        RayUp += HandleRayUp;
    }

    public ButtonState State
    {
        get { return mState; }
        protected set
        {
            // Skipping equal values keeps StateChanged silent when, for example, Leave clears a
            // flag that is already clear.
            if (mState != value)
            {
                mState = value;

                if (StateChanged != null)
                {
                    StateChanged(this, EventArgs.Empty);
                }
            }
        }
    }

    public event EventHandler<EventArgs> StateChanged;

    private void HandleRayUp(object sender, RayEventArgs e)
    {
        State &= ~ButtonState.Pressed;
    }

    private void HandleRayLeave(object sender, RayEventArgs e)
    {
        State &= ~ButtonState.Pressed;
    }

    private void HandleRayEnter(object sender, RayEventArgs e)
    {
        State |= ButtonState.Pressed;
    }

    private void HandleRayCancel(object sender, RayEventArgs e)
    {
        State &= ~ButtonState.Pressed;
    }

    private void HandleRayDown(object sender, RayEventArgs e)
    {
        State |= ButtonState.Pressed;
    }
}
