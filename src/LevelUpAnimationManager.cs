/*
 * Plays a level-up sequence as a chain of states, each fading and scaling in one group of objects.
 * ActivateAnimation records the optional unlocked enemy and reward and starts at the base state.
 * The end of the shared scale-up animation moves to the next state, while a touch advances only
 * from the three viewing states. Every transition goes through CallSwitchUpdateStep, which applies
 * the state after a 0.1 second wait. The enemy and reward blocks are skipped when their unlockable
 * is null, and the end of the background fade-out raises LevelUpAnimationEnded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using static Unlockables;

public class LevelUpAnimationManager : MonoBehaviour
{
	/// <summary>
	/// Raised when the opaque background's fade-out ends, which only the last state starts.
	/// </summary>
	public event EventHandler<EventArgs> LevelUpAnimationEnded;
	
	#region Enum ---------------------------------------------------

	/// <summary>
	/// The values must stay consecutive, because both the scale-end handler and the touch handler
	/// advance with current state + 1.
	/// </summary>
	enum UpdateStates
	{
		NotStartedYet = 0,
		State01_AppearingBase = 1,
		State02_AppearingBadge = 2,
		State03_AppearingNewLevel = 3,
		State04_AppearingNewPatent = 4,
		State05_ViewingNewLevel = 5,
		State06_AppearingTerrorsForcesText = 6,
		State07_AppearingNewVehicleText = 7,
		State08_AppearingNewVehicleImage = 8,
		State09_ViewingNewVehicle = 9,
		State10_AppearingYouUnlockedText = 10,
		State11_AppearingUnlockedName = 11,
		State12_AppearingUnlockedImage = 12,
		State13_ViewingNewWeapon = 13,
		/// <summary>
		/// Its value is 14, directly after State13_ViewingNewWeapon, so a touch in that viewing
		/// state advances here.
		/// </summary>
		State19_DisappearingBase = 14,
		Finished = 15
	}
	#endregion

	private const float VIEW_TIME = 2f;

    /// <summary>
    /// Obj_01_* are shown in states 02–04, Obj_02_* in 06–08 and Obj_03_* in 10–12. Each needs a
    /// parent, because Appear activates obj.transform.parent.
    /// </summary>
    public GameObject BaseObj			 = null;
    public GameObject Obj_01_01		     = null;
    public GameObject Obj_01_02			 = null;
    public GameObject Obj_01_03			 = null;
    public GameObject Obj_02_01			 = null;
    public GameObject Obj_02_02			 = null;
    public GameObject Obj_02_03			 = null;
    public GameObject Obj_03_01			 = null;
    public GameObject Obj_03_02			 = null;
    public GameObject Obj_03_03			 = null;

	
	public GameObject RewardAnimationObj	 = null;
	public GameObject NewEnemyAnimationObj   = null;
	public GameObject LevelTextObj			 = null;
	public GameObject PatentTextObj		 	 = null;
	public GameObject EnemyTextObj		 	 = null;
	public GameObject RewardTextObj		 	 = null;
	public GameObject OpaqueBackgroundObj	 = null;
	public GameObject PatentImageObj		 = null;
	public GameObject LevelUpTouchAreaObj	 = null;
	
	private tk2dAnimatedSprite mRewardAnim	  	 = null;
	private tk2dAnimatedSprite mNewEnemyAnim	 = null;
	private tk2dAnimatedSprite mPatentAnim	 	 = null;
	private tk2dTextMesh	mLevelText	 	 	 = null;
	private tk2dTextMesh 	mPatentText	 	 	 = null;
	private tk2dTextMesh	mEnemyText		 	 = null;
	private tk2dTextMesh	mRewardText		 	 = null;
	/// <summary>
	/// These animation instances are built once in Awake and reused for every Appear and Disappear
	/// call.
	/// </summary>
	private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mFadeInSpriteAnim		 	 = null;
	private NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation mFadeOutSpriteAnim 		 = null;
	private NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation mScaleUpGameobjectAnim	 = null;
	private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mFadeInTextAnim 	 		 = null;	
	private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mFadeOutTextAnim 			 = null;
	private NewCodeAnimationManager.NewGameobjectAlphaAnimation mOpaqueBgFadeInAnim 		 = null;
	private NewCodeAnimationManager.NewGameobjectAlphaAnimation mOpaqueBgFadeOutAnim 		 = null;

    private AbstractUnlockable mUnlockedReward = null;
    private AbstractUnlockable mUnlockedEnemy = null;
    private Type mUnlockedPurchaseType = null;

    /// <summary>
    /// Per-character widths and the maximum widths are measured in Awake from the text meshes'
    /// initial text. Util.FormatTk2dText then fits the enemy and reward names to them.
    /// </summary>
    private Dictionary<char, float> mNewFeatureTextLengthDic = null;
    private Dictionary<char, float> mNewEnemyTextLengthDic = null;
    private float mNewFeatureTextMaxLength                         = 0;
    private float mNewEnemyTextMaxLength                           = 0;

	/// <summary>
	/// Assigned only inside SwitchUpdateState after its delay, and read by the touch and scale-end
	/// handlers to compute the next state.
	/// </summary>
	private UpdateStates mCurrentUpdateState						 = UpdateStates.NotStartedYet;

	#region Unity callbacks

    void Awake( )
    {
        mRewardAnim = RewardAnimationObj.GetComponent<tk2dAnimatedSprite>( );
        mNewEnemyAnim = NewEnemyAnimationObj.GetComponent<tk2dAnimatedSprite>();
		mPatentAnim = PatentImageObj.GetComponent<tk2dAnimatedSprite>();
		mLevelText = LevelTextObj.GetComponent<tk2dTextMesh>();
		mPatentText = PatentTextObj.GetComponent<tk2dTextMesh>();
        mEnemyText = EnemyTextObj.GetComponent<tk2dTextMesh>();
        mRewardText = RewardTextObj.GetComponent<tk2dTextMesh>();
        
        
		// Each animation takes a time array and a value array. Fade-ins go 0 to 1 over 0.1,
		// fade-outs 1 to 0 over 0.15, and the scale goes from 1.2 down to 1 between 0.2 and 0.4.
		// The background alpha goes between 0 and 0.75 over 0.2.
		mFadeInSpriteAnim	  	 = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[]{0.0f, 0.1f}, new ValueType[]{0.0f,1.0f}, 0.0f);
    	mFadeOutSpriteAnim 		 = new NewCodeAnimationManager.NewTk2dSpriteAlphaAnimation(new float[]{0.0f, 0.15f}, new ValueType[]{1.0f,0.0f}, 1.0f);
    	mScaleUpGameobjectAnim	 = new NewCodeAnimationManager.NewGameobjectRelativeScaleAnimation(new float[]{0.2f, 0.4f}, new ValueType[]{new Vector3(1.2f,1.2f,1.0f), Vector3.one}, Vector3.zero);
    	mFadeInTextAnim 	 	 = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[]{0.0f, 0.1f}, new ValueType[]{0.0f,1.0f}, 0.0f);    	
    	mFadeOutTextAnim 		 = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[]{0.0f, 0.15f}, new ValueType[]{1.0f,0.0f}, 1.0f);
    	mOpaqueBgFadeInAnim 	 = new NewCodeAnimationManager.NewGameobjectAlphaAnimation(new float[]{0.0f, 0.2f}, new ValueType[]{0.0f,0.75f}, 0.0f);
    	mOpaqueBgFadeOutAnim 	 = new NewCodeAnimationManager.NewGameobjectAlphaAnimation(new float[]{0.0f, 0.2f}, new ValueType[]{0.75f,0.0f}, 0.75f);    	
   		// Only these two end events are handled. The scale-up ending drives the state chain, and
   		// the background fade-out ending finishes the sequence.
   		mScaleUpGameobjectAnim.AnimationEnded += HandleAnimationEnded;
   		mOpaqueBgFadeOutAnim.AnimationEnded += HandleAnimationEnded;
   		
   		
   		// Measured before any name is written, so the text set on the mesh beforehand defines the
   		// width available for names.
   		mNewFeatureTextLengthDic = Util.CreateCharactersLengthDictionary(mRewardText);       	
   		mNewFeatureTextMaxLength = mRewardText.GetEstimatedMeshBoundsForString(mRewardText.text).size.x;
   		
   		mNewEnemyTextLengthDic = Util.CreateCharactersLengthDictionary(mEnemyText);       	
   		mNewEnemyTextMaxLength = mEnemyText.GetEstimatedMeshBoundsForString(mEnemyText.text).size.x;   		
   		
    }

	private void HandleAnimationEnded (object sender, NewCodeAnimationManager.NewCodeAnimation.AnimationEndedEventArgs e)
	{
		// Every Appear starts this scale animation, so a finished Appear moves on by one state.
		// Viewing states start none and wait for OnLevelUpAreaTouched.
		if(e.Anim == mScaleUpGameobjectAnim)
		{
			CallSwitchUpdateStep(mCurrentUpdateState + 1);
		}

		if(e.Anim == mOpaqueBgFadeOutAnim && LevelUpAnimationEnded != null)
		{
			LevelUpAnimationEnded(this, EventArgs.Empty);
		}		
	}
    #endregion
    
    
    /// <summary>
    /// Passing null for either unlockable skips that block of states.
    /// </summary>
    public void ActivateAnimation(AbstractUnlockable unlockedReward = null, AbstractUnlockable unlockedEnemy = null)
    {    
    	mUnlockedReward = unlockedReward;
    	mUnlockedEnemy = unlockedEnemy;
    	// The level being reached is the stored PlayerLevel plus one, matching the badge and level
    	// text shown in states 02 and 03.
    	int playerLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
    	
    	// Only the first purchase type listed for that level is kept; with none, the field is
    	// cleared.
    	if(LevelRewardManager.Instance.Get1IndexedUnlockablePurchases(playerLevel).Count() > 0)
    	{
    		mUnlockedPurchaseType = LevelRewardManager.Instance.Get1IndexedUnlockablePurchases(playerLevel).ElementAt(0);
    	}
    	else
    	{
    		mUnlockedPurchaseType = null;
    	}
    	CallSwitchUpdateStep(UpdateStates.State01_AppearingBase);
    }    
    
    
    /// <summary>
    /// Transitions are started through AsyncManager rather than run inline, so callers such as the
    /// animation-end handler return before the state changes.
    /// </summary>
    private void CallSwitchUpdateStep(UpdateStates nextState)
	{
		AsyncManager.Execute(null, SwitchUpdateState, nextState);
	}	
	
	/// <summary>
	/// The state is assigned only after the wait, so for 0.1 seconds the touch handler still sees
	/// the previous state.
	/// </summary>
	private IEnumerator SwitchUpdateState(UpdateStates nextState)
	{
		yield return new WaitForSeconds(0.1f);
		
		mCurrentUpdateState = nextState;
		
		switch(nextState)
		{
			case UpdateStates.State01_AppearingBase:
				LevelUpTouchAreaObj.SetActive(true);
				AppearOpaqueBackground();
				Appear(BaseObj);
            	break;
            case UpdateStates.State02_AppearingBadge:            	
				Appear(Obj_01_01);
				mPatentAnim.Play((PersistenceManager.Instance.GetInt("PlayerLevel") + 1).ToString());
            	break;
			case UpdateStates.State03_AppearingNewLevel:
				Appear(Obj_01_02);
				mLevelText.text = Strings.LEVEL + " " + (PersistenceManager.Instance.GetInt("PlayerLevel") + 1);
				mLevelText.Commit();
            // SOUND IS TRIGGERED FROM TK2D KEYFRAME
				break;
			case UpdateStates.State04_AppearingNewPatent:
				Appear(Obj_01_03);
				// Indexes PATENT_NAMES with the stored PlayerLevel itself, while the badge and
				// level text use it plus one.
				mPatentText.text = Strings.PATENT_NAMES[PersistenceManager.Instance.GetInt("PlayerLevel")].ToUpper();
				mPatentText.Commit();
				break;
			case UpdateStates.State05_ViewingNewLevel:
				break;
			case UpdateStates.State06_AppearingTerrorsForcesText:
				Disappear(new GameObject[]{Obj_01_01, Obj_01_02, Obj_01_03});

				// Without an enemy nothing appears here, so no scale-end event would arrive. State
				// 10 is therefore requested directly.
				if(mUnlockedEnemy == null)
				{
					CallSwitchUpdateStep(UpdateStates.State10_AppearingYouUnlockedText);
				}
				else
				{

                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BossSpawn.ToString(), false, false, 0.9f, 1.1f);

					Appear(Obj_02_01);					
				}				
				break;
			case UpdateStates.State07_AppearingNewVehicleText:
				Appear(Obj_02_02);
				// The uppercased name is formatted to the width measured in Awake.
				mEnemyText.text = Util.FormatTk2dText(mEnemyText, mNewEnemyTextMaxLength, mUnlockedEnemy.Name.ToUpper(), mNewEnemyTextLengthDic);				
				mEnemyText.Commit();
				break;
			case UpdateStates.State08_AppearingNewVehicleImage:

				Appear(Obj_02_03);
				// The clip is chosen by the unlockable's runtime type name, so each unlockable
				// type needs a clip of that name.
				mNewEnemyAnim.Play(mUnlockedEnemy.GetType().ToString());
				break;
			case UpdateStates.State09_ViewingNewVehicle:
				break;
			case UpdateStates.State10_AppearingYouUnlockedText:
				// The enemy block is faded only if it was shown, which happens only when an enemy
				// exists.
				if(mUnlockedEnemy != null)
				{
					Disappear(new GameObject[]{Obj_02_01, Obj_02_02, Obj_02_03});
				}

				if(mUnlockedReward != null)
				{				
					Appear(Obj_03_01);

                    SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.PowerUpCollected.ToString(), false, false, 0.9f, 1.1f);
				}
				else
				{
					// With no reward nothing appears, so the closing state is requested directly.
					CallSwitchUpdateStep(UpdateStates.State19_DisappearingBase);
				}

				break;
			case UpdateStates.State11_AppearingUnlockedName:
				Appear(Obj_03_02);
				mRewardText.text = Util.FormatTk2dText(mRewardText, mNewFeatureTextMaxLength, mUnlockedReward.Name.ToUpper(), mNewFeatureTextLengthDic);
				mRewardText.Commit();
				break;
			case UpdateStates.State12_AppearingUnlockedImage:
				Appear(Obj_03_03);
				mRewardAnim.Play(mUnlockedReward.GetType().ToString());
				break;
			case UpdateStates.State13_ViewingNewWeapon:
				break;
			case UpdateStates.State19_DisappearingBase:
				// With a reward, the reward block fades here together with BaseObj.
				// Without one, BaseObj itself fades.
				if(mUnlockedReward != null)
				{
					Disappear(new GameObject[]{BaseObj, Obj_03_01, Obj_03_02, Obj_03_03});
				}
				else
				{
					Disappear(new GameObject[]{BaseObj});
				}
				DisappearOpaqueBackground();
				// Disabling the touch area ends touch input for this sequence.
				Util.SetarAtivacaoRecursivamente(LevelUpTouchAreaObj, false);
				break;			
		}		
	}
	
	/// <summary>
	/// Activates the parent and the whole subtree, then starts the scale-up on obj and fade-ins on
	/// every child sprite and text. The scale-up always starts, so every Appear leads to the next
	/// state when it ends.
	/// </summary>
	private void Appear(GameObject obj)
	{		
		obj.transform.parent.gameObject.SetActive(true);
		Util.SetarAtivacaoRecursivamente(obj, true);
		object[] sprites = obj.GetComponentsInChildren<tk2dBaseSprite>().ToArray();
		object[] texts = obj.GetComponentsInChildren<tk2dTextMesh>().ToArray();		
		NewCodeAnimationManager.Instance.ActivateAnimation(mScaleUpGameobjectAnim, new object[]{obj}, false);
		if(sprites.Length > 0)
		{
			NewCodeAnimationManager.Instance.ActivateAnimation(mFadeInSpriteAnim, sprites, false);
		}
		if(texts.Length > 0)
		{
			NewCodeAnimationManager.Instance.ActivateAnimation(mFadeInTextAnim, texts, false);	
		}					
	}
	
	/// <summary>
	/// Objects are only faded, not deactivated. Children of all the given objects are gathered so
	/// that one fade-out call per component kind covers the whole group.
	/// </summary>
	private void Disappear(GameObject[] objs)
	{
		List<object> sprites = new List<object>();
		List<object> texts = new List<object>();
		objs.ForEach(delegate(GameObject obj) {
				sprites.AddRange(obj.GetComponentsInChildren<tk2dBaseSprite>());
				texts.AddRange(obj.GetComponentsInChildren<tk2dTextMesh>());
			});
		
		if(sprites.Count > 0)
		{
			NewCodeAnimationManager.Instance.ActivateAnimation(mFadeOutSpriteAnim, sprites.ToArray(), false);
		}
		if(texts.Count > 0)
		{
			NewCodeAnimationManager.Instance.ActivateAnimation(mFadeOutTextAnim, texts.ToArray(), false);	
		}
	}
	
	private void AppearOpaqueBackground()
	{
		OpaqueBackgroundObj.SetActive(true);
		NewCodeAnimationManager.Instance.ActivateAnimation(mOpaqueBgFadeInAnim, new object[]{OpaqueBackgroundObj});
	}
	
	private void DisappearOpaqueBackground()
	{
		NewCodeAnimationManager.Instance.ActivateAnimation(mOpaqueBgFadeOutAnim, new object[]{OpaqueBackgroundObj});
	}
	
	/// <summary>
	/// Touches in any other state are ignored, so the appearing states cannot be skipped.
	/// </summary>
	public void OnLevelUpAreaTouched()
	{
		if(mCurrentUpdateState == UpdateStates.State05_ViewingNewLevel
			|| mCurrentUpdateState == UpdateStates.State09_ViewingNewVehicle
			|| mCurrentUpdateState == UpdateStates.State13_ViewingNewWeapon)
		{
			CallSwitchUpdateStep(mCurrentUpdateState + 1);
		}		
	}	
}
