/*
 * Drives a vertical bar that animates its fill over 0.35 s toward a target fraction. Energy events
 * raise the target, and it drops to zero when on-fire ends or the streak resets. Each change takes
 * the current drawn height as the start and restarts the timer. Update then interpolates and
 * raises EnergyFilledBar once at the end of each run.
 */
using System;
using UnityEngine;

public class ComboKillCountBar : AbstractSlicedBar
{
    public event EventHandler<EventArgs> EnergyFilledBar;

    private const float DURATION = 0.35f;

    private float mPreviousTargetYScale;
    private float mTargetYScale;
    private CurveAnimator mCurveAnimator;
    private bool mOnFireActive;

    /// <summary>
    /// Starts past DURATION, so Update does nothing until the first change.
    /// </summary>
    private float mElapsed = DURATION + 1f;

    protected override void Init()
    {
        mCurveAnimator = GetComponent<CurveAnimator>();
        SetValues(12, 15, 5, 9, 268, 38, false);
        ChangeMeter(0);
    }

    public void HandleEnergyReachedBar(object sender, EventArgs e)
    {
        if (!mOnFireActive)
        {
            mCurveAnimator.Play("BarraPowerUp");
        }
        // Max keeps a smaller incoming energy scale from lowering the bar.
        mTargetYScale = 
            Mathf.Max((sender as PowerUpEnergyBehavior).BarScale, mTargetYScale);
        CommitChanges();
    }

    private void CommitChanges()
    {
        mElapsed = 0f;
        // Starts from the height actually drawn, so an interrupted run carries on from there.
        mPreviousTargetYScale = mSprite.dimensions.y / MAX_Y;
    }

    public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
    {
        mOnFireActive = e.Active;
        if (!e.Active)
        {
            mTargetYScale = 0;
            CommitChanges();
        }
        else
        {
            mCurveAnimator.Play("BarraPowerUp-Loop");
        }
    }

    public void HandleStreakChanged(object sender, ScoreManager.StreakChangedEventArgs e)
    {
        if (e.CurrentNormalizedStreak == 0)
        {
            ResetBar();
        }
    }

    private void ResetBar()
    {
        mTargetYScale = 0;
        CommitChanges();
    }

    private void Update()
    {
        if (Util.Compare(mElapsed, DURATION, 0.001f) <= 0)
        {           
            var lScale = Mathf.Lerp(mPreviousTargetYScale, mTargetYScale, mElapsed / 0.35f);

            ChangeMeter(lScale);

            mElapsed += Time.deltaTime;   
            // On the frame that crosses DURATION, the bar snaps to the exact target and the event
            // fires, even for a reset to zero. After that frame the block stops running.
            if (Util.Compare(mElapsed, DURATION, 0.001f) > 0)
            {
                ChangeMeter(mTargetYScale);
            }
            if (Util.Compare(mElapsed, DURATION, 0.001f) > 0 && EnergyFilledBar != null)
            {
                EnergyFilledBar(this, EventArgs.Empty);
            }
        }
    }
}
