/*
 * Drives keyframed animations of lights, tk2d sprites and text, and GameObjects from one
 * persistent MonoBehaviour. A caller builds a NewCodeAnimation subclass with absolute key times
 * and boxed key values, then passes it to ActivateAnimation along with the objects to animate.
 * Each frame, the manager's Update advances every active animation by Time.deltaTime and drops
 * those that report they finished. The base class walks the keyframes as a chain of segments and
 * calls the subclass Lerp with a fraction of the current segment. OnActivateAnimation lets each
 * subclass cast its targets and capture starting state before the first Lerp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pause, Resume and ActivateAnimation each take an animation out of one list as they put it in the
/// other, so through these methods an animation sits in at most one of the two lists.
/// </summary>
public class NewCodeAnimationManager : MonoBehaviour
{
    // Singleton
    public static NewCodeAnimationManager Instance { get; private set; }
    
    // Animations to play when the next animation tick occurs
    // These are stored in 2 seperate lists so that the activations/pausings that happen
    // during the animation iteration don't mess up the animation while it is being processed
    private List<NewCodeAnimation> mActiveAnimationsList = new List<NewCodeAnimation>();
    private List<NewCodeAnimation> mPausedAnimationsList = new List<NewCodeAnimation>();
    
    // Initialize with the static initializer to guarantee that no other type is instantian
    static NewCodeAnimationManager ()
    {
        // Runs the first time the type is touched, such as when Instance is read. AddComponent
        // runs Awake on the new component at once, so the object is made persistent before
        // Instance is assigned.
        GameObject go = new GameObject("NewCodeAnimation");
        Instance = go.AddComponent<NewCodeAnimationManager>();
    }
    
    private void Awake ()
    {
        // Keeps the host object, and with it both lists, alive across scene loads.
        DontDestroyOnLoad(this);
    }
    
    /// <summary>
    /// Only an active animation moves to the paused list. Its clock and segment are untouched, so
    /// ResumeAnimation continues from the same point. Pausing an animation that is already paused
    /// or unknown does nothing.
    /// </summary>
    public void PauseAnimation (NewCodeAnimation anim)
    {
        if (mActiveAnimationsList.Contains(anim))
        {
            mPausedAnimationsList.Add(anim);
            mActiveAnimationsList.Remove(anim);
        }
    }
    
    /// <summary>
    /// Only a paused animation moves back, and it picks up where it stopped because none of its
    /// state was reset.
    /// </summary>
    public void ResumeAnimation (NewCodeAnimation anim)
    {
        if (mPausedAnimationsList.Contains(anim))
        {
            mPausedAnimationsList.Remove(anim);
            mActiveAnimationsList.Add(anim);
        }
    }
    
    /// <summary>
    /// Drops the animation from whichever list holds it without calling EndAnimationNow or raising
    /// AnimationEnded, so the targets keep whatever value the last Lerp wrote.
    /// </summary>
    public void StopAndRemoveAnimation (NewCodeAnimation anim)
    {
        if (mActiveAnimationsList.Contains(anim))
        {
            mActiveAnimationsList.Remove(anim);
        }
        else if (mPausedAnimationsList.Contains(anim))
        {
            mPausedAnimationsList.Remove(anim);
        }
    }
    
    /// <summary>
    /// Snaps every tracked animation, paused ones included, to its last key value before clearing
    /// both lists. AnimationEnded is not raised here.
    /// </summary>
    public void EndAndRemoveAllAnimations ()
    {
        mActiveAnimationsList.ForEach(anim => anim.EndAnimationNow());
        mPausedAnimationsList.ForEach(anim => anim.EndAnimationNow());
        mActiveAnimationsList.Clear();
        mPausedAnimationsList.Clear();
    }
    
    /// <summary>
    /// An animation already in the active list is left running, not restarted. Otherwise it is
    /// reset to its first segment with the given targets and loop flag, then moved to the active
    /// list and taken out of the paused list if it was there.
    /// </summary>
    public void ActivateAnimation (NewCodeAnimation anim, object[] objs, bool ignoreIfBeingUsed = false, bool loop = false)
    {
        if (!mActiveAnimationsList.Contains(anim))
        {
            anim.ActivateAnimation(objs, loop);
            mPausedAnimationsList.Remove(anim);
            mActiveAnimationsList.Add(anim);
        }
    }
    
    private void Update ()
    {
        // Uses an index loop because finished animations are removed during the pass. The i--
        // after RemoveAt keeps the element that slides into slot i from being skipped. Update
        // returns true only for a non-looping animation that has passed its last key.
        for (int i = 0; i < mActiveAnimationsList.Count; i++)
        {
            if (mActiveAnimationsList[i].Update(Time.deltaTime))
            {
                mActiveAnimationsList.RemoveAt(i);
                i--;
            }
        }
    }
    
    /// <summary>
    /// keyTimes are absolute seconds from activation, and keyTimes[k] pairs with keyValues[k]. The
    /// first segment runs from the initial value to keyValues[0] over keyTimes[0] seconds. Each
    /// later segment runs from keyValues[k-1] to keyValues[k] over the gap between their times.
    /// Values are boxed, so each subclass unboxes them to the type it expects, and a box of another
    /// type throws InvalidCastException.
    /// </summary>
    public abstract class NewCodeAnimation
    {
        /// <summary>
        /// Objs is the array given at activation; it is captured before the field holding it is
        /// cleared.
        /// </summary>
        public class AnimationEndedEventArgs : EventArgs
        {
            public object[] Objs;
            public NewCodeAnimation Anim;
            public AnimationEndedEventArgs (object[] objs, NewCodeAnimation anim)
            {
                Objs = objs;
                Anim = anim;
            }
        }
        
        // Value used to set the initial value of Lerp. This is included to allow initial values other than the current (0) key value
        private ValueType INITIAL_VALUE;
        
        // Array of given in seconds
        private float[] mKeyTimes;
        // Array of the goal state values
        protected ValueType[] mBaseKeyValues;

        /// <summary>
        /// The constructor sets this to the same array reference as mBaseKeyValues. It is the array
        /// that the segments, EndAnimationNow and GetLastKeyValue read.
        /// </summary>
        protected ValueType[] mKeyValues;
        
        // Total time this animation has been active
        private float mElapsedTime = 0;
        // Index in the mKeyTimes which holds the time in seconds when this animation will transition to its next keyframe
        private int mCurrentIndex = 0;
        // Time in seconds until the next key time is reached
        private float mCurrentTargetTime;
        // The starting value for this Lerp
        private ValueType mCurrentFromValue;
        // The goal value for this Lerp
        private ValueType mCurrentToValue;
        
        // The objects to be animated
        private object[] mCurrentlyAnimatingObjs;
        
        // Whether or not to loop
        private bool mLoop;
        
        /// <summary>
        /// Raised once when a non-looping animation passes its last key, from inside the manager's
        /// Update loop. Looping animations never raise it, and neither does EndAnimationNow.
        /// </summary>
        public event EventHandler<AnimationEndedEventArgs> AnimationEnded;
        
        /// <summary>
        /// Keeps the arrays by reference, not by copy. keyValues needs at least as many entries as
        /// keyTimes, or Update throws when it reaches the missing index.
        /// </summary>
        public NewCodeAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue)
        {
            mKeyTimes = keyTimes;
            mKeyValues = keyValues;
            mBaseKeyValues = keyValues;
            INITIAL_VALUE = initialValue;
        }
        
        /// <summary>
        /// Throws on an empty key value array.
        /// </summary>
        public ValueType GetLastKeyValue ()
        {
            return mKeyValues[mKeyValues.Length - 1];
        }
        
        /// <summary>
        /// Throws on an empty keyTimes array. OnActivateAnimation must run before the closing Lerp,
        /// because subclasses fill their target arrays and capture base scales or positions there.
        /// Looping calls this again, so that captured state is taken afresh at each restart.
        /// </summary>
        public void ActivateAnimation (object[] objs, bool loop)
        {
            mElapsedTime = 0;
            mCurrentIndex = 0;
            mCurrentTargetTime = mKeyTimes[0];
            mCurrentFromValue = INITIAL_VALUE;
            mCurrentToValue = mKeyValues[0];
            
            mCurrentlyAnimatingObjs = objs;
            
            OnActivateAnimation(objs);
            
            mLoop = loop;
            
            // Make sure all animations are loaded to their initial value
            Lerp(mCurrentFromValue, mCurrentToValue, 0);
        }
        
        /// <summary>
        /// Applies the fraction for the time reached before this frame and only then advances the
        /// clock. Trace with keyTimes {1, 3}: the first segment lasts 1 s. Once elapsed reaches 1,
        /// the index becomes 1, elapsed resets to 0 and the next segment lasts 3 - 1 = 2 s. Once
        /// that is reached, the index becomes 2, equal to the length, and the animation ends or
        /// restarts.
        /// </summary>
        public bool Update (float deltaTime)
        {
            // Capture the current state
            Lerp(mCurrentFromValue, mCurrentToValue, mElapsedTime / mCurrentTargetTime);
            
            // Capture how long this animation has been active
            mElapsedTime += deltaTime;
            // When the target time has been reached, capture the end state and move to the next
            if (mElapsedTime >= mCurrentTargetTime)
            {
                // Go to the next index, IE the next animation phase
                mCurrentIndex++;
                
                // If all animation phases have been finished, set animation to end phase
                if (mCurrentIndex >= mKeyTimes.Length)
                {
                    // Writes the exact end of the final segment, since the Lerp at the top used a
                    // fraction from before the clock passed the key.
                    Lerp(mCurrentFromValue, mCurrentToValue, 1);
                    if (mLoop)
                    {
                        // Restarts from the initial value with the same targets. Returning false
                        // keeps the animation in the manager's active list.
                        ActivateAnimation(mCurrentlyAnimatingObjs, mLoop);
                        return false;
                    }
                    else
                    {
                        // Handlers run before the target array is cleared and before the manager
                        // removes the animation, which happens once true is returned.
                        if (AnimationEnded != null) AnimationEnded(this, new AnimationEndedEventArgs(mCurrentlyAnimatingObjs, this));
                        mCurrentlyAnimatingObjs = null;
                        return true;
                    }
                }
                
                
                // Otherwise, go to next keyframe in the animation
                mElapsedTime = 0;
                // Elapsed was just reset to 0, so time past the key is dropped rather than carried
                // into the new segment.
                mCurrentTargetTime = mKeyTimes[mCurrentIndex] - mKeyTimes[mCurrentIndex - 1];
                mCurrentFromValue = mKeyValues[mCurrentIndex - 1];
                mCurrentToValue = mKeyValues[mCurrentIndex];
            }
            
            return false;
        }
        
        /// <summary>
        /// With a fraction of 1 the from value has no effect, so this writes the last key value to
        /// the targets. The index and clock are left as they were.
        /// </summary>
        public void EndAnimationNow ()
        {
            // Set final value
            Lerp(mCurrentFromValue, mKeyValues[mKeyValues.Length - 1], 1);
        }

        /// <summary>
        /// Called by ActivateAnimation before the first Lerp, with the objects passed in.
        /// </summary>
        protected abstract void OnActivateAnimation (object[] objs);

       
        /// <summary>
        /// normalizedTime is elapsed divided by segment length. It is exactly 1 at segment ends and
        /// NaN when a zero-length segment gives 0 / 0; several subclasses skip the write when the
        /// result is NaN.
        /// </summary>
        protected abstract void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime);
    }
    
    // New Animation Defs
    public class NewLightIntensityAnimation : NewCodeAnimation
    {
        private Light[] mLights;
        
        public NewLightIntensityAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base (keyTimes, keyValues, initialValue)
        {
            
        }
        
        /// <summary>
        /// Key values must be boxed floats, and every light gets the same intensity.
        /// </summary>
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            mLights.ForEach(light => light.intensity = Mathf.Lerp((float)fromValue, (float)toValue, normalizedTime));
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            // The as cast turns any object that is not a Light into a null entry; the other
            // subclasses cast the same way.
            mLights = objs.Select(obj => obj as Light).ToArray();
        }
    }

    public class NewLightColorAnimation : NewCodeAnimation
    {
        private Light[] mLights;
        
        public NewLightColorAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base (keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            // Key values must be boxed Colors. Color.Lerp blends all four channels.
            mLights.ForEach(light => light.color = Color.Lerp((Color)fromValue, (Color)toValue, normalizedTime));
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mLights = objs.Select(obj => obj as Light).ToArray();
        }
    }

    public class NewTk2dSpriteScaleAnimation : NewCodeAnimation
    {
        private tk2dBaseSprite[] mSprites;
        
        public NewTk2dSpriteScaleAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            // Every sprite gets the same interpolated Vector3, with no base scale applied.
            mSprites.ForEach(sprite => sprite.scale = Vector3.Lerp((Vector3)fromValue, (Vector3)toValue, normalizedTime));
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mSprites = objs.Select(obj => obj as tk2dBaseSprite).ToArray();
        }
    }
    
    public class NewTk2dSpriteColorAnimation : NewCodeAnimation
    {
        private tk2dBaseSprite[] mSprites;
        
        public NewTk2dSpriteColorAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            mSprites.ForEach(sprite => sprite.color = Color.Lerp((Color)fromValue, (Color)toValue, normalizedTime));
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mSprites = objs.Select(obj => obj as tk2dBaseSprite).ToArray();
        }
    }

    public class NewTk2dSpriteAlphaAnimation : NewCodeAnimation
    {
        private tk2dBaseSprite[] mSprites;
        
        public NewTk2dSpriteAlphaAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            // Keeps each sprite's current RGB, read fresh every call, and replaces only alpha.
            mSprites.ForEach(sprite => sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, Mathf.Lerp((float)fromValue, (float)toValue, normalizedTime)));
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mSprites = objs.Select(obj => obj as tk2dBaseSprite).ToArray();
        }
    }

    public class NewTk2dTextScaleAnimation : NewCodeAnimation
    {
        private tk2dTextMesh[] mTexts;
        /// <summary>
        /// Holds each text's scale at activation, at the same index as mTexts. The key values
        /// multiply it per axis.
        /// </summary>
        private Vector3[] mBaseScales;
        
        public NewTk2dTextScaleAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            for (int i = 0; i < mTexts.Length; i++)
            {
                // Example: base (2, 2, 1), from (1, 1, 1) and to (1.5, 1.5, 1) at a fraction of
                // 0.5 give (2.5, 2.5, 1).
                mTexts[i].scale = new Vector3(Mathf.Lerp(from.x * mBaseScales[i].x, to.x * mBaseScales[i].x, normalizedTime), Mathf.Lerp(from.y * mBaseScales[i].y, to.y * mBaseScales[i].y, normalizedTime), Mathf.Lerp(from.z * mBaseScales[i].z, to.z * mBaseScales[i].z, normalizedTime));
                mTexts[i].Commit();
            }
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mTexts = objs.Select(obj => obj as tk2dTextMesh).ToArray();
            // A looping run calls this again and re-reads the scale the last cycle left, so the
            // multipliers compound: with base 2 and a final key of 1.5, the second cycle starts
            // from base 3.
            mBaseScales = mTexts.Select(text => text.scale).ToArray();
        }
    }

    public class NewTk2dTextColorAnimation : NewCodeAnimation
    {
        private tk2dTextMesh[] mTexts;
        
        public NewTk2dTextColorAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            // Key values are boxed Colors, and each text is committed right after its color is
            // set.
            mTexts.ForEach(text => { text.color = Color.Lerp((Color)fromValue, (Color)toValue, normalizedTime); text.Commit(); } );
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mTexts = objs.Select(obj => obj as tk2dTextMesh).ToArray();
        }
    }

    public class NewTk2dTextAlphaAnimation : NewCodeAnimation
    {
        private tk2dTextMesh[] mTexts;
        
        public NewTk2dTextAlphaAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            float newAlpha = Mathf.Lerp((float)fromValue, (float)toValue, normalizedTime);
            // A NaN result skips the frame for every text, leaving their alpha as it was.
            if (!float.IsNaN(newAlpha))
            {
                // Both color and color2 get the new alpha while each keeps its own RGB.
                mTexts.ForEach(text => { text.color = new Color(text.color.r, text.color.g, text.color.b, newAlpha); text.color2 = new Color(text.color2.r, text.color2.g, text.color2.b, newAlpha); text.Commit(); } );
            }
        }
        
        protected override void OnActivateAnimation (object[] objs)
        {
            mTexts = objs.Select(obj => obj as tk2dTextMesh).ToArray();
        }
    }

    public class NewGameobjectAlphaAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        
        public NewGameobjectAlphaAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {

        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            // Keeps each material's RGB and changes only alpha; each object needs a renderer with
            // a material.
            mGameobjects.ForEach(obj => obj.renderer.material.color = new Color(obj.renderer.material.color.r, obj.renderer.material.color.g, obj.renderer.material.color.b, Mathf.Lerp((float)fromValue, (float)toValue, normalizedTime)));
        }
        
        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
        }
    }
    
    public class NewGameobjectRelativeScaleAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        /// <summary>
        /// Holds each object's localScale at activation, at the same index as mGameobjects.
        /// </summary>
        private Vector3[] mBaseScales;
        
        public NewGameobjectRelativeScaleAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            for (int i = 0; i < mGameobjects.Length; i++)
            {
                float x = Mathf.Lerp(from.x * mBaseScales[i].x, to.x * mBaseScales[i].x, normalizedTime);
                float y = Mathf.Lerp(from.y * mBaseScales[i].y, to.y * mBaseScales[i].y, normalizedTime);
                float z = Mathf.Lerp(from.z * mBaseScales[i].z, to.z * mBaseScales[i].z, normalizedTime);
                // A NaN on any axis skips only that object for this frame.
                if (!float.IsNaN(x) && !float.IsNaN(y) && !float.IsNaN(z))
                {
                    mGameobjects[i].transform.localScale = new Vector3(x, y, z);
                }
            }
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
            // Re-taken on every loop restart, so the scaling compounds as in the text scale
            // animation: base 2 with a final key of 1.5 starts the next cycle from 3.
            mBaseScales = mGameobjects.Select(text => text.transform.localScale).ToArray();
        }
    }
    
    public class NewGameobjectAbsoluteScaleAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        
        public NewGameobjectAbsoluteScaleAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            for (int i = 0; i < mGameobjects.Length; i++)
            {
                // Takes the key values as the scale itself, the same for every object.
                float x = Mathf.Lerp(from.x, to.x, normalizedTime);
                float y = Mathf.Lerp(from.y, to.y, normalizedTime);
                float z = Mathf.Lerp(from.z, to.z, normalizedTime);
                if (!float.IsNaN(x) && !float.IsNaN(y) && !float.IsNaN(z))
                {
                    mGameobjects[i].transform.localScale = new Vector3(x, y, z);
                }
            }
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
        }
    }
    
    public class NewGameobjectPositionAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        
        public NewGameobjectPositionAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            
            Vector3 new_pos = Vector3.Lerp(from, to, normalizedTime);
            if (!float.IsNaN(new_pos.x) && !float.IsNaN(new_pos.y) && !float.IsNaN(new_pos.z))
            {
                for (int i = 0; i < mGameobjects.Length; i++)
                {
                    // Every object is placed at the same world position.
                    mGameobjects[i].transform.position = new_pos;
                }
            }
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
        }
    }

    public class NewGameobjectLocalPositionAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        
        public NewGameobjectLocalPositionAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }
        
        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            
            Vector3 new_pos = Vector3.Lerp(from, to, normalizedTime);
            if (!float.IsNaN(new_pos.x) && !float.IsNaN(new_pos.y) && !float.IsNaN(new_pos.z))
            {
                for (int i = 0; i < mGameobjects.Length; i++)
                {
                    // Sets each object to the same position relative to its own parent.
                    mGameobjects[i].transform.localPosition = new_pos;
                }
            }
        }

        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
        }
    }

    public class NewGameobjectPositionIncrementAnimation : NewCodeAnimation
    {
        private GameObject[] mGameobjects;
        private Vector3[] mOriginalPositions;
        
        public NewGameobjectPositionIncrementAnimation (float[] keyTimes, ValueType[] keyValues, ValueType initialValue) : base(keyTimes, keyValues, initialValue)
        {
            
        }

        protected override void Lerp (ValueType fromValue, ValueType toValue, float normalizedTime)
        {
            Vector3 from = (Vector3)fromValue;
            Vector3 to = (Vector3)toValue;
            
            Vector3 lerpedValue = Vector3.Lerp(from, to, normalizedTime);
            
            if (!float.IsNaN(lerpedValue.x) && !float.IsNaN(lerpedValue.y) && !float.IsNaN(lerpedValue.z))
            {
                for (int i = 0; i < mGameobjects.Length; i++)
                {
                    // The lerped value is an offset from the position captured at activation:
                    // original (1, 0, 0) plus offset (0, 2, 0) gives (1, 2, 0).
                    mGameobjects[i].transform.position = mOriginalPositions[i] + lerpedValue;
                }
            }
        }
        
        protected override void OnActivateAnimation (object[] objs)
        {
            mGameobjects = objs.Select(obj => obj as GameObject).ToArray();
            // A loop restart re-reads the positions the last cycle left, so with initial value (0,
            // 0, 0) and a final key of (0, 1, 0) each cycle starts one unit higher than the one
            // before.
            mOriginalPositions = mGameobjects.Select(gameObj => gameObj.transform.position).ToArray();
        }
    }
    
}
