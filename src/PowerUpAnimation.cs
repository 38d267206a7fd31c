/*
 * Plays the pickup effect: a bar and a power-up icon appear and play the sprite clip for the
 * collected type, then the icon flies to IconFinalPositionObj while shrinking. The object starts
 * hidden, and RunAnimation shows it and starts both Unity animations and both tk2d clips. When the
 * bar component raises BarStartedScaleDown, a movement animation and a scale animation of equal
 * length are queued on CodeAnimationManager. When the scale animation ends, the icon scale is
 * reset, the object is hidden again and IconReached is raised.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PowerUpAnimation : MonoBehaviour {
	
	private const float CODEANIM_LENGTH = 0.3f;
	
	private readonly float ICON_FINAL_SCALE = 0.25f;
	
	public GameObject BarObj;
	public GameObject IconObj;
	/// <summary>
	/// Must be assigned before the bar raises BarStartedScaleDown, because its position is read at
	/// that moment.
	/// </summary>
	public GameObject IconFinalPositionObj{get; set;}
	
	public event EventHandler<EventArgs> IconReached;
	
	private Animation mBarAnimation;
	private Animation mIconAnimation;
	private tk2dAnimatedSprite mBarSpriteAnimation;
	private tk2dAnimatedSprite mIconSpriteAnimation;
	private PowerUpAnimation_Bar mBarScript;
	
	/// <summary>
	/// Maps the collected type to a tk2d clip name. A type missing here makes RunAnimation throw
	/// KeyNotFoundException.
	/// </summary>
	private readonly Dictionary<Type, string> PowerupAnimnamePairs = new Dictionary<Type, string>{
		{typeof(ColossusAimBox), 		"SelectG"}, 
		{typeof(QuicksilverBombsBox), 	"SelectS"},
		{typeof(MultipleBombsBox), 		"SelectM"},
		{typeof(OnFireManager), 		"SelectF"}
	};
	
	void Start() {
		gameObject.SetActiveRecursively(false);
		mBarAnimation = BarObj.GetComponent<Animation>();
		mIconAnimation = IconObj.GetComponent<Animation>();
		mBarSpriteAnimation = BarObj.GetComponent<tk2dAnimatedSprite>();
		mIconSpriteAnimation = IconObj.GetComponent<tk2dAnimatedSprite>();
		mBarScript = BarObj.GetComponent<PowerUpAnimation_Bar>();
		
		mBarScript.BarStartedScaleDown += HandleBarStartedScaleDown;
	}
		
	private void HandleBarStartedScaleDown(object sender, EventArgs e){
		CodeAnimationManager.CodeAnimation scaleAnim 
			= new CodeAnimationManager.tk2dSpriteScaling(mIconSpriteAnimation, Vector3.one, Vector3.one * ICON_FINAL_SCALE, CODEANIM_LENGTH);
		// Only the end of the scale animation is watched. The movement has the same 0.3 s length,
		// so both animations finish together.
		scaleAnim.AnimationEnded += HandleIconCodeAnimationEnded;
		CodeAnimationManager.Instance.AddAnimation(
			new CodeAnimationManager.GameobjectMovement(IconObj, 
				IconObj.transform.position,
				IconFinalPositionObj.transform.position,
				CODEANIM_LENGTH
			)
		);
		CodeAnimationManager.Instance.AddAnimation(scaleAnim);
	}
	
	private void HandleIconCodeAnimationEnded(object sender, EventArgs e){
		// Restores full scale so the icon is not left at 0.25 the next time it is shown.
		mIconSpriteAnimation.scale = Vector3.one;
		gameObject.SetActiveRecursively(false);
		
		if (IconReached != null){
			IconReached(this, EventArgs.Empty);
		}
	}
	
	private void RunAnimation(Type collectedType) {
		gameObject.SetActiveRecursively(true);
		
		mBarAnimation.Play();
		mIconAnimation.Play();
		
		mBarSpriteAnimation.Play(PowerupAnimnamePairs[collectedType]);
		mIconSpriteAnimation.Play(PowerupAnimnamePairs[collectedType]);
	}
	
	public void HandlePowerUpRaffled(object sender, PowerUpMeterManager.PowerUpRaffledEventArgs e){
		RunAnimation(e.Effectable.GetType());
	}
	
	public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e){
		if (e.Active){
			// On-fire activation uses OnFireManager as its key, which maps to "SelectF".
			RunAnimation(typeof(OnFireManager));
		}
	}
}
