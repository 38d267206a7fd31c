/*
 * Runs the game-over popup's staged reveal once the popup layer has moved in. It scrolls the match
 * score up from zero, brings in the multiplier label and value, and scrolls the score to its
 * multiplied value. It then counts up gold and diamonds, and finally saves and reports records. A
 * step enum advances by one each time a wait in CustomUpdate elapses or an animation callback
 * fires, so the enum order is the play order. SetValues must be called first, then CustomUpdate
 * every frame, with the layer-effect hooks telling the sequence when it may start or must stop.
 */
using UnityEngine;
using System;

/// <summary>
/// Class to manage the game over popup stats
/// </summary>
public class GameOverStats2 {

    /// <summary>
    /// Seconds counted in Step1 after the layer effect has finished, before the match score starts
    /// scrolling.
    /// </summary>
    private const float WARMUP_BEFORE_MATCH_SCORE = 0.25f;
    private const float WARMUP_BEFORE_MULTIPLIER_TEXT = 0.15f;
    /// <summary>
    /// Also reused as the delay before the new-record pop in
    /// HandleMultipliedScoreAnimationScaleUpStarted.
    /// </summary>
    private const float WARMUP_BEFORE_MULTIPLIER = 0.4f;
    private const float WARMUP_BEFORE_MULTIPLIED_SCORE = 0.15f;
    private const float DELAY_BETWEEN_GOLD_AND_DIAMOND = 0.2f;

	/// <summary>
	/// Scene objects handed in by the constructor; this class only rewrites their text and toggles
	/// their active state.
	/// </summary>
	private GameObject ScoreObj;
	private GameObject MultiplierObj;
	private GameObject MatchCurrencyObj;
	private GameObject NewRecordRootObj;
	private GameObject ScoreParticle;
	private GameObject MultiplierTextObj;
	private GameObject CurrentBestTextObj;

	private GameObject FeedbackMatchCurrency;

	private GameObject ReviewStuffRootObj;

	private GameObject MatchDiamondsObj;
	private GameObject FeedbackMatchDiamonds;

	// Animations in Step 2
    private ScoreAnim_ScrollThenScale mMatchScoreAnim = new ScoreAnim_ScrollThenScale(0f, true, 1.5f);
    
    // Animations in Steps 4 and 6, first appearance
    private NewCodeAnimationManager.NewTk2dTextScaleAnimation mMultiplierEntranceAnim = 
        new NewCodeAnimationManager.NewTk2dTextScaleAnimation(
			new float[] { 0f, .2f },
			new System.ValueType[] { Vector3.one * 8, Vector3.one },
			Vector3.one * 8);
	
    /// <summary>
    /// Label entrance for Step 4: the text starts at 8x scale and shrinks to normal between keys 0
    /// and 0.2, the same shape as the multiplier value's entrance.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dTextScaleAnimation mMultiplierTextEntranceAnim =
        new NewCodeAnimationManager.NewTk2dTextScaleAnimation( 
			new float[] { 0f, .2f},
			new System.ValueType[] { Vector3.one * 8, Vector3.one },
			Vector3.one * 8);
    
