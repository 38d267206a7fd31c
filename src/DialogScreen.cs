/*
 * Plays a scripted dialog as a typewriter. OnDataPackReceived looks up the dialog, resets both
 * indices and enters Writing, and Update then appends one character of the pre-wrapped speech per
 * CHARACTER_INTERVAL. When a speech is fully written, or the fast-forward or background button
 * skips it, the speech index advances and the phase waits either for DURATION (Timed mode) or for
 * a Next/Ok press, which arrives through mButtonClicked. Each new speech is re-wrapped by
 * CheckSpeechLines, and PlayCurrentCharacterAnim refreshes the speaker and the optional tutorial
 * image. After the last speech the screen calls DialogCaller.Dismiss once and then idles in
 * PostFinished.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DialogScreen : IInputReceivable
{
	#region Attributes
	/// <summary>
	/// Phases of the Update state machine; NotStartedYet and PostFinished do nothing, and Finished
	/// lasts one frame before moving to PostFinished.
	/// </summary>
	private enum eDialogScrenPhases
	{
		NotStartedYet,
		Writing,
		WaitingForNextInput,
		WaitingForFinishInput,
        WaitingForTime,
		Finished,
		PostFinished
	}

	/// <summary>
	/// The time in seconds to print a char.
	/// </summary>
    private const float CHARACTER_INTERVAL = 0.025f;

    /// <summary>
    /// The amount of time a dialog box in Timed mode stays visible.
    /// </summary>
    private const float DURATION = 3f;

	/// <summary>
	/// Line width limit passed to Util.FormatTk2dText when wrapping each speech into
	/// mCompleteString.
	/// </summary>
	private float MAX_LINE_LENGTH = 1.3055f;

    /// <summary>
    /// The maximum number of lines the text in the dialog box can have.
    /// </summary>
	private const int MAX_LINE_QTT = 3;
	
	/// <summary>
	/// This string contains all the characters that this screen can use.
	/// </summary>
	private const string CHARACTERS_STRING = " abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789!.,-;?:()'´`";
	
	#region Object References
	public GameObject CharacterObj;
	
	public GameObject TextObj;
	
	public GameObject OkObj;
	
	public GameObject NextObj;
	
	public GameObject FastForwardBtnObj;
    
    public GameObject ImageLeftObj;             // Image that appears in the Dialog, the arrow is left to it.
    
    public GameObject ImageRightObj;            // Image that appears in the Dialog, the arrow is right to it.
    
    public GameObject ImageBGObj;               // BG image that appears in the Dialog.
    
    public GameObject ArrowObj;
    
    public GameObject TutorialImageRootObj;     // RootObject for all tutorial images and Arrow! (Everything that shall disappear together)
    
    /// <summary>
    /// This object is a child of the RootObj and holds the Char's Name
    /// </summary>
    public GameObject CharNameObj;
    
    /// <summary>
    /// This object is a child of the RootObj and holds the Tutorial's Name
    /// </summary>
    public GameObject TutorialNameObj;
    
    public GameObject TutorialNameRootObj;
    
    #endregion
	
   	public DialogArrowPositionScrObj DialogArrowPositions;
    #endregion   
    
    #region Class members   
    private Dialog mDialog = null;
    
    private tk2dAnimatedSprite mCharacterAnimation;
    
    private tk2dAnimatedSprite mImageLeftAnimation;
    
    private tk2dAnimatedSprite mImageRightAnimation;
    
    private tk2dAnimatedSprite mArrowAnim;

    private tk2dTextMesh mText;

    private tk2dTextMesh mCharName;

    private tk2dTextMesh mTutorialName;
    
    /// <summary>
    /// Index of the speech being written or, once it is complete, of the next one; it equals
    /// Speeches.Length after the last speech.
    /// </summary>
    private int mCurrentSpeechIndex = -1;
    
    /// <summary>
    /// Position in mCompleteString of the next character to append.
    /// </summary>
    private int mCurrentTextIndex = -1;
    
    /// <summary>
    /// Wrapped text of the current speech; Writing reveals it one character at a time, and
    /// fast-forward shows it whole.
    /// </summary>
    private string mCompleteString = string.Empty;
    
    private DialogScreen.eDialogScrenPhases mCurrentPhase = DialogScreen.eDialogScrenPhases.NotStartedYet;

    private readonly char BLANK = " ".Parse();

    private readonly char NEWLINE = "\n".Parse();

    /// <summary>
    /// Set by the button handlers and cleared by Update in the two waiting phases, so a press is
    /// acted on in the next frame.
    /// </summary>
    private bool mButtonClicked = false;
	
    /// <summary>
    /// Seconds accumulated toward the next character in Writing, or toward DURATION in
    /// WaitingForTime; set to 0 between speeches.
    /// </summary>
    private float mElapsed = 0f;

	private Enums.eDialogModes mDialogMode;
	
	/// <summary>
	/// Static, so the widths are measured once, from the first screen's text mesh, and reused by
	/// every later dialog.
	/// </summary>
	private static bool sCalculatedCharactersLength = false;
	
	private static Dictionary<char, float> sCharactersLength = new Dictionary<char, float>();
	#endregion
	
	#region Methods
	/// <summary>
	/// Fills the static width table on the first call only, then empties and commits the text mesh
	/// before any speech is written.
	/// </summary>
	private void CalculateCharactersLength()
	{
		if (!sCalculatedCharactersLength)
		{
			sCalculatedCharactersLength = true;
			
			tk2dTextMesh textMesh = TextObj.GetComponent<tk2dTextMesh>();
			
			sCharactersLength = Util.CreateCharactersLengthDictionary(textMesh);
			
            textMesh.text = string.Empty;
            textMesh.Commit();
		}
	}
	
    /// <summary>
    /// Caches components and registers buttons: Next and Ok only raise mButtonClicked, while the
    /// fast-forward and background-image buttons share FastForwardButtonAction. Both prompts start
    /// hidden.
    /// </summary>
    private void Awake()
    {
        mCharacterAnimation = CharacterObj.GetComponent<tk2dAnimatedSprite>();

        mImageLeftAnimation = ImageLeftObj.GetComponent<tk2dAnimatedSprite>();

        mImageRightAnimation = ImageRightObj.GetComponent<tk2dAnimatedSprite>();
        
        mArrowAnim = ArrowObj.GetComponent<tk2dAnimatedSprite>();

        mText = TextObj.GetComponent<tk2dTextMesh>();

        mCharName = CharNameObj.GetComponent<tk2dTextMesh>();

        mTutorialName = TutorialNameObj.GetComponent<tk2dTextMesh>();
        
        RegisterButtonAction("NextButton", () =>
        {

        }, () =>
        {
            mButtonClicked = true;
        });

        RegisterButtonAction("OkButton", () =>
        {

        }, () =>
        {
            mButtonClicked = true;
        });

        RegisterButtonAction("FastForwardBtn", () =>
        {

        }, () =>
        {
            FastForwardButtonAction();
        });
        
        RegisterButtonAction("ImageBGBtn", () =>
        {

        }, () =>
        {
            FastForwardButtonAction();
        });

        OkObj.SetActiveRecursively(false);
        NextObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// Fast-forwards a dialog if the state is not waiting, that is, if it's
    /// still writing the text.
    /// </summary>
    private void FastForwardButtonAction()
    {
        // Mirrors the end-of-speech branch in Update: shows the full text and advances exactly as
        // if the last character had just been written, so keep both in step.
        if (mCurrentPhase == DialogScreen.eDialogScrenPhases.Writing)
        {
            mText.text = mCompleteString;
            mText.Commit();

            // Runs before the index increments, so it still refers to the speech just shown; with
            // loop false the animation stops on its reset frame.
            PlayCurrentCharacterAnim(false);
            mCurrentTextIndex = 0;
            mCurrentSpeechIndex++;
            mElapsed = 0f;

            // Timed mode shows no prompts and moves on after DURATION, even after the last speech.
            if (mDialogMode == Enums.eDialogModes.Timed)
            {
                mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForTime;
            }
            else if (mCurrentSpeechIndex == mDialog.Speeches.Length)
            {
                mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForFinishInput;
                OkObj.SetActiveRecursively(true);
            }
            else
            {
                mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForNextInput;
                NextObj.SetActiveRecursively(true);
            }
        }
        else if (mCurrentPhase == DialogScreen.eDialogScrenPhases.WaitingForFinishInput || mCurrentPhase == DialogScreen.eDialogScrenPhases.WaitingForNextInput)
        {
            mButtonClicked = true;
        }
    }

    /// <summary>
    /// Expects a DialogDataPack. Starts the first speech with a looping character animation; the
    /// width table is built before CheckSpeechLines needs it.
    /// </summary>
    public override void OnDataPackReceived(object dataPack)
    {
        mDialog = DialogManager.Instance.GetDialog((dataPack as DialogDataPack).Dialog);

        mDialogMode = (dataPack as DialogDataPack).DialogMode;

        mCurrentSpeechIndex = 0; // Hardcoding to 0 because we don't reset the index after being shown
        mCurrentTextIndex = 0; // Hardcoding to 0 because we don't reset the index after being shown

        CalculateCharactersLength();
        
        mCurrentPhase = DialogScreen.eDialogScrenPhases.Writing;

        PlayCurrentCharacterAnim(true);
        
        mText.text = string.Empty;
        mText.Commit();

        CheckSpeechLines();
    }

    /// <summary>
    /// Stores the current speech wrapped to MAX_LINE_LENGTH using the measured widths; only valid
    /// while mCurrentSpeechIndex is below Speeches.Length.
    /// </summary>
    private void CheckSpeechLines()
    {
		mCompleteString = Util.FormatTk2dText(mText, MAX_LINE_LENGTH, mDialog.Speeches[mCurrentSpeechIndex].Text, sCharactersLength);
    }

    /// <summary>
    /// Shows the speaker of the current speech: the clip is named Character_Emotion, so character X
    /// with emotion Y plays "X_Y". For any image other than None, the tutorial image, its title and
    /// the arrow are shown; the arrow's x comes from DialogArrowPositions by image name, keeping y
    /// and z.
    /// </summary>
    private void PlayCurrentCharacterAnim(bool loop)
    {
        string animName = mDialog.Speeches[mCurrentSpeechIndex].Character + "_" + mDialog.Speeches[mCurrentSpeechIndex].CharacterEmotion;

        mCharName.text = Strings.CHARACTERS_NAMES[mDialog.Speeches[mCurrentSpeechIndex].Character];
        mCharName.Commit();
        
        mCharacterAnimation.Play(animName);

        if (!loop)
        {
            mCharacterAnimation.StopAndResetFrame();
        }
        
        // The tutorial image animations are named after the image they show
        string imagemAnimName = mDialog.Speeches[mCurrentSpeechIndex].Image.ToString();
        
        // Image 0 is no Image! So we disable all!
        if (mDialog.Speeches[mCurrentSpeechIndex].Image == Enums.eTutorialImages.None)
        {
            TutorialImageRootObj.SetActiveRecursively(false);
            TutorialNameRootObj.SetActive(false);
        }
        else
        {
            TutorialImageRootObj.SetActiveRecursively(true);
            TutorialNameRootObj.SetActive(true);
            
            // Handle Left Image
            ImageLeftObj.gameObject.active = true;
            // Both side images play the same clip, named after the image enum value.
            mImageLeftAnimation.Play(imagemAnimName);
            
            // Handle Right Image
            ImageRightObj.gameObject.active = true;
            mImageRightAnimation.Play(imagemAnimName);

            // Handle Tutorial Name
            mTutorialName.text = Strings.TUTORIAL_NAMES[mDialog.Speeches[mCurrentSpeechIndex].Image];
            mTutorialName.Commit();

            // Handle Arrow Animation
            mArrowAnim.Play();

            // Handle Arrow Placement
            ArrowObj.transform.localPosition = new Vector3(DialogArrowPositions[mDialog.Speeches[mCurrentSpeechIndex].Image.ToString()],
                                                           ArrowObj.transform.localPosition.y, ArrowObj.transform.localPosition.z);
        }
    }
	

	private void Update()
	{
        switch (mCurrentPhase)
        {
            case DialogScreen.eDialogScrenPhases.NotStartedYet:
            {

                break;
            }
            case DialogScreen.eDialogScrenPhases.Writing:
            {
                mElapsed += Time.deltaTime;
				
                // Leftover time is kept, but at most one character is added per frame; at 30 fps
                // (deltaTime about 0.033) this writes about 30 characters per second rather than
                // 40.
                if (mElapsed >= CHARACTER_INTERVAL)
                {
                    mElapsed -= CHARACTER_INTERVAL;
					mText.text += mCompleteString[mCurrentTextIndex];
					mText.Commit();
					
					mCurrentTextIndex++;

					// Same transition as FastForwardButtonAction.
					if (mCurrentTextIndex == mCompleteString.Length)
					{
						PlayCurrentCharacterAnim(false);
						mCurrentTextIndex = 0;
                        mCurrentSpeechIndex++;
                        mElapsed = 0f;
						
                        if (mDialogMode == Enums.eDialogModes.Timed)
                        {
                            mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForTime;
                        }
						else if (mCurrentSpeechIndex == mDialog.Speeches.Length)
						{
							mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForFinishInput;
							OkObj.SetActiveRecursively(true);
						}
						else
						{
							mCurrentPhase = DialogScreen.eDialogScrenPhases.WaitingForNextInput;
							NextObj.SetActiveRecursively(true);
						}
					}
                }

                break;
            }
            // The index already points at the next speech, so this just clears the text and starts
            // writing it.
            case DialogScreen.eDialogScrenPhases.WaitingForNextInput:
            {
                if (mButtonClicked)
                {
                    mButtonClicked = false;
                    
                    NextObj.SetActiveRecursively(false);
                    mText.text = string.Empty;
                    mText.Commit();
                    
                    // Runs before CheckSpeechLines; both read the advanced index.
                    PlayCurrentCharacterAnim(true);
                    mCurrentPhase = DialogScreen.eDialogScrenPhases.Writing;
                    CheckSpeechLines();
                }

                break;
            }
            case DialogScreen.eDialogScrenPhases.WaitingForFinishInput:
            {
                if (mButtonClicked)
                {
                    mButtonClicked = false;
                    
                    OkObj.SetActiveRecursively(false);
                    mCurrentPhase = DialogScreen.eDialogScrenPhases.Finished;
                }

                break;
            }
            case DialogScreen.eDialogScrenPhases.WaitingForTime:
            {
                mElapsed += Time.deltaTime;

                if (mElapsed >= DURATION)
                {
                    mElapsed = 0f;

                    // Timed mode reaches here after every speech, including the last, so this
                    // check chooses between finishing and writing the next.
                    if (mCurrentSpeechIndex == mDialog.Speeches.Length)
                    {
                        // All speeches were shown
                        mCurrentPhase = DialogScreen.eDialogScrenPhases.Finished;
                    }
                    else
                    {
                        // Another dialog about the same thing
                        mText.text = string.Empty;
                        mText.Commit();

                        PlayCurrentCharacterAnim(true);
                        mCurrentPhase = DialogScreen.eDialogScrenPhases.Writing;
                        CheckSpeechLines();
                    }
                }

                break;
            }
            // Moving to PostFinished straight away keeps later frames from calling Dismiss again.
            case DialogScreen.eDialogScrenPhases.Finished:
            {
                DialogCaller.Instance.Dismiss(false);
                mCurrentPhase = DialogScreen.eDialogScrenPhases.PostFinished;

                break;
            }
            case DialogScreen.eDialogScrenPhases.PostFinished:
            {

                break;
            }
        }
	}
	#endregion
}
