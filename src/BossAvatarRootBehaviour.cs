/*
 * Shows a boss portrait panel that opens with a scale animation when a boss enters, plays a hit
 * pose with a red flash and shrinks the life bar on each hit, and closes when life reaches zero.
 * Start caches the child components, hides the whole hierarchy and subscribes to the end of the
 * closing animation. The encounter flag decides what runs: entry events only act when no encounter
 * is on, hit events only while one is. The closing handler clears the flag and restores scales for
 * the next boss.
 */
using System;
using UnityEngine;

public class BossAvatarRootBehaviour : MonoBehaviour
{
    /// <summary>
    /// Joins the per-boss animation base name and the state name, so base "B" with state Hit plays
    /// "B_Hit".
    /// </summary>
    private readonly string BOSS_STATE_SEPARATOR = "_";
    public GameObject AvatarObj;
    public GameObject LifeObj;
    public GameObject NameObj;
    public GameObject BGDefaultObj;
    public GameObject BGImmortalObj;
    
    private tk2dSprite mLifeSprite;
    private tk2dAnimatedSprite mAvatarAnimatedSprite;
    private tk2dTextMesh mNameText;
    
    private string mAnimationName = string.Empty;
    /// <summary>
    /// Single-element target arrays for the animation manager, built once in Start and reused by
    /// every activation.
    /// </summary>
    private object[] mGameobjectArray;
    private object[] mSpriteArray;
    private bool mIsBossEncounterHappening = false;
    /// <summary>
    /// Pending delayed return to Idle; it is stopped before a new one is scheduled and when the
    /// object is destroyed.
    /// </summary>
    private Coroutine mCurrentAvatarCoroutine;
    /// <summary>
    /// Copied from the boss on entry; while set, PlayAnim ignores the requested state.
    /// </summary>
    private bool mImmortal;
	
    #region animations
    /// <summary>
    /// Starts squashed to (0.05, 0), grows tall and thin to a height of 1.2, settles at 1, then
    /// widens past full to 1.2 and settles at (1, 1), keyed at 0.2, 0.25, 0.35 and 0.4.
    /// </summary>
    private NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation mOpeningAnimation =
        new NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation(new float[] { 0.2f, 0.25f, 0.35f, 0.4f },
                                                                        new ValueType[] { new Vector3(0.05f, 1.2f, 1f),
                                                                                          new Vector3(0.05f, 1f, 1f),
                                                                                          new Vector3(1.2f, 1f, 1f),
                                                                                          new Vector3(1f, 1f, 1f)},
                                                                        new Vector3(0.05f, 0f, 1f));
    
    /// <summary>
    /// Tints the avatar sprite reddish at 0.05 and returns it to white at 0.1.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dSpriteColorAnimation mHitAnimation =
        new NewCodeAnimationManager.NewTk2dSpriteColorAnimation(new float[] { 0.05f, 0.1f},
                                                                new ValueType[] { new Color(1f, 0.5f, 0.5f, 1f),
                                                                                  Color.white },
                                                                Color.white);
    
    /// <summary>
    /// The reverse of the opening: from full size it narrows to a width of 0.05, then collapses the
    /// height to 0.
    /// </summary>
    private NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation mClosingAnimation =
        new NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation(new float[] { 0.2f, 0.4f },
                                                                        new ValueType[] { new Vector3(0.05f, 1f, 1f),
                                                                                          new Vector3(0.05f, 0f, 1f) },
                                                                        Vector3.one);
    #endregion
	
    #region Monobehaviour
    private void Start()
    {
        mAvatarAnimatedSprite = AvatarObj.GetComponent<tk2dAnimatedSprite>();
        mLifeSprite = LifeObj.GetComponent<tk2dSprite>();
        mNameText = NameObj.GetComponent<tk2dTextMesh>();
        // The panel stays hidden until a boss enters.
        gameObject.SetActiveRecursively(false);
        mGameobjectArray = new object[] { gameObject };
        mSpriteArray = new object[] { mAvatarAnimatedSprite };
        mClosingAnimation.AnimationEnded += HandleClosingAnimationEnded;
    }
	