    // Fading animations
    private NewCodeAnimationManager.NewTk2dTextColorAnimation mMultiplierFadeAnim = new NewCodeAnimationManager.NewTk2dTextColorAnimation(
			new float[] { 0f, .5f},
			new System.ValueType[] { new Color(1f,1f,1,1f), new Color(1,1,1,0f) },
			new Color(1f,1,1,1f));
    /// <summary>
    /// Fades the label's alpha from 1 to 0 between keys 0 and 0.5; it starts when the Step5 wait
    /// ends, while the value's own fade starts at the final score's scale-up.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dTextColorAnimation mMultiplierTextFadeAnim = new NewCodeAnimationManager.NewTk2dTextColorAnimation(
			new float[] { 0f, .5f},
			new System.ValueType[] { new Color(1f,1,1,1f), new Color(1,1,1,0f) },
			new Color(1f,1,1,1f));

    // Animations in Step 8
    private ScoreAnim_ScrollThenScale mMultipliedScoreAnim = new ScoreAnim_ScrollThenScale(.8f, true, 1.5f);
	/// <summary>
	/// New-record pop: relative scale jumps from 1 to 1.5 by key 0.1, holds until 0.9, and returns
	/// to 1 at key 1.
	/// </summary>
	private NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation mNewRecordRootScaleAnim = 
		new NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation(
			new float[]  { 0f,     .1f,        .9f,          1f },
			new ValueType[] { 
				Vector3.one,        Vector3.one*1.5f, Vector3.one*1.5f, Vector3.one,
			},
			Vector3.one);

	// Animations in Step 9
	private ScoreAnim_ScrollThenScale mMatchGoldAnim = new ScoreAnim_ScrollThenScale(0f, true, 1.5f);
	
    // Animations in Step 11
    private ScoreAnim_ScrollThenScale mMatchDiamondsAnim = new ScoreAnim_ScrollThenScale(0f, true, 1.5f);
	
	// review stuff animation:
	private NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation mReviewStuffEntranceAnim = 
		new NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation( 
			new float[] { 0f, .4f},
			new System.ValueType[] { Vector3.zero, new Vector3(0, -.430828f, 0) },
			Vector3.zero);
	/// <summary>
	/// Moves up by the same offset the entrance moved down, so running both leaves the review panel
	/// where it started.
	/// </summary>
	private NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation mReviewStuffExitAnim = 
		new NewCodeAnimationManager.NewGameobjectPositionIncrementAnimation( 
			new float[] { 0f, .4f},
			new System.ValueType[] { Vector3.zero, new Vector3(0, .430828f, 0) },
			Vector3.zero);
	/// <summary>
	/// True while either review slide runs; the review buttons ignore presses until
	/// HandleReviewStuffAnimEnded clears it.
	/// </summary>
	private bool mAnimatingReviewStuff = false;
	/// <summary>
	/// Keeps the review entrance to one play per instance, even if the layer effect finishes more
	/// than once.
	/// </summary>
	private bool mReviewStuffAlreadyAnimated = false;
    
    // Update step for a new updated score
    private enum UpdateSteps
    {
        /// <summary>
        /// Default value of the step field; SetValues moves from here to Step1 by adding one, so
        /// the members must stay in play order.
        /// </summary>
        Step0_NotStartedYet,
        Step1_WaitingLayerMovement, 
        Step2_UpdatingMatchScore,
        Step3_WaitingBeforeMultiplierText,
        Step4_UpdatingMultiplierText,
        Step5_WaitingBeforeMultiplier,
        Step6_UpdatingMultiplier,
        Step7_WaitingBeforeMultipliedScore,
        Step8_UpdatingMultipliedScore,
        Step9_UpdatingMatchGold,
        Step10_DelayBetweenGoldAndDiamond,
        Step11_UpdatingMatchDiamonds,
        Step12_Finished,
    }

    // State control stuff
    private UpdateSteps mCurrentUpdateStep;
    private PlayerLevelConfigs mPlayerLevelConfigs;
    /// <summary>
    /// Seconds spent in the current waiting step; every step switch resets it to zero.
    /// </summary>
    private float mElapsed;
    
    // Passed values
    private int mMatchScore;
    private int mMatchCurrency;
    private int mMatchDiamonds;
    private int mBaseCurrency;
    private int mWave;
    // Computed values
    private int mMultipliedMatchScore;
    /// <summary>
    /// Step1 does not count time until this is true; OnLayerEffectFinished sets it.
    /// </summary>
    private bool mFinishedLayerEffect;

    /// <summary>
    /// Hides the new-record root, multiplier value and label so each appears only when its step
    /// activates it.
    /// </summary>
    public GameOverStats2(GameObject scoreObj, GameObject multiplierObj, GameObject matchCurrencyObj, GameObject newRecordObj, GameObject scoreParticleObj, GameObject multiplierTextObj, GameObject currentBestObj, 
						  GameObject feedbackMatchCurrencyObj, GameObject reviewStuffObj,
						  GameObject matchDiamondsObj, GameObject feedbackMatchDiamonds)
    {
        this.ScoreObj = scoreObj;
        this.MultiplierObj = multiplierObj;
        this.MatchCurrencyObj = matchCurrencyObj;
        this.NewRecordRootObj = newRecordObj;
        this.ScoreParticle = scoreParticleObj;
        this.MultiplierTextObj = multiplierTextObj;
        this.CurrentBestTextObj = currentBestObj;
        this.FeedbackMatchCurrency = feedbackMatchCurrencyObj;
        this.ReviewStuffRootObj = reviewStuffObj;

        this.MatchDiamondsObj = matchDiamondsObj;
        this.FeedbackMatchDiamonds = feedbackMatchDiamonds;

        NewRecordRootObj.SetActive(false);
        MultiplierObj.SetActive(false);
        MultiplierTextObj.SetActive(false);

        // Both slides share one handler that only clears the busy flag, so the flag means "some
        // review slide is running".
        mReviewStuffEntranceAnim.AnimationEnded += HandleReviewStuffAnimEnded;
        mReviewStuffExitAnim.AnimationEnded += HandleReviewStuffAnimEnded;
        
    }
	
	private void HandleReviewStuffAnimEnded (object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
	{
		this.mAnimatingReviewStuff = false;
	}
	
	/// <summary>
	/// Ignored mid-slide, so a repeated tap cannot notify the review manager twice or restart the
	/// exit slide.
	/// </summary>
	public void BtnReviewAction()
	{
		if(!mAnimatingReviewStuff)
		{
			ReviewManager.ClickedReviewNotification();
			RemoveReviewNotif();
		}
	}
	
	public void BtnCloseReviewAction()
	{
		if(!mAnimatingReviewStuff)
		{
			ReviewManager.ClosedReviewNotification();
			RemoveReviewNotif();
		}
	}
	
	/// <summary>
	/// Starts the upward slide and marks the panel busy until the exit animation's end event fires.
	/// </summary>
	private void RemoveReviewNotif()
	{
		NewCodeAnimationManager.Instance.ActivateAnimation(mReviewStuffExitAnim, new object[] { ReviewStuffRootObj });
		mAnimatingReviewStuff = true;
	}

    /// <summary>
    /// Stores the match results and precomputes the final score. For example, a multiplier of 1.25
    /// and a score of 1000 give 1250. All counters are reset to "0", and Step0 is advanced to
    /// Step1.
    /// </summary>
    public void SetValues(int matchScore, int matchCurrency, int matchDiamonds, int wave, PlayerLevelConfigs playerlevelConfigs)
    {
        this.mMatchScore = matchScore;
        this.mMatchCurrency = matchCurrency;
        this.mMatchDiamonds = matchDiamonds;
        this.mWave = wave;
        this.mPlayerLevelConfigs = playerlevelConfigs;

        // The persisted PlayerLevel is used directly as an index, so it must be within the
        // PlayerLevels array.
        float multiplier = playerlevelConfigs.PlayerLevels[PersistenceManager.Instance.GetInt("PlayerLevel")].ScoreMultiplier;
        mMultipliedMatchScore = Mathf.RoundToInt(mMatchScore * multiplier);
        // The label is built from the float's default string form, e.g. "x1.25".
        UpdateText(MultiplierObj.GetComponent<tk2dTextMesh>(), "x" + multiplier);

        mBaseCurrency = PersistenceManager.Instance.GetInt("Currency");

        UpdateText(ScoreObj.GetComponent<tk2dTextMesh>(), "0");
        UpdateText(MatchCurrencyObj.GetComponent<tk2dTextMesh>(), "0");
        UpdateText(MatchDiamondsObj.GetComponent<tk2dTextMesh>(), "0");

        // Moves to Step1 and zeroes mElapsed; Step1 then waits for the layer-effect flag.
        SwitchUpdateStep();

        // Cleared after the step switch, so a layer effect that finished before SetValues is
        // forgotten; SetValues must come first.
        mFinishedLayerEffect = false;

        // Shows the stored record as it was before this match, since the record is only written in
        // Step12.
        UpdateBestScoreText();
    }

    /// <summary>
    /// Advances the current step and returns true once all steps have finished.
    /// </summary>
    /// <param name="deltaTime"></param>
    /// <returns></returns>
    public bool CustomUpdate(float deltaTime)
    {
        // Only timed waits and manually ticked scroll animations have cases here; Step4 and Step6
        // advance through the animation manager's end callbacks.
        switch (mCurrentUpdateStep)
        {
            // With a deltaTime of 0.1, elapsed reaches 0.1, 0.2 and 0.3, so Step2 starts on the
            // third frame after the flag is set.
            case UpdateSteps.Step1_WaitingLayerMovement:
                if (mFinishedLayerEffect)
                {
                    mElapsed += deltaTime;
                    if (mElapsed >= WARMUP_BEFORE_MATCH_SCORE)
                    {
                        SwitchUpdateStep();
                    }
                }
                break;
            case UpdateSteps.Step2_UpdatingMatchScore:
                // The scroll animation is ticked here rather than by the animation manager; its
                // scale-up and end events move the sequence on.
                mMatchScoreAnim.CustomUpdate(deltaTime);
                break;
            case UpdateSteps.Step3_WaitingBeforeMultiplierText:
                mElapsed += deltaTime;
                if (mElapsed >= WARMUP_BEFORE_MULTIPLIER_TEXT)
                {
                    SwitchUpdateStep();
                }
                break;
            case UpdateSteps.Step5_WaitingBeforeMultiplier:
                mElapsed += deltaTime;
                if (mElapsed >= WARMUP_BEFORE_MULTIPLIER)
                {
                    // The label fades out as Step6 brings in the multiplier value, so the two
                    // overlap on screen.
                    NewCodeAnimationManager.Instance.ActivateAnimation(mMultiplierTextFadeAnim, new object[] { MultiplierTextObj.GetComponent<tk2dTextMesh>() });
                    SwitchUpdateStep();
                }
                break;
            // Nothing to tick; HandleMultiplierAnimationEnded ends this step.
            case UpdateSteps.Step6_UpdatingMultiplier:
                break;
            case UpdateSteps.Step7_WaitingBeforeMultipliedScore:
                mElapsed += deltaTime;
                if (mElapsed >= WARMUP_BEFORE_MULTIPLIED_SCORE)
                {
                    SwitchUpdateStep();
                }
                break;
            case UpdateSteps.Step8_UpdatingMultipliedScore:
                mMultipliedScoreAnim.CustomUpdate(deltaTime);
                break;
            case UpdateSteps.Step9_UpdatingMatchGold:
                mMatchGoldAnim.CustomUpdate(deltaTime);
                break;
            case UpdateSteps.Step10_DelayBetweenGoldAndDiamond:
                mElapsed += deltaTime;
                if (mElapsed >= DELAY_BETWEEN_GOLD_AND_DIAMOND)
                {
                    SwitchUpdateStep();
                }
                break;
            case UpdateSteps.Step11_UpdatingMatchDiamonds:
                mMatchDiamondsAnim.CustomUpdate(deltaTime);
                break;
        }

        // Callers can stop driving this object once this returns true.
        return mCurrentUpdateStep == UpdateSteps.Step12_Finished;
    }

    private void UpdateBestScoreText()
    {
        // Reads the persisted record and formats it with the localized best-score prefix.
        int audCurrentBest = PersistenceManager.Instance.GetInt("Record");
        tk2dTextMesh textMesh = CurrentBestTextObj.GetComponent<tk2dTextMesh>();
        textMesh.text = Strings.BEST_SCORE + ": " + audCurrentBest;
        textMesh.Commit();
    }

    /// <summary>
    /// Commit is needed after changing the text for the mesh to show it.
    /// </summary>
    private void UpdateText(tk2dTextMesh textMesh, string text)
    {
        textMesh.text = text;
        textMesh.Commit();
    }

    #region Steps Management

    /// <summary>
    /// Steps forward by enum value, so inserting or reordering members changes the sequence.
    /// </summary>
    private void SwitchUpdateStep()
    {
        mCurrentUpdateStep = (UpdateSteps)((int)mCurrentUpdateStep + 1);

        SwitchUpdateStep(mCurrentUpdateStep);
    }

    /// <summary>
    /// Every switch zeroes the wait timer and then runs the entry actions of the new step; steps
    /// without a case only reset the timer.
    /// </summary>
    private void SwitchUpdateStep(UpdateSteps nextStep)
    {
        mCurrentUpdateStep = nextStep;
        mElapsed = 0f;

        switch (mCurrentUpdateStep)
        {
            case UpdateSteps.Step2_UpdatingMatchScore:
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.NumberScroll.ToString(),true);
                // Scrolls from 0 up to the raw match score on the score text.
                mMatchScoreAnim.Activate(ScoreObj.GetComponent<tk2dTextMesh>(), 0, mMatchScore);
                // On scale-up the scroll sound is swapped for a short sting; on end the sequence
                // moves to Step3.
                mMatchScoreAnim.AnimationScaleUpStarted += HandleMatchScoreAnimationScaleUpStarted;
                mMatchScoreAnim.AnimationEnded += HandleMatchScoreAnimationEnded;
                break;
            case UpdateSteps.Step4_UpdatingMultiplierText:
                // The object is activated before its animation so the scale is visible from the
                // first key.
                MultiplierTextObj.SetActive(true);
				NewCodeAnimationManager.Instance.ActivateAnimation(mMultiplierTextEntranceAnim, new object[] { MultiplierTextObj.GetComponent<tk2dTextMesh>() });
                mMultiplierTextEntranceAnim.AnimationEnded += HandleMultiplierTextEntranceAnimEnded;
                break;
            case UpdateSteps.Step6_UpdatingMultiplier:
                MultiplierObj.SetActive(true);
				NewCodeAnimationManager.Instance.ActivateAnimation(mMultiplierEntranceAnim, new object[] { MultiplierObj.GetComponent<tk2dTextMesh>() });
                mMultiplierEntranceAnim.AnimationEnded += HandleMultiplierAnimationEnded;
                break;
            case UpdateSteps.Step8_UpdatingMultipliedScore:
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.NumberScroll.ToString(),true);
                // Continues on the same text mesh from the raw score to the multiplied score, e.g.
                // 1000 to 1250.
                mMultipliedScoreAnim.Activate(ScoreObj.GetComponent<tk2dTextMesh>(), mMatchScore, mMultipliedMatchScore);
                mMultipliedScoreAnim.AnimationScaleUpStarted += HandleMultipliedScoreAnimationScaleUpStarted;
                mMultipliedScoreAnim.AnimationEnded += HandleMultipliedScoreAnimationEnded;
                break;
            case UpdateSteps.Step9_UpdatingMatchGold:
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.CoinLoop.ToString(),true);
                mMatchGoldAnim.Activate(MatchCurrencyObj.GetComponent<tk2dTextMesh>(), 0, mMatchCurrency);
                // Gold advances when its scale-up starts, not when the animation ends, so the
                // Step10 delay overlaps the gold scale-up.
                mMatchGoldAnim.AnimationScaleUpStarted += HandleMatchGoldScrollAnimationEnded;
                break;
            case UpdateSteps.Step11_UpdatingMatchDiamonds:
                SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.CoinLoop.ToString(),true);
                mMatchDiamondsAnim.Activate(MatchDiamondsObj.GetComponent<tk2dTextMesh>(), 0, mMatchDiamonds);
                mMatchDiamondsAnim.AnimationScaleUpStarted += HandleMatchDiamondsScrollAnimationEnded;
                break;
            case UpdateSteps.Step12_Finished:
                // Record and wave record are updated only when beaten; setting the synced flags to
                // 0 marks the new values for later syncing.
                int oldRecord = PersistenceManager.Instance.GetInt("Record");
                if (mMultipliedMatchScore > oldRecord)
                {
                    PersistenceManager.Instance.SetInt("Record", mMultipliedMatchScore);
                    PersistenceManager.Instance.SetInt("HighScoreSynced", 0);
                }

                int oldWave = PersistenceManager.Instance.GetInt("WaveRecord");
                if (mWave > oldWave) 
                {
                    PersistenceManager.Instance.SetInt("WaveRecord", mWave);
                    PersistenceManager.Instance.SetInt("HighWaveSynced", 0);
                }

                // Score, wave and the achievement message are sent every time this step is
                // entered, record or not.
                GamecenterSafeBlockingCalls.ReportScore(mMultipliedMatchScore);
                GamecenterSafeBlockingCalls.ReportWave(mWave);

                AchievementManager.Instance.OnMessageGenerated("ACH_MSG_SCORE", mMultipliedMatchScore);
                // Refreshes the best-score line so a record set just now shows.
                UpdateBestScoreText();
                break;
        }
        
    }

    #endregion
        
    #region Animations Callbacks

    void HandleMultipliedScoreAnimationEnded(object sender, EventArgs e)
    {
        SwitchUpdateStep();
    }

    /// <summary>
    /// Stops the scroll loop and plays the final sound and particles. It compares with the stored
    /// record, which Step12 has not written yet, so a beaten record shows the new-record root. The
    /// record pop follows after a 0.4 second delay. The multiplier value fades here.
    /// </summary>
    void HandleMultipliedScoreAnimationScaleUpStarted(object sender, EventArgs e)
    {
        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.NumberScroll.ToString());
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ScoreScaleUpFinal.ToString(),false);

        ScoreParticle.GetComponent<PlayScoreParticles>().Play();

        int currentRecord = PersistenceManager.Instance.GetInt("Record");

        if (mMultipliedMatchScore > currentRecord)
        { 
            // Add a new record

            NewRecordRootObj.SetActive(true);
            
            // Runs after the delay through AsyncManager, so it can still play if CancelAnimations
            // has already run.
            AsyncManager.ExecuteAction(null, WARMUP_BEFORE_MULTIPLIER, () =>
            {
                SoundEffectsPlayer.Instance.PlaySpecificPitch(Enums.eSoundEffects.ScoreScaleUpFinal.ToString(), 1.25f, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(mNewRecordRootScaleAnim, new object[] { NewRecordRootObj });
			});

        }
        NewCodeAnimationManager.Instance.ActivateAnimation(mMultiplierFadeAnim, new object[] { MultiplierObj.GetComponent<tk2dTextMesh>() });

    }

    void HandleMatchScoreAnimationScaleUpStarted(object sender, EventArgs e)
    {
        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.NumberScroll.ToString());
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ScoreScaleUpTemp.ToString(), false);
    }

    void HandleMatchScoreAnimationEnded(object sender, EventArgs e)
    {
        SwitchUpdateStep();
    }

    /// <summary>
    /// Ends the label entrance with a sound and camera shake, then moves to the Step5 wait.
    /// </summary>
    void HandleMultiplierTextEntranceAnimEnded(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.IconReachesBar.ToString(), false);

        Camera.main.gameObject.GetComponent<CameraCodeAnimation>().PlayRandomTrembleAnimation(CameraCodeAnimation.eIntensity.Medium);

        SwitchUpdateStep();
    }

    /// <summary>
    /// Same feedback as the label; moves to the Step7 wait before the multiplied score scroll.
    /// </summary>
    void HandleMultiplierAnimationEnded(object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.IconReachesBar.ToString(), false);

        Camera.main.gameObject.GetComponent<CameraCodeAnimation>().PlayRandomTrembleAnimation(CameraCodeAnimation.eIntensity.Medium);

        SwitchUpdateStep();
    }


    /// <summary>
    /// Bound to the gold animation's scale-up event despite its name; it stops the coin loop, plays
    /// feedback particles and enters Step10.
    /// </summary>
    void HandleMatchGoldScrollAnimationEnded(object sender, EventArgs e)
    {
        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.CoinLoop.ToString());
        FeedbackMatchCurrency.GetComponent<PlayScoreParticles>().Play();
        SwitchUpdateStep();
    }

    /// <summary>
    /// Last animated step; advancing from here enters Step12, which saves and reports the results.
    /// </summary>
    void HandleMatchDiamondsScrollAnimationEnded(object sender, EventArgs e)
    {
        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.CoinLoop.ToString());
        FeedbackMatchDiamonds.GetComponent<PlayScoreParticles>().Play();

        SwitchUpdateStep();
    }

    #endregion

    #region Forcefully Cancellination

    /// <summary>
    /// Lets a press on the parent layer skip the whole reveal.
    /// </summary>
    public void OnMotherLayerButtonPressed()
    {
        CancelAnimations();
    }

    /// <summary>
    /// Does nothing once finished. It clears every animation in the shared manager, not only this
    /// popup's, stops the four counters and writes their final values. Temporary elements are
    /// hidden and the loops silenced. It then jumps straight to Step12, so records are still saved
    /// and reported.
    /// </summary>
    private void CancelAnimations()
    {
        if (mCurrentUpdateStep != UpdateSteps.Step12_Finished)
        {
            NewCodeAnimationManager.Instance.EndAndRemoveAllAnimations();

            mMatchScoreAnim.Stop();
            mMultipliedScoreAnim.Stop();
            mMatchGoldAnim.Stop();
            mMatchDiamondsAnim.Stop();
            MatchCurrencyObj.GetComponent<tk2dTextMesh>().text = mMatchCurrency.ToString();
            MatchDiamondsObj.GetComponent<tk2dTextMesh>().text = mMatchDiamonds.ToString();
            ScoreObj.GetComponent<tk2dTextMesh>().text = mMultipliedMatchScore.ToString();
            
            DeactivateTempElements();
            
            SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.NumberScroll.ToString());
            SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.CoinLoop.ToString());
            SwitchUpdateStep(UpdateSteps.Step12_Finished);
        }
    }

    /// <summary>
    /// Hides the multiplier, label, score particles and both feedback effects; the score text and
    /// counters stay visible.
    /// </summary>
    private void DeactivateTempElements()
    {
        MultiplierObj.SetActive(false);
        MultiplierTextObj.SetActive(false);
        ScoreParticle.SetActive(false);

        FeedbackMatchCurrency.SetActive(false);
        FeedbackMatchDiamonds.SetActive(false);
    }

    /// <summary>
    /// Sets the step directly without running Step12's entry actions, so nothing is saved or
    /// reported.
    /// </summary>
    private void PrematurelyFinishSteps()
    {
        mCurrentUpdateStep = UpdateSteps.Step12_Finished;
    }
    #endregion


    /// <summary>
    /// When the layer begins leaving, temporary elements are hidden at once rather than at the end
    /// of the effect.
    /// </summary>
    public void OnLayerEffectStarted(bool removing)
    {
        if (removing)
            DeactivateTempElements();
    }

    /// <summary>
    /// Unblocks Step1. On removal it ends the sequence without saving. Otherwise it slides in an
    /// active review notification, once per instance.
    /// </summary>
    public void OnLayerEffectFinished(bool removing)
    {
        mFinishedLayerEffect = true;
		
		if(removing)
			PrematurelyFinishSteps();
		else 
			if(ReviewManager.IsReviewNotificationActive() && !mReviewStuffAlreadyAnimated)
			{
				// Marks the panel busy so the review buttons wait until the entrance slide has
				// ended.
				NewCodeAnimationManager.Instance.ActivateAnimation(mReviewStuffEntranceAnim, new object[] { ReviewStuffRootObj });
				mAnimatingReviewStuff = true;
				mReviewStuffAlreadyAnimated = true;
			}
    }
}
