/*
 * Plays CurveClips on its GameObject by writing curve values into component members through
 * reflection. Awake builds one CurveAnimationState per clip, keyed by clip name, and Start can
 * play the first one automatically. Update advances the current state's Time each frame, wraps
 * Loop clips, samples at most once per clip frame and ends Once clips with an AnimationFinished
 * event. Play, Stop, Rewind and the public Sample control it from outside.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CurveAnimator : MonoBehaviour
{
    public CurveAnimationState CurrentAnimation { get; private set; }
    public bool Playing { get; private set; }
    
    private const float EPSILON = 0.01f;

    private Dictionary<string, CurveAnimationState> mStates;
    
    [SerializeField]
    private CurveClip[] mClips;

    public bool PlayAutomatically = true;

    /// <summary>
    /// Scratch stack reused by Sample. It holds (member name, parent, boxed struct) for each
    /// value-type step of a path so the modified copies can be written back, and it is emptied
    /// after every field.
    /// </summary>
    private Stack<Tuples.Tuple<string, object, object>> mStructMembers = new Stack<Tuples.Tuple<string, object, object>>();

    public event AnimationEventHandler AnimationFinished;

    public CurveClip[] Clips
    {
        get { return mClips; }
    }

    private void Awake()
    {
        // Clips must be non-empty and free of nulls because every clip becomes a state and one of
        // them becomes CurrentAnimation.
        if (mClips == null || mClips.Length == 0)
        {
            throw new InvalidOperationException("'Clips' must be assigned");
        }
        if (mClips.Any(clip => clip == null))
        {
            throw new InvalidOperationException("'Clips' must contain only non-null values");
        }

        // Two clips with the same name make ToDictionary throw ArgumentException, so clip names
        // must be unique.
        mStates = mClips.ToDictionary(clip => clip.name, clip => new CurveAnimationState(clip));

        // Awake has already rejected an empty array, so this gives a non-null state: whichever
        // entry the dictionary enumerates first.
        CurrentAnimation = mStates.FirstOrDefault().Value;
    }

    private void Start()
    {
        if (PlayAutomatically && CurrentAnimation != null)
        {
            Play();
        }
    }
    
    /// <summary>
    /// Returns the next multiple of quantum above value. At 30 fps, value 0.05 and quantum 0.0333
    /// give ratio 1.5, truncated to 1, so the result is 0.0333 + 0.0333 = 0.0667. A value of 0
    /// gives one quantum.
    /// </summary>
    private static float Ceil(float value, float quantum)
    {
        float ratio = value / quantum;
        float rounded = quantum * (int)ratio;
        return rounded + quantum;
    }

    private void Update()
    {
        if (Playing)
        {
            if (CurrentAnimation == null)
            {
                Playing = false;
                Debug.LogError("Attempt to play null animation");
            }
            else
            {
                CurrentAnimation.Time += Time.deltaTime;

                // The Length > 0 guard keeps the modulo off a zero-length clip. Example: Length 2
                // and Time 2.1 wrap to 0.1. Zeroing _mNextUpdate forces a sample this frame,
                // because the old due time lies beyond the wrapped Time.
                if (CurrentAnimation.Clip.WrapMode == WrapMode.Loop && CurrentAnimation.Clip.Length > 0 && CurrentAnimation.Time >= CurrentAnimation.Clip.Length)
                {
                    CurrentAnimation.Time %= CurrentAnimation.Clip.Length;
                    CurrentAnimation._mNextUpdate = 0;
                }

                // Sampling is throttled to the clip frame rate. Between due times, Time still
                // advances but members keep the last value written.
                if (CurrentAnimation.Time >= CurrentAnimation._mNextUpdate)
                {
                    Sample(CurrentAnimation, CurrentAnimation.Time);

                    CurrentAnimation._mNextUpdate = Ceil(CurrentAnimation.Time, 1.0f / CurrentAnimation.Clip.FrameRate);
                }

                // Once-clips stop within EPSILON of Length, so a frame that lands just short of
                // the end still finishes; Loop clips never stop here and Time wraps by Length.
                if (CurrentAnimation.Clip.WrapMode == WrapMode.Once && CurrentAnimation.Clip.Length - CurrentAnimation.Time < EPSILON)
                {
                    // Clearing Playing first makes later Updates skip this block, so the event
                    // fires once per play.
                    Playing = false;

                    if (AnimationFinished != null)
                    {
                        AnimationFinished(this, CurrentAnimation);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes every curve's value at time into its target member. For path ["position", "x"] on
    /// Transform, position comes back as a boxed Vector3 and is pushed. Its x is then set inside
    /// the box, and popping stores the box back into transform.position.
    /// </summary>
    private void Sample(CurveAnimationState state, float time)
    {
        foreach (CurveField field in state.Clip)
        {
            // ComponentType holds a type name, so the string overload of GetComponent is used.
            object obj = this.gameObject.GetComponent(field.ComponentType);

            string[] path = field.PropertyPath;
            int length = path.Length - 1;
            for (int i = 0; i < length; i++)
            {
                object parent = obj;
                obj = obj.GetValue(path[i]);
                // A struct comes back boxed, so setting a member on it changes only that copy. The
                // entry records where to store the copy back.
                if (obj is ValueType)
                {
                    mStructMembers.Push(Tuples.Create(path[i], parent, obj))
;                }
            }
            obj.SetValue(path[length], field.Curve.Evaluate(time));

            // Popping runs innermost first, so each updated struct is stored into its parent
            // before that parent is itself stored further up.
            while (mStructMembers.Count > 0)
            {
                Tuples.Tuple<string, object, object> entry = mStructMembers.Pop();
                entry.Item2.SetValue(entry.Item1, entry.Item3);
            }
        }
    }
    
    /// <summary>
    /// Poses the current clip at any time without changing its Time or Playing.
    /// </summary>
    public void Sample(float time)
    {
        if (CurrentAnimation == null)
        {
            throw new InvalidOperationException("No current animation found");
        }

        Sample(CurrentAnimation, time);
    }

    public void Play(string animation)
    {
        CurveAnimationState state;

        // Names are clip asset names; an unknown name throws instead of being ignored.
        if (mStates.TryGetValue(animation, out state))
        {
            Play(state);
        }
        else
        {
            throw new ArgumentException("Animation '" + animation + "' not found");
        }
    }

    /// <summary>
    /// Plays the current animation.
    /// </summary>
    public void Play()
    {
        Play(CurrentAnimation);
    }

    private void Play(CurveAnimationState state)
    {
        if (state == null)
        {
            throw new ArgumentNullException("state");
        }

        // Playing always restarts from time 0, even when state is already current and playing.
        state.ResetTime();

        CurrentAnimation = state;
        Playing = true;
        // Sampling at 0 applies the first pose at once. Update still samples again on its first
        // frame, because _mNextUpdate is 0.
        Sample(CurrentAnimation, 0);
    }
    
    public void Stop()
    {
        Playing = false;
        // Only Time is reset and no sample is taken, so members keep their last written values
        // until the next Play or Sample.
        Rewind();
    }
    
    public void Rewind()
    {
        CurrentAnimation.ResetTime();
    }
}
