/*
 * Drives the pre-match screen. A row of spinning wheels picks the match's spinnables, side buttons
 * sell single bombs for hard currency, and a final button starts the match with the chosen
 * spinnables. Awake wires each wheel's stop event and reads a persisted unlock flag to show either
 * the wheel area or a bombs-only layout; OnDidStart then registers every button action. A spin or
 * respin moves the state to SpinningWheels, adds wheels to mCurrentlyWorkingWheels and disables
 * navigation. Each StoppedSpinning event removes its wheel, and the last one returns the state to
 * WaitingInput and re-enables input.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Layer onde vários elementos vão acontecer
/// </summary>
public class PreMatch : IInputReceivable
{
    /// <summary>
    /// Minimum spin time in seconds for every wheel; a single respin uses this value alone, with no
    /// stagger.
    /// </summary>
    private const float SPIN_BASE_LENGTH = 1.2f;
    /// <summary>
    /// Extra delay per wheel in a full spin, so the wheels stop one after another: wheel i stops
    /// after 1.2 + 0.25 * i seconds, e.g. the third wheel (i = 2) stops after 1.7 s.
    /// </summary>
    private const float INTERSPIN_LENGTH = 0.25f;

    /// <summary>
    /// Awake hides these when the special mission feature is locked; this class never activates
    /// them itself.
    /// </summary>
    public GameObject[] WheelExclusiveObjects;
    /// <summary>
    /// Awake activates these when the special mission feature is locked and deactivates them when
    /// it is unlocked.
    /// </summary>
    public GameObject[] BombExclusiveObjects;
    public GameObject TimerObj;
    public GameObject SpinningWheelRootObj;
    public GameObject SpinButton;
    public GameObject BuyNukeBtnObj;
    public GameObject BuyMagBtnObj;
    public GameObject NukeLockedObj;
    public GameObject MagLockedObj;
    public GameObject NukeLockedTextObj;
    public GameObject MagLockedTextObj;
    public GameObject BalloonAndButtonRootObj;

    public GameObject TutorialTranslucidBGObj;
    public GameObject TutorialArrowSpinObj;
    public GameObject TutorialTextSpinObj;
    public GameObject TutorialArrowStartObj;
    public GameObject TutorialTextStartObj;

    public GameObject ToWarObj;
    public GameObject BombsOnlyMainObj;
    public GameObject BombsOnlyCurrencyObj;
    /// <summary>
    /// Local y positions applied to BombsOnlyMainObj and BombsOnlyCurrencyObj in the bombs-only
    /// layout; their x and z are kept.
    /// </summary>
    public float BombsOnlyMainObjYPos;
    public float BombsOnlyCurrencyObjYPos;

    /// <summary>
    /// Every wheel under SpinningWheelRootObj, gathered once in Awake; its order also sets each
    /// wheel's stagger in SpinAllAction.
    /// </summary>
    private List<SpinningWheelIndividualBehaviour> mSpinningWheelScripts;
    /// <summary>
    /// Wheels still spinning; when a stop event empties this list, the screen returns to
    /// WaitingInput.
    /// </summary>
    private List<SpinningWheelIndividualBehaviour> mCurrentlyWorkingWheels = new List<SpinningWheelIndividualBehaviour>();
    /// <summary>
    /// Starts as Uninitialized and changes only through the transitions SwitchState accepts.
    /// </summary>
    private ePreMatchStates mCurrentState;

    private SpinningWheel mSpinningWheel;

    /// <summary>
    /// Price and balance labels under this object, refreshed together by UpdateAllValuesAround.
    /// </summary>
    private List<SetValueBehaviour> mDetectedSetValueBehaviours;

    private MissionTimerBehaviour mMissionTimer;

    /// <summary>
    /// True only on the first visit after the special mission feature unlocks; it is passed on to
    /// StartMatch.
    /// </summary>
    private bool mTutorialMode;

    // Variáveis de log da duração da partida pós missão gerada
    private bool mFreeMissionUsed;
    /// <summary>
    /// Whether a free mission was available when the screen opened, and the timer text at that
    /// moment; both are captured at the end of OnDidStart and used only for analytics.
    /// </summary>
    private bool mFreeMissionAvailableOnStart;
    private string mMissionTimerOnStart;

    #region Event Handling

    void Awake()
    {
        // Each wheel reports its own stop, which drives the return to WaitingInput in
        // HandleIndividualWheelStoppedSpinning.
        mSpinningWheelScripts = new List<SpinningWheelIndividualBehaviour>(SpinningWheelRootObj.GetComponentsInChildren<SpinningWheelIndividualBehaviour>());
        mSpinningWheelScripts.ForEach((wheel) =>
        {
            wheel.StoppedSpinning += HandleIndividualWheelStoppedSpinning;
        });

        mDetectedSetValueBehaviours = new List<SetValueBehaviour>(GetComponentsInChildren<SetValueBehaviour>());

        // Checar níveis de liberação dos consumíveis
        ConfigConsumablesArea();

        // Uninitialized to WaitingInput is the only transition accepted from the initial state.
        SwitchState(ePreMatchStates.WaitingInput);
        mSpinningWheel = new SpinningWheel();
        mMissionTimer = TimerObj.GetComponent<MissionTimerBehaviour>();
        // A stored value of 0 means the special mission is still locked: the wheels are hidden and
        // the bomb shop moves into the freed space.
        if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_SpecialMission)) == 0)
        {
            WheelExclusiveObjects.ForEach((obj) =>
            {
                obj.SetActive(false);
            });
            BombExclusiveObjects.ForEach((obj) =>
            {
                obj.SetActive(true);
            });

            BombsOnlyMainObj.transform.localPosition = new Vector3(BombsOnlyMainObj.transform.localPosition.x, BombsOnlyMainObjYPos, BombsOnlyMainObj.transform.localPosition.z);
            BombsOnlyCurrencyObj.transform.localPosition = new Vector3(BombsOnlyCurrencyObj.transform.localPosition.x, BombsOnlyCurrencyObjYPos, BombsOnlyCurrencyObj.transform.localPosition.z);
        }
        else
        {
            BombExclusiveObjects.ForEach((obj) =>
            {
                obj.SetActive(false);
            });

            // Tutorial
            if (PersistenceManager.Instance.GetInt("EverSeenSpinningWheel") == 0)
            {
                // The flag is written as soon as the tutorial starts, so the tutorial appears on
                // one visit only, even if the player leaves before finishing it.
                PersistenceManager.Instance.SetInt("EverSeenSpinningWheel", 1);

                mTutorialMode = true;
                TutorialTranslucidBGObj.SetActive(true);
                TutorialArrowSpinObj.SetActive(true);
                TutorialTextSpinObj.SetActive(true);
                TutorialTextSpinObj.GetComponent<tk2dTextMesh>().text = Strings.SpecialMissionTutorial.TOUCH_TO_GENERATE;

                // Sets the spin button's z to one less than the translucent background's, layering
                // the button over the dark overlay.
                SpinButton.transform.position = new Vector3(SpinButton.transform.position.x, SpinButton.transform.position.y, TutorialTranslucidBGObj.transform.position.z - 1);
            }
        }

        // Ad rewards and purchases can change the balance while this screen is open, so both
        // refresh the labels. OnDestroy removes these handlers so the singletons stop calling into
        // a destroyed screen.
        AdsMediator.Instance.VideoResult += HandleVideoResult;
        PurchaseManager.Instance.PurchaseSucessful += HandlePurchaseSucessful;
    }

    void OnDestroy()
    {
        AdsMediator.Instance.VideoResult -= HandleVideoResult;
        PurchaseManager.Instance.PurchaseSucessful -= HandlePurchaseSucessful;
    }

    #region Handlers

    void HandleVideoResult (object sender, AdsMediator.VideoResultEventArgs e)
    {
        UpdateAllValuesAround();
    }

    void HandlePurchaseSucessful (object sender, PurchaseManager.PurchaseSuccessfulEventArgs e)
    {
        UpdateAllValuesAround();
    }
    #endregion

    /// <summary>
    /// Each bomb gets a buy button only when its persisted unlock flag equals 1; otherwise a locked
    /// overlay shows Strings.LEVEL, a space and the unlocking level.
    /// </summary>
    void ConfigConsumablesArea ()
    {
        int unlockingLevelForMagBomb = LevelRewardManager.Instance.GetUnlockingLevel(typeof(Unlockables.Unlockable_Consumable_Magnetic));
        int unlockingLevelForNukeBomb = LevelRewardManager.Instance.GetUnlockingLevel(typeof(Unlockables.Unlockable_Consumable_Nuclear));
        MagLockedTextObj.GetComponent<tk2dTextMesh>().text = Strings.LEVEL + " " + unlockingLevelForMagBomb.ToString();
        NukeLockedTextObj.GetComponent<tk2dTextMesh>().text = Strings.LEVEL + " " + unlockingLevelForNukeBomb.ToString();

        BuyMagBtnObj.SetActive(PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Magnetic)) == 1);
        // Reads the button state just set, so exactly one of the buy button and the lock overlay
        // is active.
        MagLockedObj.SetActive(!BuyMagBtnObj.activeSelf);

        BuyNukeBtnObj.SetActive(PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear)) == 1);
        NukeLockedObj.SetActive(!BuyNukeBtnObj.activeSelf);
    }

    /// <summary>
    /// Mostrar o botão quando todas as animações acabarem
    /// </summary>
    void HandleIndividualWheelStoppedSpinning(object sender, EventArgs e)
    {
        // Runs once per wheel stop. The sender must be a SpinningWheelIndividualBehaviour, because
        // it is cast directly.
        SoundEffectsPlayer.Instance.PlaySpecificPitch(Enums.eSoundEffects.MissileHit.ToString(), 1.5f);

        SpinningWheelIndividualBehaviour wheel = (SpinningWheelIndividualBehaviour)sender;
        mCurrentlyWorkingWheels.Remove(wheel);
        // This wheel's respin button is re-enabled at once, even while other wheels are still
        // spinning.
        SetITouchableEnabled(wheel.ReSpinButton.name, true);
        
        if (mCurrentlyWorkingWheels.Count == 0)
        {
            // Leaving SpinningWheels re-enables every touchable, undoing the disables made when
            // the spin started.
            SwitchState(ePreMatchStates.WaitingInput);

            // The number scroll sound has looped since the spin began, so it stops only when the
            // last wheel stops.
            SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.NumberScroll.ToString());

            // Tutorial
            if (mTutorialMode)
            {
                // Second tutorial step: point at respin and start, and bring the start button over
                // the translucent background.
                TutorialArrowSpinObj.SetActive(true);
                TutorialTextSpinObj.SetActive(true);
                TutorialTextSpinObj.GetComponent<tk2dTextMesh>().text = Strings.SpecialMissionTutorial.TOUCH_TO_REROLL;
                TutorialArrowStartObj.SetActive(true);
                TutorialTextStartObj.SetActive(true);
                TutorialTextStartObj.GetComponent<tk2dTextMesh>().text = Strings.SpecialMissionTutorial.TOUCH_START_MATCH;
                ToWarObj.transform.position = new Vector3(ToWarObj.transform.position.x, ToWarObj.transform.position.y, TutorialTranslucidBGObj.transform.position.z - 1);
            }
        }
    }

    /// <summary>
    /// Mudar estado da máquina
    /// </summary>
    void SwitchState(ePreMatchStates toState)
    {
        // Only three transitions take effect. Any other request leaves the state unchanged, such
        // as SpinningWheels during a respin while other wheels still spin.
        if (mCurrentState == ePreMatchStates.WaitingInput && toState == ePreMatchStates.SpinningWheels)
        {
            mCurrentState = toState;
        }
        else if (mCurrentState == ePreMatchStates.Uninitialized && toState == ePreMatchStates.WaitingInput)
        {
            mCurrentState = toState;
        }
        else if (mCurrentState == ePreMatchStates.SpinningWheels && toState == ePreMatchStates.WaitingInput)
        {
            mCurrentState = toState;
            SetAllITouchablesEnabled(true);
        }
    }
    #endregion

    #region Button Actions

    /// <summary>
    /// Registers every button by GameObject name. The handlers read fields such as
    /// mFreeMissionAvailableOnStart only when a button is pressed, so setting those fields at the
    /// end still comes before any use.
    /// </summary>
    protected override void OnDidStart()
    {
        RegisterButtonAction(SpinButton.name, () => { }, () =>
        { // SpinButton Action
            // Compre uma missão antecipada
            if (mMissionTimer.GetFreeMissionAvailable())
            {
                // A free mission costs nothing. The wait time is logged only if the free mission
                // became available after the screen opened.
                FlurryMultiplatformWrapper.LogEventWithParameters("Spinned", new Dictionary<string, string>{{"Price", "Free"}});
                if (!mFreeMissionAvailableOnStart)
                {
                    FlurryMultiplatformWrapper.LogEventWithParameters("WaitedForFreeMission", new Dictionary<string, string>{{"TimeWaited", mMissionTimerOnStart}});
                }
                mFreeMissionUsed = true;
                SpinAllAction();
            }
            else if (PersistenceManager.Instance.GetInt("HardCurrency") >=
                     Constantes.Prices.HardCurrency.EARLY_SPIN)
            {
                // Otherwise the spin costs EARLY_SPIN hard currency, deducted before spinning;
                // with too small a balance nothing spins and the insufficient-diamonds popup
                // opens.
                FlurryMultiplatformWrapper.LogEventWithParameters("Spinned", new Dictionary<string, string>{{"Price", Constantes.Prices.HardCurrency.EARLY_SPIN.ToString()}});
                PersistenceManager.Instance.DecInt("HardCurrency", Constantes.Prices.HardCurrency.EARLY_SPIN);
                SpinAllAction();
            }
            else
            {
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                DefaultPopUpsCaller.CallInsufDiamonds("PreMatch_InsufDiamonds_EarlySpin");
            }
        });

        // Each wheel gets its own respin action, which captures that wheel in the closure.
        mSpinningWheelScripts.ForEach((wheel) =>
        {
            RegisterButtonAction(wheel.ReSpinButton.name, () => { }, () =>
            { // ReSpinButton Actions
              // Respins a wheel that just stopped
                if (PersistenceManager.Instance.GetInt("HardCurrency") >=
                    Constantes.Prices.HardCurrency.RESPIN)
                {
                    ISpinnable respinTarget;
                    // Logged only if TryGetChosenSpinnable finds a choice for this wheel's
                    // category; the lookup happens before the new ChooseSpinnable call below.
                    if (mSpinningWheel.TryGetChosenSpinnable(wheel.GetSpinnableParentType(), out respinTarget))
                    {
                        FlurryMultiplatformWrapper.LogEventWithParameters("Respinned", new Dictionary<string, string>{{"RespinnedSpinnable", respinTarget.GetType().ToString()}});
                    }

                    PersistenceManager.Instance.DecInt("HardCurrency", Constantes.Prices.HardCurrency.RESPIN);
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.NumberScroll.ToString(), true, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);
                    // Only this wheel spins, for SPIN_BASE_LENGTH, fed a one-item list holding a
                    // fresh choice for its category.
                    SwitchState(ePreMatchStates.SpinningWheels);
                    wheel.SpinThenChoose(new List<ISpinnable>
                                            {mSpinningWheel.ChooseSpinnable(wheel.GetSpinnableParentType())}, SPIN_BASE_LENGTH);
                    mCurrentlyWorkingWheels.Add(wheel);
                
                    // Navigation and this wheel's respin button stay off until the stop handler
                    // and SwitchState re-enable them.
                    SetITouchableEnabled("GoToWarButton", false);
                    SetITouchableEnabled("BackBtn", false);
                    SetITouchableEnabled("MoreCoinsBtn", false);
                    SetITouchableEnabled(wheel.ReSpinButton.name, false);

                    UpdateAllValuesAround();
                }
                else
                {
                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                    DefaultPopUpsCaller.CallInsufDiamonds("PreMatch_InsufDiamonds_Respin");
                }
            });
        });

        RegisterButtonAction("BackBtn", () => { }, () =>
        { // BackBtn Action
            BackAction();
        });

        RegisterButtonAction(ToWarObj.name, () => { }, () =>
        { // GoToWarBtn Action
            // Analytics only: the match starts the same way whether or not this event is logged.
            if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_SpecialMission)) == 1)
            {
                if (mFreeMissionAvailableOnStart || mFreeMissionUsed || mMissionTimer.GetFreeMissionAvailable())
                {
                    FlurryMultiplatformWrapper.LogEventWithParameters("StartedMatchWithFreeMissionAvailable", new Dictionary<string, string>{{"GeneratedMission", mFreeMissionUsed.ToString()}});
                }
            }
            LayerOpener.StartMatch(false, mSpinningWheel.GetChosenSpinnables(), mTutorialMode);
        });

        RegisterButtonAction("MoreCoinsBtn", () => { }, () =>
        { // MoreCoinsBtn Action
            LayerOpener.OpenInAppStore("PreMatch_MoreCurrencyBtn"); // Open SubMenu
        });

        // Buys one nuclear bomb at its single-consumable price and raises the stored count by 1.
        // The labels refresh whether or not the purchase went through.
        RegisterButtonAction("NuclearBtn", () => { }, () => // Buy Single Nuclear Bomb Action
        {
            if (PersistenceManager.Instance.GetInt("HardCurrency") >=
                Constantes.Prices.Consumables.Single[typeof(NuclearBomb)])
            {
                PersistenceManager.Instance.DecInt("HardCurrency", Constantes.Prices.Consumables.Single[typeof(NuclearBomb)]);
                PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(NuclearBomb), 1);

                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseSuccessful.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                FlurryMultiplatformWrapper.LogEventWithParameters("Purchased", new Dictionary<string, string>(){{"Purchase", "SingleNuclearBomb"}});
            }
            else
            {
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                DefaultPopUpsCaller.CallInsufDiamonds("PreMatch_InsufDiamonds_NukePurchase");
            }
            UpdateAllValuesAround();
        });

        // Same flow as the nuclear purchase, for one magnetic bomb.
        RegisterButtonAction("MagneticBtn", () => { }, () => // Buy Single Magnetic Bomb Action
        {
            if (PersistenceManager.Instance.GetInt("HardCurrency") >=
                    Constantes.Prices.Consumables.Single[typeof(MagneticBomb)])
            {
                PersistenceManager.Instance.DecInt("HardCurrency", Constantes.Prices.Consumables.Single[typeof(MagneticBomb)]);
                PersistenceManager.Instance.IncInt("ConsumableQtt_" + typeof(MagneticBomb), 1);

                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseSuccessful.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                FlurryMultiplatformWrapper.LogEventWithParameters("Purchased", new Dictionary<string, string>(){{"Purchase", "SingleMagneticBomb"}});
            }
            else
            {
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PurchaseDenied.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

                DefaultPopUpsCaller.CallInsufDiamonds("PreMatch_InsufDiamonds_MagPurchase");
            }
            UpdateAllValuesAround();
        });
        
        // Tutorial
        RegisterButtonAction(TutorialTranslucidBGObj.name, () => { }, () =>
        {
            Debug.Log("Translucid area touched");            
        });

        // Definir se uma mijssão esta disponível
        mFreeMissionAvailableOnStart = mMissionTimer.GetFreeMissionAvailable();
        // Timer text at opening, logged as the time waited if a free mission is used after
        // becoming available later.
        mMissionTimerOnStart = mMissionTimer.GetTimer();

        // The start hints stay hidden until the second tutorial step, which is shown when all
        // wheels stop.
        TutorialArrowStartObj.SetActive(false);
        TutorialTextStartObj.SetActive(false);
    }

    void SpinAllAction()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.NumberScroll.ToString(), true, minRandomizePitchValue:0.9f, maxRandomizePitchValue:1.1f);

        // A full spin uses up the mission timer: the current time in seconds is stored as a string
        // and the timer is reset.
        long nowSeconds = Util.TicksToSeconds(DateTime.Now.Ticks);
        PersistenceManager.Instance.SetString("TimestampInSecondsWhenMissionTimerStarted", nowSeconds.ToString());
        mMissionTimer.OnMissionTimerReset();
        int i = 0;
        SwitchState(ePreMatchStates.SpinningWheels);
        // All choices are made once, and the same list goes to every wheel; each wheel keeps only
        // the spinnable whose type belongs to its own category.
        List<ISpinnable> chosenSpinnables = mSpinningWheel.ChooseAllSpinnables();
        mSpinningWheelScripts.ForEach((wheel) =>
        {
            // The post-increment gives the first wheel i = 0, so it stops first at 1.2 s and each
            // later wheel 0.25 s after the one before.
            wheel.SpinThenChoose(chosenSpinnables,
                SPIN_BASE_LENGTH + (INTERSPIN_LENGTH * i++));
            mCurrentlyWorkingWheels.Add(wheel);
        });

        SetITouchableEnabled("GoToWarButton", false);
        SetITouchableEnabled("BackBtn", false);
        SetITouchableEnabled("MoreCoinsBtn", false);
        // Hidden for the rest of this screen; this class never shows it again.
        BalloonAndButtonRootObj.SetActive(false);

        UpdateAllValuesAround();

        // Tutorial
        if (mTutorialMode)
        {
            TutorialArrowSpinObj.SetActive(false);
            TutorialTextSpinObj.SetActive(false);
            // Brings the wheels over the translucent background so the tutorial shows the results.
            SpinningWheelRootObj.transform.position = new Vector3(SpinningWheelRootObj.transform.position.x, SpinningWheelRootObj.transform.position.y, TutorialTranslucidBGObj.transform.position.z - 1);
        }
    }

    void BackAction()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BackButtonPress.ToString(), false, minRandomizePitchValue: 0.9f, maxRandomizePitchValue: 1.1f);

        LayerManager.Instance.RemoveTopLayer(true, true);
    }

    /// <summary>
    /// Refreshes every label found in Awake; called after anything that may change the balance.
    /// </summary>
    void UpdateAllValuesAround()
    {
        mDetectedSetValueBehaviours.ForEach((setValueBehav) =>
        {
            setValueBehav.UpdateValue();
        });
    }
    #endregion

    /// <summary>
    /// Escape acts like the back button and reports true.
    /// </summary>
    public override bool OnEscapeKeyDown()
    {
        BackAction();

        return true;
    }

    /// <summary>
    /// The mission timer is told only when the layer is being removed.
    /// </summary>
    public override void OnLayerEffectStarted (bool removing)
    {
        if (removing)
        {
            mMissionTimer.OnLayerWillBeRemoved();
        }
    }

    #region Internal Classes

    /// <summary>
    /// Uninitialized comes first, so it is the default value of mCurrentState.
    /// </summary>
    enum ePreMatchStates
    {
        Uninitialized,
        SpinningWheels,
        WaitingInput
    }
    #endregion

}
