/*
 * Drives one energy pickup. Activate places it and starts it moving toward a destination while it
 * spins. Update moves it at mSpeed world units per second. On arrival it stops moving, plays all
 * its CurveAnimator components and raises ReachedBar. When the first animator finishes, the pickup
 * resets and raises CompletelyAbsorbed. DestroyOnFlight resets it and raises DestroyedOnFlight
 * instead, and PowerUpEnergyPool listens for both to take the object back.
 */
using UnityEngine;
using System;
using System.Linq;

public class PowerUpEnergyBehavior : MonoBehaviour
{
    #region Events
    public event EventHandler<EventArgs> ReachedBar;
    public event EventHandler<EventArgs> CompletelyAbsorbed;
    public event EventHandler<EventArgs> DestroyedOnFlight;
    #endregion

    #region Variables
    private float mSpeed = 3;

    private Vector3 mDestination;
    private bool mRotating;
    private bool mTranslating;

    private CurveAnimator[] mCurveAnimation;
    private tk2dSprite mSprite;
    #endregion

    /// <summary>
    /// Stored by Activate for listeners to read. Nothing in this class uses it.
    /// </summary>
    public float BarScale { get; private set; }

    #region Unity Methods
    void Awake()
    {
        mCurveAnimation = GetComponents<CurveAnimator>();
        mSprite = GetComponent<tk2dSprite>();

        // Only the first CurveAnimator's finish is observed, and the object needs at least one
        // CurveAnimator or this index fails in Awake.
        mCurveAnimation[0].AnimationFinished += HandleAnimationFinished;
    }

    void HandleAnimationFinished(object sender, CurveAnimationState state)
    {
        ResetObject();
        if (this.CompletelyAbsorbed != null)
        {
            this.CompletelyAbsorbed(this, EventArgs.Empty);
        }
    }

    public void DestroyOnFlight()
    {
        ResetObject();
        if (DestroyedOnFlight != null)
        {
            DestroyedOnFlight(this, EventArgs.Empty);
        }
    }

    private void ResetObject()
    {
        mCurveAnimation.ForEach(delegate(CurveAnimator curveAnim)
        {
            curveAnim.Stop();
        });

        // Restores full alpha and unit scale, which the curve animations may have changed.
        mSprite.color = new Color(mSprite.color.r, mSprite.color.g, mSprite.color.b, 1);
        mSprite.scale = Vector3.one;
    }

    public void Activate(Vector3 from, Vector3 to, float barScale)
    {
        transform.position = from;
        mDestination = to;
        mRotating = true;
        mTranslating = true;
        BarScale = barScale;
    }

    void Update()
    {
        if (mTranslating)
        {
            Vector3 diff = mDestination - transform.position;
            Vector3 dir = diff.normalized;
            Vector3 distanceToMove = dir * (mSpeed * Time.deltaTime);
            // Clamps the step so the pickup never overshoots. With speed 3 and deltaTime 0.1 the
            // step is 0.3, but if only 0.2 remains it moves exactly 0.2.
            Vector3 movement = distanceToMove.magnitude > diff.magnitude ? diff : distanceToMove;
            transform.Translate(movement, Space.World);

            // Arrival is tested on squared distance with a tolerance of 0.0001.
            if (Util.Aproximate((mDestination - transform.position).sqrMagnitude, 0, 0.0001f))
            {
                mTranslating = false;
                mCurveAnimation.ForEach(delegate(CurveAnimator curveAnim)
                {
                    curveAnim.Play();
                });
                if (this.ReachedBar != null)
                {
                    this.ReachedBar(this, EventArgs.Empty);
                    // The collection sound plays only when ReachedBar has a subscriber.
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.OnFireEnergyCollected.ToString(), false, false, 0.9f, 1.1f);
                }
            }
        }

        if (mRotating)
        {
            // Spins around the local forward axis at 15 per second, scaled by frame time.
            transform.RotateAroundLocal(Vector3.forward, 15 * Time.deltaTime);
        }
    }
    #endregion
}
