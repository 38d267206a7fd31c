/*
 * Holds one clip's playback position for CurveAnimator: the clip, the elapsed Time, a Speed value,
 * and _mNextUpdate, the time at which the next frame-rate-limited sample is due. ResetTime sets
 * both times to zero.
 */
using UnityEngine;
using System;

public class CurveAnimationState
{
    public CurveAnimationState(CurveClip clip)
    {
        if (clip == null)
        {
            throw new ArgumentNullException("clip");
        }

        Clip = clip;
    }

    public CurveClip Clip { get; private set; }
    
    public float Time { get; set; }
    
    private float mSpeed = 1.0f;
    public float Speed
    { 
        get { return mSpeed; }
        set { mSpeed = value; } 
    }
    
    public float _mNextUpdate;
    public void ResetTime()
    {
        Time = _mNextUpdate = 0f;
    }
}
