/*
 * Yield instruction that finishes after wall-clock seconds measured by a one-shot
 * System.Threading.Timer, so Unity's time scale does not affect it; AsyncManager polls IsFinished
 * each frame.
 */
using UnityEngine;

public class WaitForRealSeconds : IYieldInstruction
{
    public WaitForRealSeconds(float seconds)
    {
        mTimer = new System.Threading.Timer((state) =>
        {
            this.IsFinished = true;
            if (this.mTimer != null) this.mTimer.Dispose();
        }, null, (int)(seconds * 1000), System.Threading.Timeout.Infinite);
    }

    System.Threading.Timer mTimer;

    #region IYieldInstruction Members

    public void Cancel()
    {
        this.IsFinished = true;
    }

    public bool IsFinished
    {
        get;
        private set;
    }

    #endregion
}
