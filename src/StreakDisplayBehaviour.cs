/*
 * Animates one pooled floating label for streak gains, streak losses, on-fire hits and gold.
 * Activate sets text and color, hides the currency sprite except in gold mode, and starts that
 * mode's animations on the text, its object or the sprite. In each mode exactly one of those
 * animations is subscribed to AnimationEnded in Awake; when it ends, the text scale is restored
 * and DisplayFinishedAction lets StreakDisplayPool take the object back. The alpha animations hold
 * full opacity until their middle key, then fade out, while the movement ones drift the label up
 * for gains and gold and down for losses.
 */
using System;
using UnityEngine;

public class StreakDisplayBehaviour : MonoBehaviour
{
    private tk2dSprite mCurrencySprite;
    private tk2dTextMesh mText;

    /// <summary>
    /// Raised once per activation; StreakDisplayPool subscribes when it creates the object and
    /// parks it again on this signal.
    /// </summary>
    public event EventHandler<EventArgs> DisplayFinishedAction;

    //Movement
    private NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation mIncreasedStreakMovementAnim =
        new NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation(new[] {0f, 1f}, new ValueType[] {Vector3.zero, new Vector3(0, 0.1f, 0)}, Vector3.zero);

    //Alpha
    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mIncreaseStreakTextAlphaAnim =
        new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new[] { 0.5f, 1f }, new ValueType[] { 1f, 0f }, 1f);

    //Pulse
    private NewCodeAnimationManager.NewTk2dTextScaleAnimation mOnFireTextScaleAnim =
    new NewCodeAnimationManager.NewTk2dTextScaleAnimation(new float[] {0.25f, 0.5f}, new ValueType[] {Vector3.one*3, Vector3.one}, Vector3.one);

    //Alpha
    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mOnFireTextAlphaAnim =
        new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new[] {0.35f, 0.5f}, new ValueType[] {1f, 0f}, 1f);

    //Movement
    private NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation mDecreasedStreakMovementAnim =
        new NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation(new[] {0f, 1f}, new ValueType[] {Vector3.zero, new Vector3(0, -0.2f, 0)}, Vector3.zero);

    //Alpha
    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mDecreaseStreakTextAlphaAnim =
        new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new [] { 0.5f, 1f }, new ValueType[] { 1f, 0f }, 1f);


    //Movement
    private NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation mGoldMovementAnim =
        new NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation(new[] { 0f, 1f }, new ValueType[] { Vector3.zero, new Vector3(0, 0.1f, 0) }, Vector3.zero);

    //Alpha
    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mGoldTextAlphaAnim =
        new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new[] { 0.5f, 1f }, new ValueType[] { 1f, 0f }, 1f);

    //Alpha
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mGoldSpriteAlphaAnim =
        new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new[] { 0.5f, 1f }, new ValueType[] { 1f, 0f }, 1f);
    /// <summary>
    /// Text scale captured in Awake and restored after every display, so the increased-streak
    /// growth never accumulates over reuses.
    /// </summary>
    private Vector3 mDefaulScale;
    private bool _active;

    public enum eDisplayMode
    {
        IncreasedStreak,
        DecreasedStreak,
        OnFire,
        Gold
    };

    public bool Active
    {
        get { return _active; }
        set { _active = value; }
    }

    /// <summary>
    /// The progression only matters for IncreasedStreak, where text grows with the bar fraction: 0
    /// keeps its size, 0.4 gives 1.1 times, 1 gives 1.25 times.
    /// </summary>
    public void Activate(string txt, eDisplayMode displayMode, Color cor, float streakProgression)
    {
        // Hidden first so a reused object never keeps the sprite from an earlier gold display.
        mCurrencySprite.gameObject.active = false;
        mText.text = txt;
        Active = true;
        // Commit applies the new text and color before any scaling or animation reads them.
        mText.color = cor;
        mText.Commit();

        switch (displayMode)
        {
            case eDisplayMode.IncreasedStreak:
                mText.scale *= Mathf.Lerp(1f, 1.25f, streakProgression);
                mText.Commit();
                NewCodeAnimationManager.Instance.ActivateAnimation(mIncreasedStreakMovementAnim, new object[] { gameObject }, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mIncreaseStreakTextAlphaAnim, new object[] { mText }, false, false);
                break;
            case eDisplayMode.OnFire:
                NewCodeAnimationManager.Instance.ActivateAnimation(mOnFireTextScaleAnim, new object[] { mText }, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mOnFireTextAlphaAnim, new object[] { mText }, false, false);
                break;
            case eDisplayMode.DecreasedStreak:
                NewCodeAnimationManager.Instance.ActivateAnimation(mDecreasedStreakMovementAnim, new object[] { gameObject }, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mDecreaseStreakTextAlphaAnim, new object[] { mText }, false, false);
                break;
            case eDisplayMode.Gold:
                // Gold is the only mode that shows the sprite, and the sprite fades together with
                // the text.
                mCurrencySprite.gameObject.active = true;
                NewCodeAnimationManager.Instance.ActivateAnimation(mGoldMovementAnim, new object[] { gameObject }, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mGoldTextAlphaAnim, new object[] { mText }, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mGoldSpriteAlphaAnim, new object[] { mCurrencySprite }, false, false);
                break;
            default:
                break;
        }
    }

    private void Awake()
    {
        mText = GetComponent<tk2dTextMesh>();
        mCurrencySprite = GetComponentInChildren<tk2dSprite>();
        mDefaulScale = mText.scale;

        // Only the movement animations and the on-fire scale animation report their end, one per
        // mode, so each display finishes once.
        mIncreasedStreakMovementAnim.AnimationEnded += HandleAnimationEnded;
        mOnFireTextScaleAnim.AnimationEnded += HandleAnimationEnded;
        mDecreasedStreakMovementAnim.AnimationEnded += HandleAnimationEnded;
        mGoldMovementAnim.AnimationEnded += HandleAnimationEnded;
    }

    void HandleAnimationEnded(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        // Scale is reset before the pool reclaims the object.
        mText.scale = mDefaulScale;
        mText.Commit();
        DisplayFinishedAction(this, System.EventArgs.Empty);
    }
}
