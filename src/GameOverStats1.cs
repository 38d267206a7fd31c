/*
 * Runs a post-match results screen in two phases. It first animates the match's XP into a level
 * bar and handles any level-ups, then passes score and currency tallies to a GameOverStats2 helper
 * and enables the buttons. SetValues loads the persisted level and XP and starts the step
 * sequence. Update then advances that sequence each frame through the private UpdateSteps enum. A
 * level-up pauses the fill until the level-up animation's end event resumes it. Player level, XP
 * and currencies are kept in PersistenceManager and are read and written directly throughout.
 */
using static Enums;
using GameEvents;
using System;
using System.Collections.Generic;
using UnityEngine;
using static Unlockables;

public class GameOverStats1 : IInputReceivable
{
    #region Constants
    private const float TOTAL_BAR_DURATION = 2.0f;
    #endregion

    #region Unity Variables
    public GameObject XPObj;
    public GameObject LevelObj;
    public GameObject NextLevelLabel;
    public GameObject RewardName;
    public GameObject RewardObj;
    public GameObject LevelUpStuffRootObj;
    public GameObject RewardBase;
    public GameObject MaxLevelRogers;
    public GameObject XPBarBrilhoObj;
    public GameObject PatentAndNameObj;
    public GameObject NextButtonObj;
    public GameObject LevelUpNowBtnRoot;
    public GameObject LevelUpNowPriceObj;
    public GameObject ScoreObj;
    public GameObject MultiplierObj;
    public GameObject MatchCurrencyObj;
    public GameObject NewRecordRootObj;
    public GameObject ScoreParticle;
    public GameObject MultiplierTextObj;
    public GameObject CurrentBestTextObj;
    public GameObject FeedbackMatchCurrency;
    public GameObject ReviewStuffRootObj;
    public GameObject MatchDiamondsObj;
    public GameObject FeedbackMatchDiamonds;
    #endregion

    #region Attributes
    /// <summary>
    /// -1 is the max-level sentinel written by RecalculateNextLevelXP. Bar sizing, the reward
    /// preview and the XP fill all branch on it, so a real threshold can never be -1.
    /// </summary>
    private float mNextLevelXP = -1;
    /// <summary>
    /// Per-tick increments set by RecalculateXPBarStep: 1% of the level's XP every 0.02 s, so an
    /// empty-to-full fill takes 100 ticks, which is two seconds.
    /// </summary>
    private float mBarStep, mXPStep, mStepDuration;

    private bool mInterstitialAlreadyReturned = true;

    /// <summary>
    /// Starts at NotStartedYet, the enum's zero value, so the first parameterless SwitchUpdateStep
    /// moves the screen to WaitingLayerMovement.
    /// </summary>
    private UpdateSteps mCurrentUpdateStep;
    /// <summary>
    /// mMatchXP is the XP still to pour into the bar and drops to zero as Update ticks. mPlayerXP
    /// is progress within the current level and is written back to PlayerXP only when mMatchXP
    /// reaches zero.
    /// </summary>
    private float mMatchXP, mPlayerXP;
    private int mMatchScore, mMatchCurrency, mWave;

    private PlayerLevelConfigs mPlayerLevelConfigs;

    /// <summary>
    /// Full bar width, read once in Awake from the authored sprite, so the bar must be laid out at
    /// full width in the scene.
    /// </summary>
    private float mXPBarMaxSize;
    private tk2dSlicedSprite mXPBarSlicedSprite;
    private tk2dTextMesh mLevelObjTextMesh, mRewardNameTextMesh;
    private tk2dAnimatedSprite mRewardAnimatedSprite;
    private tk2dSprite mXPBarBrilhoSprite;
    private ParticleSystem mXPBarParticle;

    /// <summary>
    /// One timer shared by the waiting delay and the XP ticks. Every SwitchUpdateStep resets it, so
    /// leftover time does not carry into the next step.
    /// </summary>
    private float mElapsed;
    private Vector3 mOriginalLevelScale;
    /// <summary>
    /// Set by OnLayerEffectFinished. WaitingLayerMovement does not start counting until it is true.
    /// </summary>
    private bool mFinishedLayerEffect;

    /// <summary>
    /// The animated colour is white and the idle colour is whatever the bar sprite had in Awake.
    /// Both feed the turn-on and turn-off colour animations.
    /// </summary>
    private Color mXpBarAnimatedColor, mXPBarIdleColor;

    /// <summary>
    /// Character widths and the authored text's width are both captured in Awake. They let
    /// Util.FormatTk2dText fit a reward name into the same line length as the placeholder text.
    /// </summary>
    private Dictionary<char, float> mRewardNameCharsDic;
    private float mRewardNameMaxLineLength;

    private bool mAlreadyInitializedNextScreen = false;
    /// <summary>
    /// Set on any level-up during this screen, and it keeps the level-up-now offer hidden
    /// afterwards.
    /// </summary>
    private bool mAlreadyLeveledUp = false;