    private void OnDestroy()
    {
        // Stops the pending Idle callback so it cannot fire on a destroyed object.
        if (mCurrentAvatarCoroutine != null)
        {
            AsyncManager.Stop(mCurrentAvatarCoroutine);
            mCurrentAvatarCoroutine = null;
        }
    }
    #endregion
    #region animations ended handlers
    private void HandleClosingAnimationEnded(object sender,
                                             NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        mIsBossEncounterHappening = false;
        gameObject.SetActiveRecursively(false);
        // Closing leaves the root at (0.05, 0, 1) and the life bar partly drained, so both are
        // reset to full size before the next encounter.
        mLifeSprite.scale = transform.localScale = Vector3.one;
    }
    #endregion
    #region events
    public void HandleBossEnteredBattlefield(object sender, AbstractBoss.BossEnteredBattlefieldEventArgs e)
    {
        // A second entry event during an encounter is ignored and does not reset the panel.
        if (!mIsBossEncounterHappening)
        {
            mIsBossEncounterHappening = true;
            mImmortal = e.Boss.Immortal;
            gameObject.SetActiveRecursively(true);
            // Immortal bosses hide the life bar and default background and show the immortal
            // background instead.
            LifeObj.SetActive(!e.Boss.Immortal);
            BGDefaultObj.SetActive(!e.Boss.Immortal);
            BGImmortalObj.SetActive(e.Boss.Immortal);
            // The name and the animation base are looked up by the sender's runtime type.
            mNameText.text = Strings.BOSSES_NAMES[sender.GetType()];
            // tk2d text meshes only show a new text after Commit.
            mNameText.Commit();
            mAnimationName = Constantes.BOSSES_ANIMATION_NAMES[sender.GetType()];
            PlayAnim(eBossAvatarStates.Idle);
            NewCodeAnimationManager.Instance.
                ActivateAnimation(mOpeningAnimation, mGameobjectArray, false, false);
        }
    }
    
    public void HandleBossHit(object sender, AbstractBoss.BossHitEventArgs e)
    {
        if (mIsBossEncounterHappening)
        {
            PlayAnim(eBossAvatarStates.Hit);
            // Life at or below zero, within 0.001, closes the panel. The hit pose still plays, but
            // no Idle timer starts and the life bar is left unchanged.
            if (Util.Compare(e.NewLifeValue, 0f, 0.001f) <= 0)
            {              
                NewCodeAnimationManager.Instance.
                    ActivateAnimation(mClosingAnimation, mGameobjectArray, false, false);
            }
            else
            {
                // Each new hit replaces the earlier timer, so rapid hits hold the hit pose until
                // 0.5 s after the latest one.
                if (mCurrentAvatarCoroutine != null)
                {
                    AsyncManager.Stop(mCurrentAvatarCoroutine);
                }
                mCurrentAvatarCoroutine = 
                    AsyncManager.ExecuteAction(this, 0.5f, delegate
                                                            {
                                                                PlayAnim(eBossAvatarStates.Idle);
                                                            });
                NewCodeAnimationManager.Instance.
                    ActivateAnimation(mHitAnimation, mSpriteArray, true, false);
                // Sets the bar width to the remaining life fraction, so 30 of 120 gives an x-scale
                // of 0.25.
                mLifeSprite.scale = new Vector3(e.NewLifeValue / e.TotalLifeValue, 1f, 1f);
            }
        }
    } 
    private void PlayAnim(eBossAvatarStates bossState)
    {
        if (mImmortal)
        {
            // Immortal bosses always play the Immortal clip, whatever state was asked for.
            mAvatarAnimatedSprite.Play(mAnimationName + BOSS_STATE_SEPARATOR + eBossAvatarStates.Immortal.ToString());
        }
        else
        {
            mAvatarAnimatedSprite.Play(mAnimationName + BOSS_STATE_SEPARATOR + bossState.ToString());
        }
    }
    public void OnSpinningMissionIsActive()
    {
        // Moves the panel down by a fixed offset, and repeated calls add up.
        transform.position = 
            new Vector3(transform.position.x, transform.position.y - 0.1819343f, transform.position.z);
    }
    #endregion
	
    #region Auxs
    private enum eBossAvatarStates
    {
        Idle,
        Hit,
        Immortal
    }
    #endregion
}
