/*
 * Rotates up to three eligible showcase panels found among this object's children, cross-fading
 * their tk2d sprites and texts every five seconds. Awake collects the eligible panels, shuffles
 * and trims them, and builds click actions in the same order. Activate fades in the first panel,
 * and when that entrance sprite fade ends its handler sets mActive so Update starts cycling.
 * Update and OnButtonPressed share the wrapped current index, so a press acts on the panel most
 * recently faded in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ShowcaseBehaviour : MonoBehaviour
{
    private const float EXIBITION_TIME = 5f;
    private const float FADE_TIME      = 1f;


    /// <summary>
    /// Each entry is reparented under the showcase at the same index, so there must be at least as
    /// many entries as surviving showcases, up to three.
    /// </summary>
    public GameObject[] Bolinhas;


    /// <summary>
    /// Kept in the same order as mShowcaseList, so one index selects both a panel and its action.
    /// </summary>
    private List<System.Action> mActionList;


    private List<GameObject> mShowcaseList = new List<GameObject>();

    /// <summary>
    /// Alpha goes from 1 at key time 0 to 0 at key time 1; the fade-in pair below mirrors it.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mSpriteFadeOutAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 1f },
                                                                                             new ValueType[]{ 1f, 0f },
                                                                                             1f);

    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mTextFadeOutAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[] { 0f, 1f },
                                                                                       new ValueType[]{ 1f, 0f },
                                                                                       1f);

    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mSpriteFadeInAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 1f },
                                                                                            new ValueType[]{ 0f, 1f },
                                                                                            0f);

    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mTextFadeInAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[] { 0f, 1f },
                                                                                      new ValueType[]{ 0f, 1f },
                                                                                      0f);

    /// <summary>
    /// Entrance fades are keyed at 0 and 0.5 rather than 0 and 1.
    /// </summary>
    private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mEntranceSpriteFadeInAnim = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[] { 0f, 0.5f },
                                                                                                    new ValueType[]{ 0f, 1f },
                                                                                                    0f);

    private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mEntranceTextFadeInAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[] { 0f, 0.5f },
                                                                                              new ValueType[]{ 0f, 1f },
                                                                                              0f);

    /// <summary>
    /// Time accumulated toward the next switch; only Activate resets it.
    /// </summary>
    private float mElapsed         = 0f;
    /// <summary>
    /// Set when the entrance sprite fade ends and cleared by Deactivate; gates cycling in Update.
    /// </summary>
    private bool  mActive          = false;
    private int   _currentExibitionIndex = 0;

    private static readonly Color OPAQUE_WHITE      = Color.white;
    private static readonly Color TRANSLUCID_WHITE  = new Color(1f, 1f, 1f, 0f);

    /// <summary>
    /// The setter wraps any value at or past the count to 0; with three showcases, index 2
    /// incremented gives 3, which is stored as 0.
    /// </summary>
    private int mCurrentExibitionIndex
    {
        get
        {
            return this._currentExibitionIndex;
        }

        set
        {
            this._currentExibitionIndex = (value >= this.mShowcaseList.Count) ? 0 : value;
        }
    }


    private void Awake()
    {
        // Only the sprite entrance fade ending turns cycling on; the text entrance fade has no
        // handler.
        this.mEntranceSpriteFadeInAnim.AnimationEnded += this.HandleEntranceAnimationEnded;

        // Eligibility is checked once here and is not rechecked later.
        transform.GetComponentsInChildren<AbstractSingleShowcase>().ForEach((singleShowcase) =>
        {
            if(singleShowcase.GetEligible())
            {
                this.mShowcaseList.Add(singleShowcase.gameObject);
            }
        });

        // The list is shuffled before trimming, so which entries survive varies per load.
        this.mShowcaseList.Shuffle();

        // Removes entries from the end until three remain; shorter lists are left as they are.
        while(this.mShowcaseList.Count > 3)
        {
            this.mShowcaseList.RemoveAt(this.mShowcaseList.Count - 1);
        }

        for(int i = 0; i < this.mShowcaseList.Count; ++i)
        {
            this.Bolinhas[i].transform.parent = this.mShowcaseList[i].transform;
        }

        // Built after the shuffle and trim so that its order matches mShowcaseList.
        this.mActionList = new List<Action>(this.mShowcaseList.Select((singleShowcaseObj) =>
        {
            return singleShowcaseObj.GetComponent<AbstractSingleShowcase>().GetClickAction();
        }));
    }


    private void Update()
    {
        // With one or no showcase there is nothing to rotate to, so a single panel just stays
        // shown.
        if(this.mActive && this.mShowcaseList.Count > 1)
        {
            this.mElapsed += Time.deltaTime;
            if(this.mElapsed >= EXIBITION_TIME)
            {
                // Subtracting keeps the overshoot, so 5.02 seconds leaves 0.02 toward the next
                // switch.
                this.mElapsed -= EXIBITION_TIME;

                // The increment goes through the wrapping setter, so after the last index the
                // panel at index 0 is shown next.
                var     hideShowcaseIndex = this.mCurrentExibitionIndex;
                this.mCurrentExibitionIndex++;
                var     showShowcaseIndex = this.mCurrentExibitionIndex;

                tk2dSprite[]    hideShowcaseSprites = this.mShowcaseList[hideShowcaseIndex].GetComponentsInChildren<tk2dSprite>();
                tk2dSprite[]    showShowcaseSprites = this.mShowcaseList[showShowcaseIndex].GetComponentsInChildren<tk2dSprite>();
                tk2dTextMesh[]  hideShowcaseTexts   = this.mShowcaseList[hideShowcaseIndex].GetComponentsInChildren<tk2dTextMesh>();
                tk2dTextMesh[]  showShowcaseTexts   = this.mShowcaseList[showShowcaseIndex].GetComponentsInChildren<tk2dTextMesh>();

                NewCodeAnimationManager.Instance.ActivateAnimation(this.mSpriteFadeOutAnim, hideShowcaseSprites, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(this.mSpriteFadeInAnim, showShowcaseSprites, false, false);

                NewCodeAnimationManager.Instance.ActivateAnimation(this.mTextFadeOutAnim, hideShowcaseTexts, false, false);
                NewCodeAnimationManager.Instance.ActivateAnimation(this.mTextFadeInAnim, showShowcaseTexts, false, false);
            }
        }
    }


    public void OnButtonPressed()
    {
		// The index was already advanced in Update, so a press during a cross-fade targets the
		// incoming panel.
		this.mActionList[this.mCurrentExibitionIndex]();

		// The logged name is the type name with SingleShowcase_ removed, so SingleShowcase_Shield
		// is logged as Shield.
		FlurryMultiplatformWrapper.LogEventWithParameters("ClickedShowcase", new Dictionary<string, string>
		{
			{ "Showcase",  this.mShowcaseList[this.mCurrentExibitionIndex].GetComponent<AbstractSingleShowcase>().GetType().ToString().Replace("SingleShowcase_", String.Empty) }
		}, false);
    }


    public void Activate()
    {
        // Requires at least one eligible showcase, because index 0 is read directly.
        NewCodeAnimationManager.Instance.ActivateAnimation(this.mEntranceSpriteFadeInAnim, this.mShowcaseList[0].GetComponentsInChildren<tk2dSprite>(), false, false);
        NewCodeAnimationManager.Instance.ActivateAnimation(this.mEntranceTextFadeInAnim, this.mShowcaseList[0].GetComponentsInChildren<tk2dTextMesh>(), false, false);
        // Each activation restarts the five-second cycle from the first panel.
        this.mElapsed = 0f;
        this.mCurrentExibitionIndex = 0;
    }


    private void HandleEntranceAnimationEnded(System.Object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
    {
        this.mActive = true;
    }


    public void Deactivate()
    {
        // Stops Update from starting new transitions; the timer and index keep their values until
        // the next Activate.
        this.mActive = false;
    }
}