    /// <summary>
    /// Fades the glow's alpha from 1 to 0 over 0.25 s when leaving UpdatingXP. The fade-in below is
    /// its reverse and plays when entering UpdatingXP.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mXPBrilhoFadeOutAnim =
        new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 0.25f },
                                                                new System.ValueType[] { 1f, 0f },
                                                                1f);

    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mXPBrilhoFadeInAnim =
        new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 0.25f },
                                                                new System.ValueType[] { 0f, 1f },
                                                                0f);

    /// <summary>
    /// Pop-in for the level-up-now button's children: scale goes from 0 to 1.3 by 0.2 s, then
    /// settles to 1 at 0.25 s.
    /// </summary>
    private NewCodeAnimationManager.NewGameobjectAbsoluteScaleAnimation mLevelUpNowBtnSpriteScaleAnim =
        new NewCodeAnimationManager.NewGameobjectAbsoluteScaleAnimation(new float[] { 0f, 0.2f, 0.25f },
                                                                        new System.ValueType[] { Vector3.zero, Vector3.one * 1.3f, Vector3.one },
                                                                        Vector3.zero);

    private NewCodeAnimationManager.NewTk2dSpriteColorAnimation mXPBarTurnOnAnim,
                                                                mXPBarTurnOffAnim;

    private GameOverStats2 mMatchStatistics;

    /// <summary>
    /// Each of the two popups is offered at most once per instance of this screen, since neither
    /// flag is ever cleared.
    /// </summary>
    private bool mAlreadyShowedVideoPopUp = false;
    /// <summary>
    /// Gates HandleVideoFinished: only while this is true does a finished video chain into another
    /// offer or on to ButtonNextAction. The insufficient-diamonds path clears it.
    /// </summary>
    private bool mCallingVideosMode = true;

    private bool mAlreadyShowedReviewPopUp = false;

    private List<SetValueBehaviour> mDetectedSetValueBehaviours;
    #endregion

    #region Mono Methods
    /// <summary>
    /// Caches components and builds the bar's colour animations before anything else runs. These
    /// animations are built here rather than at the field because they need the bar's authored idle
    /// colour.
    /// </summary>
    private void Awake()
    {
        mXPBarSlicedSprite = XPObj.GetComponent<tk2dSlicedSprite>();

        mLevelObjTextMesh = LevelObj.GetComponent<tk2dTextMesh>();
        mRewardAnimatedSprite = RewardObj.GetComponent<tk2dAnimatedSprite>();
        mRewardNameTextMesh = RewardName.GetComponent<tk2dTextMesh>();

        mXPBarBrilhoSprite = XPBarBrilhoObj.GetComponent<tk2dSprite>();
        mXPBarParticle = XPBarBrilhoObj.GetComponentInChildren<ParticleSystem>();

        mXPBarMaxSize = XPObj.GetComponent<tk2dSlicedSprite>().dimensions.x;

        mOriginalLevelScale = mLevelObjTextMesh.scale;

        // This subscription is the only way WaitingLevelUpAnim is left, so without it the fill
        // would stop after the first level-up.
        LevelUpStuffRootObj.GetComponent<LevelUpAnimationManager>().LevelUpAnimationEnded += HandleLevelUpAnimationEnded;

        mXpBarAnimatedColor = Color.white;
        mXPBarIdleColor = mXPBarSlicedSprite.color;

        mXPBarTurnOffAnim = new NewCodeAnimationManager.NewTk2dSpriteColorAnimation(new float[] { 0f, 0.25f },
                                                                                    new System.ValueType[] { mXpBarAnimatedColor, mXPBarIdleColor },
                                                                                    mXpBarAnimatedColor);

        mXPBarTurnOnAnim = new NewCodeAnimationManager.NewTk2dSpriteColorAnimation(new float[] { 0f, 0.25f },
                                                                                   new System.ValueType[] { mXPBarIdleColor, mXpBarAnimatedColor },
                                                                                   mXPBarIdleColor);

        mRewardNameCharsDic = Util.CreateCharactersLengthDictionary(mRewardNameTextMesh);
        // Measures the placeholder text in the scene, which sets the maximum line width for
        // wrapped reward names.
        mRewardNameMaxLineLength = mRewardNameTextMesh.GetEstimatedMeshBoundsForString(mRewardNameTextMesh.text).size.x;

        LevelUpNowBtnRoot.SetActive(false);

        mAlreadyInitializedNextScreen = false;

        mMatchStatistics = new GameOverStats2(ScoreObj,
                                              MultiplierObj,
                                              MatchCurrencyObj,
                                              NewRecordRootObj,
                                              ScoreParticle,
                                              MultiplierTextObj,
                                              CurrentBestTextObj,
                                              FeedbackMatchCurrency,
                                              ReviewStuffRootObj,
                                              MatchDiamondsObj, 
                                              FeedbackMatchDiamonds);

        // Collected once, so behaviours added under this object later are not included in
        // UpdateValues.
        mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());
    }

    /// <summary>
    /// Refreshes each collected SetValueBehaviour. It is called after a level purchase, after a
    /// successful video and when the layer starts appearing, so the displayed values follow the
    /// persisted ones.
    /// </summary>
    private void UpdateValues()
    {
        mDetectedSetValueBehaviours.ForEach(setValueBehav =>
            {
                setValueBehav.UpdateValue();
            });
    }

    private void UpdatePatentAndName()
    {
        PatentAndNameObj.GetComponent<LoadGamecenterName>().UpdatePatentAndName();
    }

    /// <summary>
    /// Fires when the level-up animation ends. It resumes the fill with the XP left after the
    /// level-up, hides the level-up UI and shows the reward preview for the level that is now next.
    /// </summary>
    private void HandleLevelUpAnimationEnded(object sender, EventArgs e)
    {
        SwitchUpdateStep(UpdateSteps.UpdatingXP);
        Util.SetarAtivacaoRecursivamente(LevelUpStuffRootObj, false);
        ConfigurateNextLevelReward();
    }

    /// <summary>
    /// The price scales with the missing share of the level, rounded to whole percent. With 300 of
    /// 1000 XP, 1 - 0.3 = 0.7 gives 70, which is multiplied by PRICE_PER_1_PERCENT_XP; this only
    /// makes sense while mNextLevelXP is a real threshold.
    /// </summary>
    private int GetLevelUpNowPrice()
    {
        int percentageOfMissingXpTolve = Mathf.RoundToInt((1 - (mPlayerXP / mNextLevelXP)) * 100);
        return percentageOfMissingXpTolve * Constantes.Prices.HardCurrency.PRICE_PER_1_PERCENT_XP;
    }
    #endregion

    #region Overriden Methods
    /// <summary>
    /// Registers handlers by button name, and only the second delegate of each does any work. Most
    /// buttons first call the helper's OnMotherLayerButtonPressed while statistics are still
    /// animating, so the press reaches it too. The touch area and the review buttons go straight to
    /// their targets.
    /// </summary>
    protected override void OnDidStart()
    {
        RegisterButtonAction("LevelUpNowBtn", delegate { }, delegate
        {
            if (mCurrentUpdateStep == UpdateSteps.UpdatingMatchStatistics)
            {
                mMatchStatistics.OnMotherLayerButtonPressed();
            }

            ButtonLevelUpNowAction();
        });

        RegisterButtonAction("BotaoNext", delegate { }, delegate
        {
            if (mCurrentUpdateStep == UpdateSteps.UpdatingMatchStatistics)
            {
                mMatchStatistics.OnMotherLayerButtonPressed();
            }

            SoundEffectsPlayer.Instance.Play(eSoundEffects.ButtonPress.ToString());
            ButtonNextAction();
        });

        RegisterButtonAction("BotaoSettings", delegate { }, delegate
        {
            if (mCurrentUpdateStep == UpdateSteps.UpdatingMatchStatistics)
            {
                mMatchStatistics.OnMotherLayerButtonPressed();
            }

            SoundEffectsPlayer.Instance.Play(eSoundEffects.ButtonPress.ToString());
            LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.Settings, true);
        });

        RegisterButtonAction("LevelUpTouchArea", delegate { }, delegate
        {
            LevelUpStuffRootObj.GetComponent<LevelUpAnimationManager>().OnLevelUpAreaTouched();
        });

        RegisterButtonAction("MoreCoinsBtn", delegate { }, delegate
            {
                if (mCurrentUpdateStep == UpdateSteps.UpdatingMatchStatistics)
                {
                    mMatchStatistics.OnMotherLayerButtonPressed();
                }

                ButtonMoreCoinsAction();
            });

        RegisterButtonAction("BtnReview", delegate { }, delegate
            {
                mMatchStatistics.BtnReviewAction();
            });

        RegisterButtonAction("BtnCloseReview", delegate { }, delegate
            {
                mMatchStatistics.BtnCloseReviewAction();
            });

        // The level-up UI starts hidden and is shown only by OnLevelUp.
        Util.SetarAtivacaoRecursivamente(LevelUpStuffRootObj, false);
    }

    private void ButtonMoreCoinsAction()
    {
        LayerOpener.OpenInAppStore("GameOverStats_MoreCurrencyBtn");
    }

    /// <summary>
    /// With enough diamonds, it charges the price and sets the remaining match XP to the gap plus
    /// 3. For example, 300 of 1000 gives 703, so the fill crosses the threshold, takes the normal
    /// level-up path and has 3 XP left over. The logged NextLevel is the stored level plus 2, since
    /// stored levels are zero-based and the display adds one.
    /// </summary>
    private void ButtonLevelUpNowAction()
    {
        if (PersistenceManager.Instance.GetInt("HardCurrency") >= GetLevelUpNowPrice())
        {
            string flurryEvent = "BoughtLevel";
            Dictionary<string, string> flurryParams = new Dictionary<string, string>();
            flurryParams.Add("NextLevel", (PersistenceManager.Instance.GetInt("PlayerLevel") + 2).ToString());
            flurryParams.Add("PercentXPBought", Mathf.RoundToInt((1 - (mPlayerXP / mNextLevelXP)) * 100).ToString());
            flurryParams.Add("PricePaid", GetLevelUpNowPrice().ToString());
            FlurryMultiplatformWrapper.LogEventWithParameters(flurryEvent, flurryParams, false);

            SoundEffectsPlayer.Instance.Play(eSoundEffects.PurchaseSuccessful.ToString());
            // The price is recomputed from the same mPlayerXP, so it equals the amount that was
            // checked and logged.
            PersistenceManager.Instance.DecInt("HardCurrency", GetLevelUpNowPrice());
            mMatchXP = mNextLevelXP - mPlayerXP + 3;
            // Restarts the fill from whatever step the screen had reached, which replays the bar's
            // turn-on effects.
            SwitchUpdateStep(UpdateSteps.UpdatingXP);
            LevelUpNowBtnRoot.SetActive(false);

            UpdateValues();
        }
        else
        {
            // Clearing this means a video that finishes from now on does not chain into the
            // next-screen flow in HandleVideoFinished.
            mCallingVideosMode = false;
            SoundEffectsPlayer.Instance.Play(eSoundEffects.PurchaseDenied.ToString());
            DefaultPopUpsCaller.CallInsufDiamonds("GameOverStats_InsufDiamonds_LevelUpNow");
        }
    }

    /// <summary>
    /// Chooses among three exits in order: a one-time video offer when enabled and a video is
    /// available, then a one-time review popup, then the upgrades store. Declining the video
    /// re-enters with justShowedVideo set, which skips the review popup and goes to the store.
    /// Review choices re-enter with tryWatchVideo false and, with the review flag now set, also
    /// reach the store.
    /// </summary>
    private void ButtonNextAction(bool tryWatchVideo = true, bool justShowedVideo = false)
    {
        if (tryWatchVideo &&
            !mAlreadyShowedVideoPopUp &&
            PersistenceManager.Instance.GetInt("VideoPopupDisabledForever") == 0 &&
            PersistenceManager.Instance.GetInt("VideoPopupEnabled") == 1 &&
            AdsMediator.Instance.IsVideoAvailable())
        {
            mCallingVideosMode = true;
            mAlreadyShowedVideoPopUp = true;
            // Only a declined offer continues here. An accepted one continues from
            // HandleVideoFinished once the video ends.
            DefaultPopUpsCaller.CallVideoPopUp((answer) =>
            {
                if (!answer)
                {
                    ButtonNextAction(answer, true);
                }
            });
        }
        else if (!justShowedVideo && !mAlreadyShowedReviewPopUp && ReviewManager.IsReviewPopUpActive())
        {
            mAlreadyShowedReviewPopUp = true;
            ReviewPopUp reviewPopUp = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.ReviewPopUp, true, null, false).GetComponent<ReviewPopUp>();
            // The first option does nothing and leaves the screen in place. The other two move on
            // to the store.
            reviewPopUp.SetOptionsActions(() => { }, () => ButtonNextAction(false, false), () => ButtonNextAction(false, false));
        }
        else
        {
            LayerOpener.OpenUpgradesStore();
        }
    }

    /// <summary>
    /// Puts the glow at the bar's x plus the bar's current measured width and keeps the glow's y
    /// and z. Run it after each width change so the glow follows the fill.
    /// </summary>
    private void ReconfigXPBarBrilhoPositioning()
    {
        XPBarBrilhoObj.transform.position = new Vector3(mXPBarSlicedSprite.transform.position.x +
                                                         mXPBarSlicedSprite.gameObject.GetSize(false, false).x,
                                                        XPBarBrilhoObj.transform.position.y,
                                                        XPBarBrilhoObj.transform.position.z);
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Entry point for a new result. It reports and refills completed missions, moves the persisted
    /// uncommitted XP into mMatchXP and reads the level and XP. It then sizes the bar, enters
    /// WaitingLayerMovement and hands score, currency and diamonds to the statistics helper.
    /// </summary>
    public void SetValues(int matchScore,
                          int matchXP,
                          int matchCurrency,
                          int matchDiamonds,
                          int wave,
                          PlayerLevelConfigs playerlevelConfigs)
    {
        // Missions completed in the match are reported and replaced by index before any XP is
        // shown.
        for (int i = 0; i < MissionManager.Instance.GetCurrentMissions().Length; i++)
        {
            if (MissionManager.Instance.GetCurrentMissions()[i].Complete)
            {
                MissionManager.Instance.OnMissionCompleted(i);
                MissionManager.Instance.RefillMission(i);
            }
        }

        mMatchScore = matchScore;
        // The uncommitted pool is zeroed as soon as it is read, so a repeated call does not apply
        // the same XP twice.
        mMatchXP = PersistenceManager.Instance.GetInt("UncommitedPlayerXP");
        PersistenceManager.Instance.SetInt("UncommitedPlayerXP", 0);

        mMatchCurrency = matchCurrency;

        mWave = wave;

        mPlayerLevelConfigs = playerlevelConfigs;

        mPlayerXP = PersistenceManager.Instance.GetInt("PlayerXP");

        RecalculateNextLevelXP();

        // At level 0 with enough match XP, the XP is raised to at least the first threshold so the
        // first level-up always happens. With a 500 threshold, 120 match XP becomes 500, while 800
        // stays 800.
        if (PersistenceManager.Instance.GetInt("PlayerLevel") == 0 && mMatchXP >= Constantes.MIN_XP_FORCE_LEVEL_UP_TO_LEVEL_02)
        {
            mMatchXP = Mathf.Max(mMatchXP, mNextLevelXP);
        }

        // On the first call the step is NotStartedYet, so this moves to WaitingLayerMovement.
        SwitchUpdateStep();
        mElapsed = 0;

        UpdateLevelText();
        UpdateValues();

        mFinishedLayerEffect = false;

        // The bar is full at max level and proportional otherwise: 250 of 1000 XP on a 400-wide
        // bar gives a width of 100.
        if (mNextLevelXP == -1)
        {
            mXPBarSlicedSprite.dimensions = new Vector2(mXPBarMaxSize,
                                                        mXPBarSlicedSprite.dimensions.y);
        }
        else
        {
            mXPBarSlicedSprite.dimensions = new Vector2(mPlayerXP / mNextLevelXP * mXPBarMaxSize,
                                                        mXPBarSlicedSprite.dimensions.y);
        }

        ReconfigXPBarBrilhoPositioning();

        ConfigurateNextLevelReward();
        RecalculateXPBarStep();

        mMatchStatistics.SetValues(mMatchScore,
                                   mMatchCurrency,
                                   matchDiamonds,
                                   mWave,
                                   mPlayerLevelConfigs);
    }

    /// <summary>
    /// Sets 1% of the bar width and 1% of the level's XP per 0.02 s tick. It must run again
    /// whenever mNextLevelXP changes, as it does after each level-up.
    /// </summary>
    private void RecalculateXPBarStep()
    {
        mBarStep = 0.01f * mXPBarMaxSize;
        mXPStep = 0.01f * mNextLevelXP;
        mStepDuration = 0.02f;
    }

    /// <summary>
    /// Previews the next level's weaponry unlock, or shows the max-level art at max level or when
    /// the lookup finds no weaponry. The level index is the stored level plus one, which is the
    /// index OnLevelUp reads after the level is incremented.
    /// </summary>
    private void ConfigurateNextLevelReward()
    {
        if (mNextLevelXP == -1)
        {
            RewardBase.SetActive(false);
            MaxLevelRogers.SetActive(true);
        }
        else
        {
            int newLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
            AbstractUnlockable[] unlockableFeatures =
                LevelRewardManager.Instance.GetUnlockableFeatures(newLevel).
                                            Select((featureType) => Unlockables.Instance.GetUnlockable(featureType)).
                                            ToArray();

            AbstractUnlockable unlockableReward =
                unlockableFeatures.First((feature) => feature.UnlockableType == eUnlockableType.Weaponry);

            if (unlockableReward != null)
            {
                MaxLevelRogers.SetActive(false);
                RewardBase.SetActive(true);

                mRewardNameTextMesh.text = Util.FormatTk2dText(mRewardNameTextMesh,
                                                                       mRewardNameMaxLineLength,
                                                                       unlockableReward.Name.ToUpper(),
                                                                       mRewardNameCharsDic);
                mRewardNameTextMesh.Commit();
                // The animation clip is chosen by the reward's runtime type name.
                mRewardAnimatedSprite.Play(unlockableReward.GetType().ToString());
            }
            else
            {
                RewardBase.SetActive(false);
                MaxLevelRogers.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The stored level indexes PlayerLevels, and each entry except the last gives the XP to the
    /// next level. With 10 entries, levels 0 to 8 get a threshold and level 9 gets -1.
    /// </summary>
    private void RecalculateNextLevelXP()
    {
        if (PersistenceManager.Instance.GetInt("PlayerLevel") < mPlayerLevelConfigs.PlayerLevels.Length - 1)
        {
            mNextLevelXP = mPlayerLevelConfigs.PlayerLevels[PersistenceManager.Instance.GetInt("PlayerLevel")].XPToNextLevel;
        }
        else
        {
            mNextLevelXP = -1;
        }
    }

    /// <summary>
    /// Step machine run each frame. WaitingLevelUpAnim and Finished have no case, so nothing moves
    /// in them until an outside call switches the step.
    /// </summary>
    private void Update()
    {
        switch (mCurrentUpdateStep)
        {
            // Waits for the layer's transition to finish, then 0.25 s more, before the XP fill
            // starts.
            case UpdateSteps.WaitingLayerMovement:
                if (mFinishedLayerEffect)
                {
                    mElapsed += Time.deltaTime;
                    if (mElapsed >= 0.25f)
                    {
                        SwitchUpdateStep();
                    }
                }
                break;
            case UpdateSteps.UpdatingXP:
                // At max level there is nothing to fill, so the bar is drawn full and the step
                // moves on at once.
                if (mNextLevelXP == -1)
                {
                    mXPBarSlicedSprite.dimensions = new Vector2(mXPBarMaxSize,
                                                                mXPBarSlicedSprite.dimensions.y);
                    SwitchUpdateStep();
                }
                else
                {
                    mElapsed += Time.deltaTime;

                    // At most one tick runs per frame and the leftover time is kept. Below 50
                    // frames per second the fill therefore takes longer than two seconds per bar.
                    if (mElapsed >= mStepDuration)
                    {
                        mElapsed -= mStepDuration;

                        // Moves at most one step of XP, and less on the final tick, so mMatchXP
                        // lands exactly on zero.
                        float toAdd = Mathf.Min(mMatchXP, mXPStep);
                        mMatchXP -= toAdd;
                        mPlayerXP += toAdd;

                        // On a level-up, the overflow is kept and the reward for the level being
                        // reached is unlocked before the stored level is incremented. The
                        // threshold and step are then recalculated for the new level.
                        if (mPlayerXP >= mNextLevelXP)
                        {
                            mPlayerXP -= mNextLevelXP;

                            LevelRewardManager.Instance.UnlockReward(PersistenceManager.Instance.GetInt("PlayerLevel") + 1, false);
                            PersistenceManager.Instance.IncInt("PlayerLevel", 1);
                            OnLevelUp();

                            mAlreadyLeveledUp = true;

                            RecalculateNextLevelXP();
                            RecalculateXPBarStep();
                            // Leftover match XP at or above the new threshold is cut to a random
                            // 70-95% of it: with a threshold of 1200, 1500 becomes a value from
                            // 840 to 1140. At max level the threshold is -1, and the cast
                            // truncates -0.7 to -0.95 down to 0, leaving no XP.
                            if (mMatchXP >= mNextLevelXP)
                            {
                                mMatchXP = (int)((mNextLevelXP) * UnityEngine.Random.Range(0.7f, 0.95f));
                            }

                            // Pauses the fill until HandleLevelUpAnimationEnded switches back,
                            // with the bar drawn full in the meantime.
                            SwitchUpdateStep(UpdateSteps.WaitingLevelUpAnim);

                            mXPBarSlicedSprite.dimensions = new Vector2(mXPBarMaxSize,
                                                                        mXPBarSlicedSprite.dimensions.y);
                        }
                        else
                        {
                            // Once the fill is done, the whole XP is saved, the level-up-now offer
                            // may be shown, and the step leaves UpdatingXP for DummyState.
                            if (mMatchXP == 0)
                            {
                                PersistenceManager.Instance.SetInt("PlayerXP", (int)mPlayerXP);

                                // The offer appears only if progress is at least
                                // MINIMUM_PERCENT_TO_ACTIVATE_LEVEL_PURCHASE of the threshold
                                // (within 0.001), the player is below max level and no level-up
                                // has happened on this screen.
                                if ((mPlayerXP / mNextLevelXP).Compare(Constantes.MINIMUM_PERCENT_TO_ACTIVATE_LEVEL_PURCHASE, 0.001f) >= 0 && mNextLevelXP != -1 && !mAlreadyLeveledUp)
                                {
                                    LevelUpNowBtnRoot.SetActive(true);
                                    LevelUpNowPriceObj.GetComponent<tk2dTextMesh>().text = GetLevelUpNowPrice().ToString();
                                    List<object> objList = new List<object>();
                                    LevelUpNowBtnRoot.transform.GetChildren().
                                                      Select((transf) => transf.gameObject).
                                                      ForEach((obj) => objList.Add(obj));

                                    NewCodeAnimationManager.Instance.ActivateAnimation(mLevelUpNowBtnSpriteScaleAnim,
                                                                                       objList.ToArray(),
                                                                                       false,
                                                                                       false);
                                }

                                SwitchUpdateStep();
                            }

                            // The bar is also redrawn on the final tick, so it ends on the saved
                            // XP.
                            mXPBarSlicedSprite.dimensions = new Vector2(mPlayerXP / mNextLevelXP * mXPBarMaxSize,
                                                                        mXPBarSlicedSprite.dimensions.y);

                            ReconfigXPBarBrilhoPositioning();
                        }
                    }
                }
                break;
            // A pass-through that lasts one frame between leaving the XP fill and starting the
            // statistics.
            case UpdateSteps.DummyState:
                SwitchUpdateStep();
                break;
            // The helper's CustomUpdate returns true when its own animation is done, which moves
            // the screen to Finished.
            case UpdateSteps.UpdatingMatchStatistics:
                if (mMatchStatistics.CustomUpdate(Time.deltaTime))
                {
                    SwitchUpdateStep();
                }
                break;
        }
    }

    /// <summary>
    /// Runs after the stored level has been incremented, so GetInt("PlayerLevel") is already the
    /// new zero-based level. It plays the level-up animation with that level's weaponry and enemy
    /// unlocks and updates missions, level text, achievements and analytics. It also sets persisted
    /// review and video flags when the displayed level is in the matching list.
    /// </summary>
    private void OnLevelUp()
    {
        SoundEffectsPlayer.Instance.Play(eSoundEffects.LevelUp.ToString());

        int newLevel = PersistenceManager.Instance.GetInt("PlayerLevel");
        AbstractUnlockable[] unlockableFeatures =
            LevelRewardManager.Instance.GetUnlockableFeatures(newLevel).
                                        Select((featureType) => Unlockables.Instance.GetUnlockable(featureType)).
                                        ToArray();

        AbstractUnlockable unlockableEnemy =
            unlockableFeatures.First((feature) => feature.UnlockableType == eUnlockableType.Enemy);

        AbstractUnlockable unlockableReward =
            unlockableFeatures.First((feature) => feature.UnlockableType == eUnlockableType.Weaponry);

        LevelUpStuffRootObj.SetActive(true);
        LevelUpStuffRootObj.GetComponent<LevelUpAnimationManager>().ActivateAnimation(unlockableReward, unlockableEnemy);

        MissionManager.Instance.OnLevelUp();

        UpdateLevelText();
        UpdatePatentAndName();

        Util.ResizingEffect(mLevelObjTextMesh);

        // Achievement progress is given the displayed level, which is one above the stored index.
        AchievementManager.Instance.OnMessageGenerated("ACH_MSG_REACH_LEVEL_20", newLevel + 1);
        LogLevelUpEvent();

        PostLevelUpActionManager.WaitingAction = true;

        int currentLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
        if (Constantes.REVIEW_NOTIFICATION_LEVELS.Contains(currentLevel))
        {
            PersistenceManager.Instance.SetInt("ShowReviewNotif", 1);
        }
        if (Constantes.REVIEW_POPUP_LEVELS.Contains(currentLevel))
        {
            PersistenceManager.Instance.SetInt("IsPopUpShowReviewActivated", 1);
        }
        if (Constantes.VIDEO_POPUP_LEVELS.Contains(currentLevel))
        {
            // Setting VideoPopupEnabled here is what later lets ButtonNextAction offer a video.
            PersistenceManager.Instance.SetInt("VideoPopupEnabled", 1);
        }
    }

    /// <summary>
    /// Logs three analytics events named after the displayed level padded to two digits, so 7
    /// becomes "07" and 12 stays "12". The events carry lifetime totals, kill counts per Vehicle
    /// subclass and kill counts per AbstractBoss subclass.
    /// </summary>
    private void LogLevelUpEvent()
    {
        int currentLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
        string lvlString = currentLevel < 10 ? "0" + currentLevel.ToString() : currentLevel.ToString();

        Dictionary<string, string> logParameters;
        logParameters = new Dictionary<string, string>
                                {
                                    {"TotalMatchesPlayed", PersistenceManager.Instance.GetInt("MatchesPlayedTotal").ToString()},
                                    {"LastLevelMatchesPlayed", PersistenceManager.Instance.GetInt("MatchesPlayedLastLevel").ToString()},
                                    {"TotalGoldEverAcquired", PersistenceManager.Instance.GetInt("TotalGoldEverAcquired").ToString()},
                                    {"TotalDiamondsEverAcquired", PersistenceManager.Instance.GetInt("TotalDiamondsEverAcquired").ToString()},
                                };
        FlurryMultiplatformWrapper.LogEventWithParameters("LeveledUpToLevel" + lvlString + "_A_BasicData", logParameters, false);

        // Clearing between events keeps the keys of one event out of the next.
        logParameters.Clear();
        Util.GetSubclasses<Vehicle>(true).ForEach((vehicle) =>
        {
            logParameters[vehicle.ToString()] = PersistenceManager.Instance.GetInt("KillCount_" + vehicle.ToString()).ToString();
        });
        FlurryMultiplatformWrapper.LogEventWithParameters("LeveledUpToLevel" + lvlString + "_B_VehiclesLifetimeKillCount", logParameters, false);

        logParameters.Clear();
        Util.GetSubclasses<AbstractBoss>(true).ForEach((vehicle) =>
        {
            logParameters[vehicle.ToString()] = PersistenceManager.Instance.GetInt("KillCount_" + vehicle.ToString()).ToString();
        });
        FlurryMultiplatformWrapper.LogEventWithParameters("LeveledUpToLevel" + lvlString + "_C_BossesLifetimeKillCount", logParameters, false);

        // The per-level match counter restarts once its value has been logged.
        PersistenceManager.Instance.SetInt("MatchesPlayedLastLevel", 0);
    }

    /// <summary>
    /// The stored level is zero-based, so a stored 0 shows as level 1.
    /// </summary>
    private void UpdateLevelText()
    {
        int currentLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
        LevelObj.GetComponent<tk2dTextMesh>().text = Strings.LEVEL + " " + currentLevel.ToString();
        LevelObj.GetComponent<tk2dTextMesh>().Commit();
    }

    /// <summary>
    /// Advances by ordinal, so the enum's order is the default step order. WaitingLevelUpAnim sits
    /// after Finished, so the normal sequence passes it by.
    /// </summary>
    private void SwitchUpdateStep()
    {
        SwitchUpdateStep((UpdateSteps)((int)mCurrentUpdateStep + 1));
    }

    /// <summary>
    /// Leaving UpdatingXP stops the looping bar sound, fades the glow out, returns the bar to its
    /// idle colour and stops the particles. Only these exit effects run, whatever the next step is.
    /// Entering UpdatingXP does the reverse, entering UpdatingMatchStatistics enables all
    /// touchables, and every branch resets mElapsed.
    /// </summary>
    private void SwitchUpdateStep(UpdateSteps nextStep)
    {
        if (mCurrentUpdateStep == UpdateSteps.UpdatingXP)
        {
            SoundEffectsPlayer.Instance.Stop(eSoundEffects.ExperienceBar.ToString());

            NewCodeAnimationManager.Instance.ActivateAnimation(mXPBrilhoFadeOutAnim,
                                                               new object[] { mXPBarBrilhoSprite },
                                                               false,
                                                               false);

            NewCodeAnimationManager.Instance.ActivateAnimation(mXPBarTurnOffAnim,
                                                               new object[] { mXPBarSlicedSprite },
                                                               false,
                                                               false);

            mXPBarParticle.Stop();

            mCurrentUpdateStep = nextStep;
            mElapsed = 0;
        }
        else if (nextStep == UpdateSteps.UpdatingXP)
        {
            SoundEffectsPlayer.Instance.Play(eSoundEffects.ExperienceBar.ToString(), loop: true);

            NewCodeAnimationManager.Instance.ActivateAnimation(mXPBrilhoFadeInAnim,
                                                               new object[] { mXPBarBrilhoSprite },
                                                               false,
                                                               false);

            NewCodeAnimationManager.Instance.ActivateAnimation(mXPBarTurnOnAnim,
                                                               new object[] { mXPBarSlicedSprite },
                                                               false,
                                                               false);

            mXPBarParticle.Play();

            mCurrentUpdateStep = nextStep;
            mElapsed = 0;
        }
        else if (nextStep == UpdateSteps.UpdatingMatchStatistics)
        {
            mCurrentUpdateStep = nextStep;
            mElapsed = 0;
            SetAllITouchablesEnabled(true);
        }
        else
        {
            mCurrentUpdateStep = nextStep;
            mElapsed = 0;
        }
    }

    /// <summary>
    /// Marks the transition as done so WaitingLayerMovement can start timing. On removal it
    /// unsubscribes the ad events added in OnLayerEffectStarted. On appearance it keeps the buttons
    /// disabled unless the sequence has already Finished, because UpdatingMatchStatistics is the
    /// step that enables them.
    /// </summary>
    public override void OnLayerEffectFinished(bool removing)
    {
        mFinishedLayerEffect = true;

        if (removing)
        {
            AdsMediator.Instance.VideoFinished -= HandleVideoFinished;
            AdsMediator.Instance.VideoResult -= HandleVideoResult;
        }
        else
        {
            SetITouchableEnabled("MoreCoinsBtn", mCurrentUpdateStep == UpdateSteps.Finished);
            SetITouchableEnabled("BotaoNext", mCurrentUpdateStep == UpdateSteps.Finished);
            SetITouchableEnabled("BotaoSettings", mCurrentUpdateStep == UpdateSteps.Finished);
            SetITouchableEnabled("BtnReview", mCurrentUpdateStep == UpdateSteps.Finished);
            SetITouchableEnabled("BtnCloseReview", mCurrentUpdateStep == UpdateSteps.Finished);
        }

        mMatchStatistics.OnLayerEffectFinished(removing);
    }

    /// <summary>
    /// While appearing, it subscribes to the ad video events, which are removed in
    /// OnLayerEffectFinished on removal, and refreshes the displayed values. Both phases are
    /// forwarded to the statistics helper.
    /// </summary>
    public override void OnLayerEffectStarted(bool removing)
    {
        if (!removing)
        {
            AdsMediator.Instance.VideoFinished += HandleVideoFinished;
            AdsMediator.Instance.VideoResult += HandleVideoResult;
            UpdateValues();
        }

        mMatchStatistics.OnLayerEffectStarted(removing);
    }

    /// <summary>
    /// Acts only while mCallingVideosMode is set. If another video is available it offers it, and
    /// declining continues to the next-screen flow; if none is available it goes straight on.
    /// </summary>
    private void HandleVideoFinished(object sender, EventArgs e)
    {
        if (mCallingVideosMode)
        {
            if (AdsMediator.Instance.IsVideoAvailable())
            {
                DefaultPopUpsCaller.CallAnotherVideoPopUp((answer) =>
                {
                    if (!answer)
                    {
                        ButtonNextAction(answer, true);
                    }
                });
            }
            else
            {
                ButtonNextAction(false, true);
            }
        }
    }

    /// <summary>
    /// After a successful video, the displayed values are refreshed from persistence.
    /// </summary>
    private void HandleVideoResult(object sender, AdsMediator.VideoResultEventArgs e)
    {
        if (e.Success)
        {
            UpdateValues();
        }
    }

    /// <summary>
    /// Escape opens the quit-game popup, whatever the current step is.
    /// </summary>
    public override bool OnEscapeKeyDown()
    {
        DefaultPopUpsCaller.CallQuitGame();
        return true;
    }
    #endregion

    /// <summary>
    /// Order matters: the parameterless SwitchUpdateStep adds one to the ordinal. NotStartedYet
    /// through Finished is the normal sequence, and WaitingLevelUpAnim is only entered explicitly.
    /// </summary>
    private enum UpdateSteps
    {
        NotStartedYet,
        WaitingLayerMovement,
        UpdatingXP,
        DummyState,
        UpdatingMatchStatistics,
        Finished,
        WaitingLevelUpAnim,
    }
}
