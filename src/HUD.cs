/*
 * Drives the in-game heads-up display. At startup it hides bars and buttons for features that
 * PersistenceManager does not report as unlocked, wires the pause and special-weapon buttons, and
 * passes mission and boss results to their display components. Most of the code runs tutorial
 * hints: dialog, mini-boss, on-fire, streak, detonation and launcher events switch glowing texts
 * and moving arrows through SetaAtivacao, and a few bool fields carry state from one event to the
 * next. Awake subscribes to the events; OnDestroy removes the same subscriptions and stops any
 * timed hide actions still held in mRunningCoroutines, which Update prunes as they end.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUD : IInputReceivable {
	
	public GameObject PowerUpBar, Score, Currency, ComboKillCountBar;
	public GameObject SpecialWeaponsRoot;
	
	public GameObject NewShieldBar, NewLifeBar;
	public GameObject MalhaDano;
	public GameObject ShieldIcon, LifeIcon;
	
	public GameObject PowerUpIcon, PowerUpAnimation, MissileBar, PowerUpAnimation_IconFinalPosition, OnFireBar;
	public GameObject ConsumableNuclear;
	public GameObject ConsumableMagnetic;
	public GameObject MissionCompleteBox;
	
	public GameObject ShieldBase, BossAvatarRoot;
	public GameObject WaveClearedRoot;
	
	public GameObject MissileQuantityDisplayTextObj;
	
	public GameObject SpinnableMissionTrackerRootObj;
	
	//------------------------------------------------------------
	// TUTORIAL
	//------------------------------------------------------------
	
	// Missile Launcher
	public GameObject TutText_01_LaunchMissile;
	public GameObject TutText_02_Use2Missiles;
	public GameObject TutText_03_DoNotHitAlly;
	public GameObject TutText_04_HitHimNow;
	
	// Nuke
	public GameObject TutText_05_UseANuclearBomb;
	public GameObject TutText_06_DoNotMiss;
	public GameObject TutText_06b_DragFinger;
	
	public GameObject TutText_07_Use3Missiles;
	public GameObject TutText_08_UseMag;
	public GameObject TutText_08b_DestroySlowed;
	public GameObject TutText_09_Touch2Different;
	public GameObject TutText_10_MistakeResetOnFire;
	
	public GameObject TutText_11_DestroyCopter;
	public GameObject TutText_12a_DestroyLauncher_Wait;
	public GameObject TutText_12b_DestroyLauncher_Attack;
	public GameObject TutText_13_Use3MissilesArmoredTank;
	public GameObject TutText_14_Use3MissilesBattleship;
	public GameObject TutText_15_DestroyFastCar;
	//------------------------------------------------------------
	
	// ARROWS
	public GameObject Arrow_BombCounter;
	public GameObject Arrow_NuclearBomb;
	public GameObject Arrow_Shield;
	public GameObject Arrow_OnFire;
	public GameObject Arrow_MagBomb;
	
	/// <summary>
	/// Cached in Start from the persisted unlock flag, so HandleReachedCriticalLife never points at
	/// a nuclear button that was hidden for being locked.
	/// </summary>
	private bool mNuclearUnlocked;
	
	/// <summary>
	/// Holds the handles returned by AsyncManager.ExecuteAction for the timed hide actions, so
	/// OnDestroy can stop any that have not run yet.
	/// </summary>
	private List<Coroutine> mRunningCoroutines = new List<Coroutine>();
	
	/// <summary>
	/// Set when the Tutorial03j_Trigger dialog is called and cleared when Tutorial03j_Complete is
	/// dismissed; only in that window do mini-boss open and close events switch
	/// TutText_04_HitHimNow.
	/// </summary>
	private bool mIsMinibossTutorialActive;
	private bool mIsOnFireTutorialActive;
	private bool mIsWaitingMagBombDetonation;
	/// <summary>
	/// Copied from TutorialManager in Awake and read again in OnDestroy, so the tutorial-only
	/// unsubscriptions match the subscriptions made, even if TutorialManager.Instance.Active
	/// changes in between.
	/// </summary>
	private bool mTutorialActive;
	/// <summary>
	/// Stops HandleStreakReset from showing its mistake hint more than once. Tutorial04a_Trigger02
	/// also sets it so that hint stays hidden during that step, and it is cleared again when
	/// Tutorial04a_Complete is dismissed.
	/// </summary>
	private bool mAlreadyShowedOnFireMistakeMessage;
	
    private bool mAlreadyShowedUseNuclearArrow;

    /// <summary>
    /// True between dismissing the Tutorial03d trigger or error dialog and calling its complete or
    /// error dialog; only then does a launcher opening swap the wait text for the attack text.
    /// </summary>
    private bool mWaitingMissileLauncherOpen;
	
	void Start() {
		// The nuclear feature counts as unlocked only when the stored value is exactly 1, while
		// the checks below hide the other features only when their value is exactly 0.
		mNuclearUnlocked = PersistenceManager.Instance.GetInt ( "FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Nuclear)) == 1;
		
		if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_OnFireMode)) == 0) {
			// The on-fire bar is hidden by disabling its renderers, so the object stays active and
			// only stops drawing.
			OnFireBar.GetComponentsInChildren<Renderer>().ForEach(renderer => renderer.enabled = false);
		}
		
		// Consumable Nuclear
		if (!mNuclearUnlocked) {
			// The consumable buttons are deactivated as whole hierarchies, unlike the bars, which
			// keep their objects active.
			ConsumableNuclear.SetActiveRecursively ( false );
		}
			
		if ( PersistenceManager.Instance.GetInt ( "FeatureUnlocked_" + typeof(Unlockables.Unlockable_Consumable_Magnetic)) == 0 ) {
			ConsumableMagnetic.SetActiveRecursively ( false );
		}
		
		if ( PersistenceManager.Instance.GetInt ( "FeatureUnlocked_" + typeof(Unlockables.Unlockable_Shield)) == 0 ) {
			// The shield bar, icon and base are hidden together, one renderer at a time, for the
			// same reason as the on-fire bar.
			NewShieldBar.GetComponentsInChildren<Renderer>().ForEach(renderer => renderer.enabled = false);
			ShieldIcon.GetComponentsInChildren<Renderer>().ForEach(renderer => renderer.enabled = false);
			ShieldBase.GetComponentsInChildren<Renderer>().ForEach(renderer => renderer.enabled = false);
		}
		
		// PowerUp Animation
		PowerUpAnimation.GetComponent<PowerUpAnimation>().IconFinalPositionObj = PowerUpAnimation_IconFinalPosition;
		// The animation is given its end position before PowerUpIcon is attached to its
		// IconReached event.
		PowerUpAnimation.GetComponent<PowerUpAnimation>().IconReached += PowerUpIcon.GetComponent<PowerUpIcon>().HandleIconReached;
		
		// The pause action is in the second callback and the first does nothing; the
		// special-weapon buttons below do the reverse.
		this.RegisterButtonAction("PauseButton",
			() => {},
			() => {
				PauseButtonAction();
			});
		
		string[] specialWeaponNames = {"SpecialWeaponBtn", "SpecialWeaponBtn2"};
		specialWeaponNames.ForEach(specialWeaponName => {
			// Each lambda captures its own specialWeaponName, so both buttons share one
			// registration pattern but press only the matching button.
			this.RegisterButtonAction(specialWeaponName,
				() => {
					// GetComponentsInChildren without includeInactive returns only components on
					// active objects, so when one copy of a button is inactive, only the active
					// one receives OnSpecialWeaponBtnPressed.
					SpecialWeaponsRoot
						.GetComponentsInChildren<SpecialWeaponBtn>() // Faz busca na hierarquia, porém pode possuir um componente ativo e outro inativo
						.Where(specialWeaponBtn => specialWeaponBtn.gameObject.name.Equals(specialWeaponName))
						.ForEach(specialWeaponBtn => specialWeaponBtn.OnSpecialWeaponBtnPressed());
				},
				() => {
				});
		});
	}
	
	/// <summary>
	/// Shared by the on-screen pause button and the escape key, so both open the same pause screen.
	/// </summary>
	private void PauseButtonAction() {
		PauseManager.GetInstance().OpenPauseScreen();
	}
	
	void Awake() {
		// Starts hidden; in the shown code it only appears while the Tutorial07a_Complete dialog
		// is up.
		MissileQuantityDisplayTextObj.SetActive ( false );

		mTutorialActive = TutorialManager.Instance.Active;
		if (mTutorialActive) {
			// Dialog and mini-boss events matter only to the tutorial, so they are hooked only
			// when the tutorial is active; the rest below are always hooked, and their handlers
			// apply their own checks.
			DialogCaller.Instance.DialogCalled += HandleDialogCalled;
			DialogCaller.Instance.DialogDismissed += HandleDialogDismissed;
			
			
			EventsCentral.MiniBossOpened += HandleMiniBossOpened;
			EventsCentral.MiniBossClosed += HandleMiniBossClosed;
		}
		
		EventsCentral.OnFireStateChanged += HandleOnFireStateChanged;
		EventsCentral.SpecialWeaponDetonated += HandleSpecialWeaponDetonated;
		EventsCentral.StreakReset += HandleStreakReset;
		
		EventsCentral.MissileLauncherOpened += HandleMissileLauncherOpened;
		
		EventsCentral.ReachedCriticalLife += HandleReachedCriticalLife;
	}
	
	void OnDestroy() {
		// Stops the hide actions still pending, so they cannot run against this HUD's objects
		// after it is destroyed.
		mRunningCoroutines.ForEach(corotina => AsyncManager.Stop(corotina));
		
		if (mTutorialActive) {
			DialogCaller.Instance.DialogCalled -= HandleDialogCalled;
			DialogCaller.Instance.DialogDismissed -= HandleDialogDismissed;
			
			EventsCentral.MiniBossOpened -= HandleMiniBossOpened;
			EventsCentral.MiniBossClosed -= HandleMiniBossClosed;
		}
		
		EventsCentral.OnFireStateChanged -= HandleOnFireStateChanged;
		EventsCentral.SpecialWeaponDetonated -= HandleSpecialWeaponDetonated;
		EventsCentral.StreakReset -= HandleStreakReset;
		
		EventsCentral.MissileLauncherOpened -= HandleMissileLauncherOpened;
		
		EventsCentral.ReachedCriticalLife -= HandleReachedCriticalLife;
	}
	
	/// <summary>
	/// Runs when a dialog opens. The rule for most steps: a step's hint text goes off when its
	/// Complete or Error dialog is called and back on when its Trigger or Error dialog is
	/// dismissed. For example, with Tutorial03b_Error, TutText_02_Use2Missiles goes off while the
	/// error dialog is up and returns when the player dismisses it, so the player can retry.
	/// </summary>
	private void HandleDialogCalled(object sender, DialogCaller.DialogDimissedEventArgs e) {
		if (e.CurrentDialog == Enums.eDialogs.Tutorial02b_Complete) {
			Arrow_Shield.GetComponent<MovingArrow>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03a_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03a_Error) {
			TutText_01_LaunchMissile.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03b_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03b_Error) {
			TutText_02_Use2Missiles.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03c_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03c_Error) {
			TutText_11_DestroyCopter.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03d_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03d_Error) {
			// Both launcher texts are cleared, because HandleMissileLauncherOpened may already
			// have swapped 12a for 12b.
			TutText_12a_DestroyLauncher_Wait.GetComponent<GlowingTexts>().SetaAtivacao(false);
			TutText_12b_DestroyLauncher_Attack.GetComponent<GlowingTexts>().SetaAtivacao(false);
			
			mWaitingMissileLauncherOpen = false;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03e_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial03e_Error) {
			TutText_15_DestroyFastCar.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03f_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03f_Error) {
			TutText_13_Use3MissilesArmoredTank.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03g_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03g_Error) {
			TutText_14_Use3MissilesBattleship.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03h_Complete
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03h_Error) {
			TutText_03_DoNotHitAlly.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03j_Trigger) {
			mIsMinibossTutorialActive = true;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03j_Complete) {
			TutText_04_HitHimNow.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial04a_Trigger02) {
			// Setting the flag here stops HandleStreakReset from showing its own on-fire mistake
			// hint and arrow during this step.
			mAlreadyShowedOnFireMistakeMessage = true;
			
			Arrow_OnFire.GetComponent<MovingArrow>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial04a_Complete) {
			TutText_06_DoNotMiss.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial04a_Error) {
			// On an error the on-fire arrow comes back and the do-not-miss text goes off;
			// dismissing the error reverses both.
			Arrow_OnFire.GetComponent<MovingArrow>().SetaAtivacao(true);
			TutText_06_DoNotMiss.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial05a_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05a_Error ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05b_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05b_Error ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05c_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05c_Error) {
			TutText_07_Use3Missiles.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial06a_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial06a_Error) {
			TutText_05_UseANuclearBomb.GetComponent<GlowingTexts>().SetaAtivacao(false);
			Arrow_NuclearBomb.GetComponent<MovingArrow>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial06b_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial06b_Error) {
			TutText_08_UseMag.GetComponent<GlowingTexts>().SetaAtivacao(false);
			Arrow_MagBomb.GetComponent<MovingArrow>().SetaAtivacao(false);
			TutText_08b_DestroySlowed.GetComponent<GlowingTexts>().SetaAtivacao(false);
			
			// Ends the window in which a magnetic bomb detonation swaps the use-mag hint for the
			// destroy-slowed hint.
			mIsWaitingMagBombDetonation = false;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial07a_Complete) {
			Arrow_BombCounter.GetComponent<MovingArrow>().SetaAtivacao(true);
			MissileQuantityDisplayTextObj.SetActive ( true );
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial07b_Complete ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial07b_Error) {
			TutText_09_Touch2Different.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
	}

	/// <summary>
	/// Runs when a dialog closes, so a hint appears only after the player has read the instruction;
	/// the cases mirror HandleDialogCalled.
	/// </summary>
	private void HandleDialogDismissed(object sender, DialogCaller.DialogDimissedEventArgs e) {
		if (e.CurrentDialog == Enums.eDialogs.Tutorial02b_Complete02) {
			Arrow_Shield.GetComponent<MovingArrow>().SetaAtivacao(false);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03a_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03a_Error) {
			TutText_01_LaunchMissile.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03b_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03b_Error) {
			TutText_02_Use2Missiles.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03c_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03c_Error) {
			TutText_11_DestroyCopter.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03d_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03d_Error) {
			TutText_12a_DestroyLauncher_Wait.GetComponent<GlowingTexts>().SetaAtivacao(true);
			
			// Arms HandleMissileLauncherOpened; the launcher event is ignored until this step
			// begins.
			mWaitingMissileLauncherOpen = true;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03e_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03e_Error) {
			TutText_15_DestroyFastCar.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03f_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03f_Error) {
			TutText_13_Use3MissilesArmoredTank.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03g_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03g_Error) {
			TutText_14_Use3MissilesBattleship.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03h_Trigger
		         || e.CurrentDialog == Enums.eDialogs.Tutorial03h_Error) {
			TutText_03_DoNotHitAlly.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial03j_Complete) {
			mIsMinibossTutorialActive = false;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial04a_Trigger02
		         || e.CurrentDialog == Enums.eDialogs.Tutorial04a_Error) {
			Arrow_OnFire.GetComponent<MovingArrow>().SetaAtivacao(false);
			
			TutText_06_DoNotMiss.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial04a_Complete) {
			// Re-enables the streak-reset mistake hint once the on-fire step is finished.
			mAlreadyShowedOnFireMistakeMessage = false;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial05a_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05a_Error ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05b_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05b_Error ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05c_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial05c_Error) {
			TutText_07_Use3Missiles.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial06a_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial06a_Error) {
			TutText_05_UseANuclearBomb.GetComponent<GlowingTexts>().SetaAtivacao(true);
			Arrow_NuclearBomb.GetComponent<MovingArrow>().SetaAtivacao(true);
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial06b_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial06b_Error) {
			TutText_08_UseMag.GetComponent<GlowingTexts>().SetaAtivacao(true);
			Arrow_MagBomb.GetComponent<MovingArrow>().SetaAtivacao(true);
			
			// From here until the Tutorial06b Complete or Error dialog, a MagneticBomb detonation
			// moves the hint on to its second text.
			mIsWaitingMagBombDetonation = true;
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial07a_Complete) {
			Arrow_BombCounter.GetComponent<MovingArrow>().SetaAtivacao(false);
			MissileQuantityDisplayTextObj.SetActive ( false );
		}
		else if (e.CurrentDialog == Enums.eDialogs.Tutorial07b_Trigger ||
		         e.CurrentDialog == Enums.eDialogs.Tutorial07b_Error) {
			TutText_09_Touch2Different.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
	}
	
	/// <summary>
	/// Subscribed only when the tutorial is active, and acts only inside the Tutorial03j window, so
	/// a mini-boss outside that step shows nothing.
	/// </summary>
	private void HandleMiniBossOpened(object sender, System.EventArgs e) {
		if (mIsMinibossTutorialActive) {
			TutText_04_HitHimNow.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
	}
	
	private void HandleMiniBossClosed(object sender, System.EventArgs e) {
		if (mIsMinibossTutorialActive) {
			TutText_04_HitHimNow.GetComponent<GlowingTexts>().SetaAtivacao(false);
		}
	}
	
	/// <summary>
	/// Shows the drag-finger hint while on-fire mode is active, but only for players whose lifetime
	/// on-fire count is still below the tutorial threshold. The field records that the hint was
	/// turned on, so turning mode off only turns it off in that case.
	/// </summary>
	private void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e) {
		if (e.Active) {
			if (PersistenceManager.Instance.GetInt("LifetimeTriggeredOnFires") < Constantes.MINIMUM_ONFIRES_TRIGGERED_TO_AVOID_TUTORIAL) {
				mIsOnFireTutorialActive = true;
				TutText_06b_DragFinger.GetComponent<GlowingTexts>().SetaAtivacao(true);
			}
		} else {
			if (mIsOnFireTutorialActive) {
				TutText_06b_DragFinger.GetComponent<GlowingTexts>().SetaAtivacao(false);
				mIsOnFireTutorialActive = false;
			}
		}
	}
	
	private void HandleSpecialWeaponDetonated(object sender, ConsumablesManager.SpecialWeaponDetonatedEventArgs e) {
		// Only a MagneticBomb detonation matters here, and only while the tutorial is waiting for
		// one; other weapon types are ignored.
		if (e.WeaponType == typeof(MagneticBomb)) {
			if (mIsWaitingMagBombDetonation) {
				TutText_08_UseMag.GetComponent<GlowingTexts>().SetaAtivacao(false);
				Arrow_MagBomb.GetComponent<MovingArrow>().SetaAtivacao(false);
				
				TutText_08b_DestroySlowed.GetComponent<GlowingTexts>().SetaAtivacao(true);
			}
		}
	}
	
	private void HandleStreakReset(object sender, ScoreManager.StreakResetEventArgs e) {
		// Tutorial Mistake On Fire step 01
		if (PersistenceManager.Instance.GetInt("LifetimeTriggeredOnFires") < Constantes.MINIMUM_ONFIRES_TRIGGERED_TO_AVOID_TUTORIAL) {
			if (!mAlreadyShowedOnFireMistakeMessage) {
				mAlreadyShowedOnFireMistakeMessage = true;
				
				TutText_10_MistakeResetOnFire.GetComponent<GlowingTexts>().SetaAtivacao(true);
				Arrow_OnFire.GetComponent<MovingArrow>().SetaAtivacao(true);
				
				// The text and arrow are turned off by the action scheduled with 4f; its handle
				// goes into mRunningCoroutines so OnDestroy can stop it if it is still pending.
				mRunningCoroutines.Add(AsyncManager.ExecuteAction(null, 4f, () => {
					TutText_10_MistakeResetOnFire.GetComponent<GlowingTexts>().SetaAtivacao(false);
					Arrow_OnFire.GetComponent<MovingArrow>().SetaAtivacao(false);
				}));
			}
		}
	}
	
	private void HandleMissileLauncherOpened(object sender, System.EventArgs e) {
		// Ignored unless the Tutorial03d step is running, so a launcher opening at any other time
		// leaves the texts as they are.
		if (mWaitingMissileLauncherOpen) {
			TutText_12a_DestroyLauncher_Wait.GetComponent<GlowingTexts>().SetaAtivacao(false);
			TutText_12b_DestroyLauncher_Attack.GetComponent<GlowingTexts>().SetaAtivacao(true);
		}
	}
	
	private void HandleReachedCriticalLife(object sender, System.EventArgs e) {
		// Three gates must all pass: the nuclear feature is unlocked, lifetime nukes are below the
		// threshold, and the arrow has not been shown yet. The last flag is never reset here, so
		// the arrow shows at most once for each HUD instance.
		if (mNuclearUnlocked) {
			if (PersistenceManager.Instance.GetInt("LifetimeUsedNuclearBombs") < Constantes.MINIMUM_NUKES_USED_TO_AVOID_TUTORIAL) {
				if (!mAlreadyShowedUseNuclearArrow) {
					mAlreadyShowedUseNuclearArrow = true;
					
					Arrow_NuclearBomb.GetComponent<MovingArrow>().SetaAtivacao(true);
					
					// The arrow is turned off by the action scheduled with 4f, tracked like the
					// streak-reset hint so it can be stopped on destroy.
					mRunningCoroutines.Add(AsyncManager.ExecuteAction(null, 4f, () => {
						Arrow_NuclearBomb.GetComponent<MovingArrow>().SetaAtivacao(false);
					}));
				}
			}
		}
	}
	
  /// <summary>
  /// Passes the mission straight to the MissionCompleteBox component; the HUD keeps no state for
  /// it.
  /// </summary>
  public void OnMissionComplete(Missions.Mission mission) {
    MissionCompleteBox.GetComponent<MissionCompleteBox>().OnMissionComplete(mission);
  }

  /// <summary>
  /// Passes the rewardable and its value to the wave-cleared display unchanged.
  /// </summary>
  public void OnBossKilled(IInterwaveRewardable rewardable, int rewardValue) {
    WaveClearedRoot.GetComponent<WaveClearedRootBehaviour>().OnWaveCleared(rewardable, rewardValue);
  }
	
	/// <summary>
	/// Removes handles whose actions AsyncManager no longer reports as running, so the list keeps
	/// only pending actions for OnDestroy to stop.
	/// </summary>
	void Update () {
		if (!mRunningCoroutines.IsEmpty()) {
			for (int count=0; count < mRunningCoroutines.Count; count++)
			{
				if (!AsyncManager.IsExecuting(mRunningCoroutines[count])) {
					mRunningCoroutines.RemoveAt(count);
					Debug.Log("Limpou co-rotina da HUD");
				}
			}
		}
	}

	/// <summary>
	/// Escape behaves like the pause button, and the method returns true in every case.
	/// </summary>
	public override bool OnEscapeKeyDown() {
		this.PauseButtonAction();		
		return true;
	}
}
