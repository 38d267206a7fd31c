/*
 * Runs code-driven tweens from one self-created MonoBehaviour, where each entry is a track of
 * animations played one after another, and all tracks advance together every frame. Adding a track
 * calls OnAdd on each animation to zero its elapsed time, then starts only the first one. Update
 * passes Time.deltaTime to the head of each track; when CustomUpdate reports completion, the
 * manager fires the ended event, drops the head, and either removes the emptied track or starts
 * the next animation. OnReset clears event subscribers and discards every track. The nested
 * subclasses interpolate position, local scale, Euler rotation or a tk2d sprite scale linearly
 * over a fixed length, snapping to the final value once that length is reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CodeAnimationManager : MonoBehaviour
{
    #region Singleton object
    private static CodeAnimationManager _instance;
    public static CodeAnimationManager Instance
    {
        get { return _instance; }
        private set { _instance = value; }
    }

    /// <summary>
    /// The static constructor runs before the type is first used, so Instance is already set on
    /// first read; it creates a new GameObject named "CodeAnimation" to host the component.
    /// </summary>
    static CodeAnimationManager()
    {
        // to make it usually available
        Instance = (new GameObject("CodeAnimation")).AddComponent<CodeAnimationManager>();
    }
    #endregion

    #region Array of animation lists
    //  - Animation lists contain the animations that are to performed one after the other
    //  - Animation lists (one or more per object to be animated) should be performed simultaneously
    //  -> Thus multiple "animation tracks" are running simultaneously
    private List<List<CodeAnimation>> mAnimationList = new List<List<CodeAnimation>>();
    #endregion

    #region Adding CodeAnimation(s)
    /// <summary>
    /// Wraps one animation in its own one-element track so it runs alongside existing tracks; it is
    /// started at once, so OnAnimationStarted reads scene state as of this call.
    /// </summary>
    public void AddAnimation(CodeAnimation animation)
    {
        animation.OnAdd(); // Must be called before OnAnimationStarted
        animation.OnAnimationStarted();
        mAnimationList.Add(new List<CodeAnimation>() { animation } );
    }

    /// <summary>
    /// The list is stored by reference, so Update removes finished entries from the caller's own
    /// list as the track plays. An empty list throws at index 0. Later entries start only when
    /// their predecessor ends, so a movement built from target objects reads their positions at
    /// that moment, not here.
    /// </summary>
    public void AddAnimationList(List<CodeAnimation> animationList)
    {
        animationList.ForEach((CodeAnimation anim) => { anim.OnAdd(); }); // Must be called before OnAnimationStarted of the first element
        animationList[0].OnAnimationStarted(); // Only the first one "in the list" should be activated
        mAnimationList.Add(animationList);
    }
    #endregion

    #region Reset
    /// <summary>
    /// Stays true while OnReset runs so Update skips its pass during that time.
    /// </summary>
    private bool mIsResetUpdateBlockActive = false;
    public void OnReset()
    {
        mIsResetUpdateBlockActive = true;
        mAnimationList.ForEach((List<CodeAnimation> animList) =>
            {
                animList.ForEach((CodeAnimation anim) =>
                    {
                        // Null entries are skipped here.
                        if (anim != null)
                        {
                            // This only detaches event handlers and does not restore transforms,
                            // so animated objects keep whatever value the last frame wrote.
                            anim.OnReset();
                        }
                    });
            });
        mAnimationList.Clear();
        mIsResetUpdateBlockActive = false;
    }
    #endregion

    #region Update
    void Update()
    {
        if (mIsResetUpdateBlockActive)
        {
            return;
        }
        // Count is re-read on each pass because tracks can be removed inside the loop.
        for (int i = 0; i < mAnimationList.Count; ++i)
        {
            // Only the head of each track advances; a true result means it has already written its
            // final value.
            if (mAnimationList[i][0].CustomUpdate(Time.deltaTime))
            {
                // The event fires before the head is removed and before the next animation starts,
                // so handlers see this animation's final state.
                mAnimationList[i][0].OnAnimationEnded();
                mAnimationList[i].RemoveAt(0);

                if (mAnimationList[i].Count == 0)
                {
                    mAnimationList.RemoveAt(i);
                }
                else
                {
                    // The next animation is started now, but its first CustomUpdate runs on the
                    // following frame, with elapsed time still zero from OnAdd.
                    mAnimationList[i][0].OnAnimationStarted();
                }
            }
        }
    }
    #endregion

    #region CodeAnimation abstract class
    //-------------------------
    #region Event when animation ended
    public abstract class CodeAnimation
    {
        /// <summary>
        /// Handlers run at most once, because OnAnimationEnded clears the event after invoking it.
        /// </summary>
        public event EventHandler<EventArgs> AnimationEnded = null;
        /// <summary>
        /// Resets elapsed time so an instance added again after finishing plays from the beginning.
        /// </summary>
        public void OnAdd()
        {
            mElapsed = 0.0f;
        }
        
        public void OnAnimationEnded()
        {
            if (AnimationEnded != null)
            {
                AnimationEnded.Invoke(this, EventArgs.Empty);
                AnimationEnded = null;
            }
        }

        public void OnReset()
        {
            AnimationEnded = null;
        }
    #endregion

        #region Calculation of new animation phase
        /// <summary>
        /// mLength is the duration in the units of the deltaTime passed to CustomUpdate, which the
        /// manager takes from Time.deltaTime; mElapsed adds up those deltas.
        /// </summary>
        protected float mLength, mElapsed;
        // This should return true once the animation has ended
        public abstract bool CustomUpdate(float deltaTime);
        #endregion

        #region OnAnimationStarted
        public abstract void OnAnimationStarted();
        #endregion
    }
    //-------------------------
    #endregion

    // Define specific animations in classes with a derivation of CodeAnimation, including their logic in the CustomUpdate function

    //-------------------------
    public class GameobjectMovement : CodeAnimationManager.CodeAnimation
    {
        private GameObject mGameObject;
        private Vector3 mInitialPosition, mFinalPosition;
        // optional
        private GameObject mInitialObjectPos, mFinalObjectPos;
        public GameobjectMovement(GameObject gameObject, Vector3 initialPosition, Vector3 finalPosition, float length)
        {
            mGameObject = gameObject;
            mInitialPosition = initialPosition;
            mFinalPosition = finalPosition;
            mLength = length;
            mElapsed = 0.0f;
            mInitialObjectPos = mFinalObjectPos = null;
        }

        /// <summary>
        /// Target positions are read from the two objects in OnAnimationStarted; if either is null,
        /// both vectors keep their default of zero.
        /// </summary>
        public GameobjectMovement(GameObject gameObject, GameObject initialObjectPos, GameObject finalObjectPos, float length)
        {
            mGameObject = gameObject;
            mInitialObjectPos = initialObjectPos;
            mFinalObjectPos = finalObjectPos;
            mLength = length;
            mElapsed = 0.0f;
        }

        public override void OnAnimationStarted()
        {
            if (mInitialObjectPos != null && mFinalObjectPos != null)
            {
                mInitialPosition = mInitialObjectPos.transform.position;
                mFinalPosition = mFinalObjectPos.transform.position;
            }
        }

        /// <summary>
        /// Example: with length 2 and frames of 0.5, frames one to three place the object at
        /// fractions 0.25, 0.5 and 0.75, and frame four reaches 2 &gt;= 2, snaps to the final
        /// position and returns true. A length of zero or less snaps on the first update.
        /// </summary>
        public override bool CustomUpdate(float deltaTime)
        {
            mElapsed += deltaTime;
            if (mElapsed >= mLength)
            {
                mGameObject.transform.position = mFinalPosition;
                return true;
            }
            else
            {
                mGameObject.transform.position = Vector3.Lerp(mInitialPosition, mFinalPosition, mElapsed / mLength);
                return false;
            }
        }
    }
    //-------------------------
    //-------------------------
    public class GameobjectScaling : CodeAnimationManager.CodeAnimation
    {
        private GameObject mGameObject;
        private Vector3 mInitialScale, mFinalScale;
        // optional
        private GameObject mInitialObjectScale, mFinalObjectScale;
        public GameobjectScaling(GameObject gameObject, Vector3 initialScale, Vector3 finalScale, float length)
        {
            mGameObject = gameObject;
            mInitialScale = initialScale;
            mFinalScale = finalScale;
            mLength = length;
            mElapsed = 0.0f;
            mInitialObjectScale = mFinalObjectScale = null;
        }

        /// <summary>
        /// Like the object-based movement, this reads localScale from the two objects only when the
        /// animation starts, and keeps zero vectors if either object is null.
        /// </summary>
        public GameobjectScaling(GameObject gameObject, GameObject initialObjectScale, GameObject finalObjectScale, float length)
        {
            mGameObject = gameObject;
            mInitialObjectScale = initialObjectScale;
            mFinalObjectScale = finalObjectScale;
            mLength = length;
            mElapsed = 0.0f;
        }

        public override void OnAnimationStarted()
        {
            if (mInitialObjectScale != null && mFinalObjectScale != null)
            {
                mInitialScale = mInitialObjectScale.transform.localScale;
                mFinalScale = mFinalObjectScale.transform.localScale;
            }
        }

        public override bool CustomUpdate(float deltaTime)
        {
            mElapsed += deltaTime;
            if (mElapsed >= mLength)
            {
                mGameObject.transform.localScale = mFinalScale;
                return true;
            }
            else
            {
                mGameObject.transform.localScale = Vector3.Lerp(mInitialScale, mFinalScale, mElapsed / mLength);
                return false;
            }
        }
    }
    //-------------------------
    //-------------------------
    public class GameobjectRotation : CodeAnimationManager.CodeAnimation
    {
        private GameObject mGameObject;
        private Vector3 mInitialRotation, mFinalRotation;
        public GameobjectRotation(GameObject gameObject, Vector3 initialRotation, Vector3 finalRotation, float length)
        {
            mGameObject = gameObject;
            mInitialRotation = initialRotation;
            mFinalRotation = finalRotation;
            mLength = length;
            mElapsed = 0.0f;
        }

        public override void OnAnimationStarted()
        {
        }

        /// <summary>
        /// The Euler vectors are lerped component by component, not along the shortest arc; for
        /// example, a z rotation from 350 to 10 sweeps back through 180 over 340 degrees instead of
        /// turning 20.
        /// </summary>
        public override bool CustomUpdate(float deltaTime)
        {
            mElapsed += deltaTime;
            if (mElapsed >= mLength)
            {
                mGameObject.transform.rotation = Quaternion.Euler(mFinalRotation);
                return true;
            }
            else
            {
                mGameObject.transform.rotation = Quaternion.Euler(Vector3.Lerp(mInitialRotation, mFinalRotation, mElapsed / mLength));
                return false;
            }
        }
    }
    //-------------------------
    //-------------------------
    public class tk2dSpriteScaling : CodeAnimationManager.CodeAnimation
    {
        private tk2dBaseSprite mSprite;
        private Vector3 mInitialScale, mFinalScale;
        public tk2dSpriteScaling(tk2dBaseSprite sprite, Vector3 initialScale, Vector3 finalScale, float length)
        {
            mSprite = sprite;
            mInitialScale = initialScale;
            mFinalScale = finalScale;
            mLength = length;
            mElapsed = 0.0f;
        }

        public override void OnAnimationStarted()
        {
        }

        /// <summary>
        /// This writes the sprite's own scale property rather than the transform, using the same
        /// elapsed/length fraction and end snap as the other animations.
        /// </summary>
        public override bool CustomUpdate(float deltaTime)
        {
            mElapsed += deltaTime;
            if (mElapsed >= mLength)
            {
                mSprite.scale = mFinalScale;
                return true;
            }
            else
            {
                mSprite.scale = Vector3.Lerp(mInitialScale, mFinalScale, mElapsed / mLength);
                return false;
            }
        }
    }
    //-------------------------
}
