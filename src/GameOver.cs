/*
 * Runs the game-over layer as a timed state machine. SetValues stores the match results and either
 * starts a continue countdown priced by how many continues were used, or hides the continue
 * controls and waits a short delay. Paying for a continue deducts hard currency, raises
 * ContinueButtonTouched and removes this layer. If the timer expires, ContinueTimeExpired is
 * raised, the continue controls fade out and, after a delay, an interstitial ad may be shown. Each
 * path without a continue ends in ProceedToGameOverStats, which behind a loading screen replaces
 * the top two layers with GameOverStats1. SwitchState sets each state's timer, and Update counts
 * it down.
 */
using System;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class GameOver : IInputReceivable
{
    #region Constants
    /// <summary>
    /// Seconds the player has to press continue; also the divisor for the timer bar scale.
    /// </summary>
    private const float CONTINUE_TIMER = 3f;

    /// <summary>
    /// Wait before checking for an interstitial when no continue is offered.
    /// </summary>
    private const float NO_CONTINUE_DELAY = 2f;

    /// <summary>
    /// Wait after the countdown expires, while the controls fade, before checking for an
    /// interstitial.
    /// </summary>
    private const float POST_CONTINUE_DELAY = 2f;

    /// <summary>
    /// Wait after an interstitial returns before going to the stats.
    /// </summary>
    private const float POST_INTERSTITIAL_DELAY = 0.3f;

    #endregion
    #region Member variables
    /// <summary>
    /// WaitingInsufPopUpReturn, CheckingInterstitial and the Finished states have no Update branch,
    /// so nothing counts down while a pop-up, the store or an ad is open.
    /// </summary>
    private enum eStates
    {
        Uninitialized,
        WaitingContinueTimer,
        PostContinueDelay,
        CheckingInterstitial,
        PostInterstitialDelay,
        FinishedWithoutContinue,
        FinishedWithContinue,
        NoContinueDelay,
        WaitingInsufPopUpReturn,
    }

    #region Object references

    public GameObject ContinueButtonObj;

    public GameObject TimerBarObj;
    
    public GameObject ContinuePriceObj;
    
    public GameObject GameOverSpriteObj;
    
    public GameObject CurrencyAreaObj;
    #endregion
    
    #region Received from previous screen
    private int mMatchScore;

    private int mMatchXP;

    private int mMatchCurrency;

    private int mMatchDiamonds;

    private int mWave;
    
    private PlayerLevelConfigs mPlayerLevelConfigs;
    #endregion

    /// <summary>
    /// Price charged by the continue button; SetValues picks it from the number of continues
    /// already used.
    /// </summary>
    private int mCurrentContinuePrice = Constantes.Prices.HardCurrency.SECOND_CHANCE;
    
    /// <summary>
    /// False only while an interstitial is showing, so InterstitialReturn acts on just the first
    /// callback for it.
    /// </summary>
    private bool mInterstitialAlreadyReturned = true;

    /// <summary>
    /// Lets ProceedToGameOverStats skip requesting a loading screen that CheckInterstitial already
    /// requested.
    /// </summary>
    private bool mIsLoadingScreenRequested = false;

    private GameOver.eStates mCurrentState = GameOver.eStates.Uninitialized;

    private tk2dSlicedSprite mTimerBarSprite;

    /// <summary>
    /// Remaining seconds of the current timed state; SwitchState sets it and Update counts it down.
    /// </summary>
    private float mElapsed = 0f;

    /// <summary>
    /// Value displays among the children, gathered once; refreshed on Awake and after each purchase
    /// or video result.
    /// </summary>
    private List<SetValueBehaviour> mDetectedSetValueBehaviours;

    // Tween animations
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mSpriteFadeOutAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 0.25f }, new ValueType[] { 1f, 0f }, 1f);
    
    /// <summary>
    /// Fades alpha from 0 to 1 over 0.25 seconds; used on the game-over sprite as the continue
    /// offer goes away.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mSpriteFadeInAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 0.25f }, new ValueType[] { 0f, 1f }, 0f);
    
    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mTextFadeOutAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[] { 0f, 0.25f }, new ValueType[] { 1f, 0f }, 1f);
    #endregion

    #region Events
    /// <summary>
    /// Raised when a paid continue succeeds, before this layer is removed.
    /// </summary>
    public event EventHandler<EventArgs> ContinueButtonTouched;
    
    /// <summary>
    /// Raised once when the continue countdown reaches zero.
    /// </summary>
    public event EventHandler<EventArgs> ContinueTimeExpired;
    #endregion

    private void Awake()
    {
        mTimerBarSprite = TimerBarObj.GetComponent<tk2dSlicedSprite>();

        // Acts only while the countdown runs. With enough hard currency it logs the price, deducts
        // it, raises the event and removes this layer without going to the stats. Otherwise it
        // parks in the pop-up state and opens the insufficient-diamonds pop-up, whose callback
        // restarts the countdown from the full CONTINUE_TIMER.
        RegisterButtonAction("BtnContinue", () => { }, () =>
        {
            if (mCurrentState == GameOver.eStates.WaitingContinueTimer)
            {
                int hardCurrency = PersistenceManager.Instance.GetInt("HardCurrency");

                if (hardCurrency >= mCurrentContinuePrice)
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("Price", mCurrentContinuePrice.ToString());
                    FlurryMultiplatformWrapper.LogEventWithParameters("ContinuedMatch", parameters, false);
                    
                    PersistenceManager.Instance.DecInt("HardCurrency", mCurrentContinuePrice);
                    ContinueButtonTouched(this, EventArgs.Empty);
                    SwitchState(GameOver.eStates.FinishedWithContinue);
                    LayerManager.Instance.RemoveTopLayer(false);
                }
                else
                {
                    SwitchState(GameOver.eStates.WaitingInsufPopUpReturn);
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString());

                    DefaultPopUpsCaller.CallInsufDiamonds("GameOver_InsufDiamonds_Continue",
                                                          () => { SwitchState(GameOver.eStates.WaitingContinueTimer); });
                }
            }
        });

        // The store is opened from the pop-up state, which Update ignores; returning switches to
        // WaitingContinueTimer, which resets the timer to CONTINUE_TIMER.
        RegisterButtonAction("MoreCoinsBtn", () => { }, () =>
        {
            SwitchState(GameOver.eStates.WaitingInsufPopUpReturn);
            
            LayerOpener.OpenInAppStore("GameOver_MoreCurrencyBtn", () =>
            {
                SwitchState(GameOver.eStates.WaitingContinueTimer);
            });
        });

        // When the fade-out ends, the continue button and currency area are deactivated.
        mSpriteFadeOutAnim.AnimationEnded += new EventHandler<NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs>(HandleContinueFadeOutAnimEnded);

        mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());
        UpdateValues();
        
        // Unsubscribed in OnDestroy so the singletons stop calling this layer once it is
        // destroyed.
        PurchaseManager.Instance.PurchaseSucessful += HandlePurchaseSucessful;
        AdsMediator.Instance.VideoResult += HandleVideoResult;
    }

    private void HandleVideoResult(object sender, AdsMediator.VideoResultEventArgs e)
    {
        UpdateValues();
    }

    private void HandlePurchaseSucessful(object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
    {
        UpdateValues();
    }

    private void OnDestroy()
    {
        PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
        AdsMediator.Instance.VideoResult -= HandleVideoResult;
    }

    private void UpdateValues()
    {
        mDetectedSetValueBehaviours.ForEach((setValueBehav) => setValueBehav.UpdateValue());
    }

    private void HandleContinueFadeOutAnimEnded(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        ContinueButtonObj.SetActive(false);
        CurrencyAreaObj.SetActive(false);
    }

    /// <summary>
    /// Call once after the layer is created; it picks the first state. The stored level is
    /// incremented by one before comparing. With the level high enough, 0 prior continues charges
    /// SECOND_CHANCE and 1 charges THIRD_CHANCE; any other count, or a lower level, skips the
    /// offer.
    /// </summary>
    public void SetValues(int matchScore, int matchXP, int matchCurrency, int matchDiamonds, int wave, PlayerLevelConfigs playerlevelConfigs, int alreadyContinuedCount)
    {
        mMatchScore = matchScore;
        mMatchXP = matchXP;
        mMatchCurrency = matchCurrency;
        mMatchDiamonds = matchDiamonds;
        mWave = wave;
        mPlayerLevelConfigs = playerlevelConfigs;

        int level = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
        if (alreadyContinuedCount == 0 && level >= Constantes.MINIMUM_LEVEL_TO_SHOW_CONTINUE)
        {
            ContinuePriceObj.GetComponent<tk2dTextMesh>().text = Constantes.Prices.HardCurrency.SECOND_CHANCE.ToString();
            mCurrentContinuePrice = Constantes.Prices.HardCurrency.SECOND_CHANCE;
            
            // The game-over sprite stays hidden during the offer and is faded in when it expires.
            GameOverSpriteObj.SetActive(false);
            SwitchState(GameOver.eStates.WaitingContinueTimer);
        }
        else if (alreadyContinuedCount == 1 && level >= Constantes.MINIMUM_LEVEL_TO_SHOW_CONTINUE)
        {
            ContinuePriceObj.GetComponent<tk2dTextMesh>().text = Constantes.Prices.HardCurrency.THIRD_CHANCE.ToString();
            mCurrentContinuePrice = Constantes.Prices.HardCurrency.THIRD_CHANCE;
            
            GameOverSpriteObj.SetActive(false);
            SwitchState(GameOver.eStates.WaitingContinueTimer);
        }
        else
        {
            ContinueButtonObj.SetActive(false);
            CurrencyAreaObj.SetActive(false);
            
            SwitchState(GameOver.eStates.NoContinueDelay);
        }
    }

    /// <summary>
    /// Ignores callbacks unless an interstitial is pending; the first one resumes the menu music,
    /// logs the ad type or "None", and starts the short post-ad delay.
    /// </summary>
    private void InterstitialReturn(bool result, Type adType)
    {
        if (!mInterstitialAlreadyReturned)
        {
            mInterstitialAlreadyReturned = true;
            MusicPlayer.Instance.PlayMusic(MusicPlayer.Songs.Menu);

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("InterstitialShowed", result ? adType.ToString() : "None");
            FlurryMultiplatformWrapper.LogEventWithParameters("InterstitialCalled", parameters, false);
            
            SwitchState(GameOver.eStates.PostInterstitialDelay);
        }
    }

    /// <summary>
    /// Requests a loading screen unless CheckInterstitial already did. After memory is cleared,
    /// removes the top two layers and pushes GameOverStats1 with the stored match results.
    /// </summary>
    private void ProceedToGameOverStats()
    {
        if (!mIsLoadingScreenRequested)
        {
            LayerManager.Instance.RequestLoadingScreen();
            mIsLoadingScreenRequested = true;
        }
        
        Util.ClearMemory(() =>
        {
            LayerManager.Instance.RemoveTopLayer(false);
            LayerManager.Instance.RemoveTopLayer(false);

            GameObject gameOverStats1 = LayerManager.Instance.AddLayerOnTop(LayerManager.Layers.GameOverStats1, true);
            gameOverStats1.GetComponent<GameOverStats1>().SetValues(mMatchScore, mMatchXP, mMatchCurrency, mMatchDiamonds, mWave, mPlayerLevelConfigs);
            LayerManager.Instance.RemoveLoadingScreen();
            mIsLoadingScreenRequested = false;
        });
    }

    /// <summary>
    /// Shows an ad only when one is ready and Util.ShouldShowInterstitial approves for these level
    /// configs; the loading screen goes up and music stops first. Otherwise it goes straight to the
    /// stats.
    /// </summary>
    private void CheckInterstitial()
    {
        if (AdsMediator.Instance.ReadyToShow && Util.ShouldShowInterstitial(mPlayerLevelConfigs))
        {
            LayerManager.Instance.RequestLoadingScreen();
            mIsLoadingScreenRequested = true;
            
            mInterstitialAlreadyReturned = false;
            MusicPlayer.Instance.StopSound();
            
            AdsMediator.Instance.ShowInterstitial((bool result, Type adType) =>
            {
                InterstitialReturn(result, adType);
            });
        }
        else
        {
            SwitchState(GameOver.eStates.FinishedWithoutContinue);
        }
    }

    /// <summary>
    /// Sets the state first, then runs its entry work; entering CheckingInterstitial or
    /// FinishedWithoutContinue can carry straight on into the stats.
    /// </summary>
    private void SwitchState (GameOver.eStates newState)
    {
        mCurrentState = newState;

        switch (newState)
        {
            case GameOver.eStates.WaitingContinueTimer:
            {
                mElapsed = CONTINUE_TIMER;

                break;
            }
            case GameOver.eStates.PostContinueDelay:
            {
                mElapsed = POST_CONTINUE_DELAY;
                
                // Strips touch handling from the currency area so nothing in it can be pressed
                // while it fades.
                CurrencyAreaObj.GetComponentsInChildren<ResizingEffect>().ForEach(iTouchable => Destroy(iTouchable));
                CurrencyAreaObj.GetComponentsInChildren<DarkeningEffect>().ForEach(iTouchable => Destroy(iTouchable));
                CurrencyAreaObj.GetComponentsInChildren<ITouchable>().ForEach(iTouchable => Destroy(iTouchable));

                // Fades the sprites and texts of the continue button and currency area together;
                // the sprite fade's end handler deactivates both.
                NewCodeAnimationManager.Instance.ActivateAnimation(mSpriteFadeOutAnim, Util.Merge(ContinueButtonObj.GetComponentsInChildren<tk2dBaseSprite>(),
                                                                                       CurrencyAreaObj.GetComponentsInChildren<tk2dBaseSprite>()));
                NewCodeAnimationManager.Instance.ActivateAnimation(mTextFadeOutAnim, Util.Merge(ContinueButtonObj.GetComponentsInChildren<tk2dTextMesh>(),
                                                                                     CurrencyAreaObj.GetComponentsInChildren<tk2dTextMesh>()));
                
                GameOverSpriteObj.SetActive(true);
                NewCodeAnimationManager.Instance.ActivateAnimation(mSpriteFadeInAnim, new object[] { GameOverSpriteObj.GetComponent<tk2dBaseSprite>() });

                // The continue button also loses its touch components, so it stops responding once
                // the offer has expired.
                Destroy(ContinueButtonObj.GetComponent<ResizingEffect>());
                Destroy(ContinueButtonObj.GetComponent<DarkeningEffect>());
                Destroy(ContinueButtonObj.GetComponent<ITouchable>());
                
                break;
            }
            case GameOver.eStates.CheckingInterstitial:
            {
                CheckInterstitial();

                break;
            }
            case GameOver.eStates.PostInterstitialDelay:
            {
                mElapsed = GameOver.POST_INTERSTITIAL_DELAY;

                break;
            }
            case GameOver.eStates.FinishedWithoutContinue:
            {
                ProceedToGameOverStats();

                break;
            }
            case GameOver.eStates.NoContinueDelay:
            {
                mElapsed = GameOver.NO_CONTINUE_DELAY;

                break;
            }
        }
    }

    private void Update()
    {
        switch (mCurrentState)
        {
            case GameOver.eStates.WaitingContinueTimer:
            {
                mElapsed -= Time.deltaTime;
                // The bar shrinks linearly: with 1.5 seconds left its x scale is 1.5 / 3 = 0.5.
                mTimerBarSprite.scale = new Vector3(mElapsed / GameOver.CONTINUE_TIMER, 1f, 1f);

                if (mElapsed <= 0f)
                {
                    // Raised once, since the state changes in the same frame.
                    ContinueTimeExpired(this, EventArgs.Empty);
                    SwitchState(GameOver.eStates.PostContinueDelay);
                }

                break;
            }
            case GameOver.eStates.PostContinueDelay:
            {
                mElapsed -= Time.deltaTime;

                if (mElapsed <= 0f)
                {
                    SwitchState(GameOver.eStates.CheckingInterstitial);
                }

                break;
            }
            // Reached only after InterstitialReturn.
            case GameOver.eStates.PostInterstitialDelay:
            {
                mElapsed -= Time.deltaTime;

                if (mElapsed <= 0f)
                {
                    SwitchState(GameOver.eStates.FinishedWithoutContinue);
                }

                break;
            }
            case GameOver.eStates.NoContinueDelay:
            {
                // Once this delay ends, it goes to the same interstitial check as an expired
                // countdown.
                mElapsed -= Time.deltaTime;

                if (mElapsed <= 0f)
                {
                    SwitchState(GameOver.eStates.CheckingInterstitial);
                }

                break;
            }
        }
    }
}
