/*
 * Drives the special-weapon HUD. CreateSpecialWeaponButtons binds each consumable type to a child
 * slot by index, caches that slot's parts in per-type dictionaries, and then shows ammo counts and
 * marks empty weapons unavailable. The handlers for consumption, cooldown state and cooldown
 * timer, plus IncMaxBomb, look up those dictionaries by type. They update the ammo text, the icon
 * alpha and scale animations, and the cooldown bar height. Each of these needs
 * CreateSpecialWeaponButtons to have run first for the type involved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialWeaponsRoot : MonoBehaviour						//Handles special weapons looks and button calls
{
	/// <summary>
	/// Per-weapon-type references to each slot's child objects, filled by CreateSpecialLists.
	/// </summary>
	private class GameObjectLists
	{
		public Dictionary<System.Type, GameObject> Button = new Dictionary<System.Type, GameObject>();
		public Dictionary<System.Type, GameObject> IndicatorRoot = new Dictionary<System.Type, GameObject>();
		public Dictionary<System.Type, GameObject> CooldownBar = new Dictionary<System.Type, GameObject>();
		public Dictionary<System.Type, GameObject> IndicatorBg = new Dictionary<System.Type, GameObject>();
		public Dictionary<System.Type, GameObject> IndicatorNumber = new Dictionary<System.Type, GameObject>();
		public Dictionary<System.Type, GameObject> Icon = new Dictionary<System.Type, GameObject>();
	}
	
	private class ScriptLists
	{
		public Dictionary<System.Type, SpecialWeaponSingleRoot> WeaponRoot = new Dictionary<System.Type, SpecialWeaponSingleRoot>();
		public Dictionary<System.Type, SpecialWeaponBtn> Button = new Dictionary<System.Type, SpecialWeaponBtn>();
	}
	
	private GameObjectLists mGameObjectLists;
	private ScriptLists mScriptLists;
	
	/// <summary>
	/// Weapon type to its slot root object, filled by CreateSpecialWeaponButtons.
	/// </summary>
	private Dictionary<System.Type, GameObject> specialWeaponsDic;
	/// <summary>
	/// Animation clip played on each weapon icon; only these two types have an entry, so any other
	/// type in the consumables list has no clip to look up.
	/// </summary>
	private Dictionary<System.Type, string> ConsumableAnimnamePairs;
	
	/// <summary>
	/// Full height of a cooldown bar, scaled down by the remaining fraction.
	/// </summary>
	private const float CDBAR_HEIGHT = 117f;
	/// <summary>
	/// Icon alpha while a weapon is cooling down.
	/// </summary>
	private const float BOMB_CD_ALPHA = 0.35f;
	
	public SpecialWeaponsRoot()
	{
		mGameObjectLists = new SpecialWeaponsRoot.GameObjectLists();
		mScriptLists = new SpecialWeaponsRoot.ScriptLists();
		
		specialWeaponsDic = new Dictionary<System.Type, GameObject>();
		
		this.ConsumableAnimnamePairs = new Dictionary<System.Type, string>() {
			{typeof(NuclearBomb), "Nuclear"},
			{typeof(MagneticBomb), "Electro"},
		};
	}
	
	/// <summary>
	/// Must run after specialWeaponsDic is filled, because every other dictionary is built from
	/// WeaponRoot.
	/// </summary>
	private void CreateSpecialLists()								//Initializes the gameobject and scripts lists
	{
		specialWeaponsDic.ForEach(kvp => mScriptLists.WeaponRoot[kvp.Key] = kvp.Value.GetComponent<SpecialWeaponSingleRoot>());
		
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.Button[kvp.Key] = kvp.Value.Button);
		// This uses the Button game objects filled on the line above, so the order of these two
		// lines matters.
		mGameObjectLists.Button.ForEach(kvp => mScriptLists.Button[kvp.Key] = kvp.Value.GetComponent<SpecialWeaponBtn>());
		
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.IndicatorRoot[kvp.Key] = kvp.Value.AmmoIndicatorRoot);
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.CooldownBar[kvp.Key] = kvp.Value.CooldownBar);
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.IndicatorBg[kvp.Key] = kvp.Value.AmmoIndicatorBg);
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.IndicatorNumber[kvp.Key] = kvp.Value.AmmoIndicatorNumber);
		mScriptLists.WeaponRoot.ForEach(kvp => mGameObjectLists.Icon[kvp.Key] = kvp.Value.Icon);
	}
	
	public void CreateSpecialWeaponButtons(ConsumablesConfigs consumablesConfigs, List<System.Type> consumablesList)
	{		
		for (int i = 0; i < consumablesList.Count; i++)									//Configures the weapons gameobjects
		{
			// Slot i is child i of this transform, so the child order must follow consumablesList
			// and there must be enough children.
			GameObject weaponRootobj = transform.GetChild(i).gameObject;
			weaponRootobj.GetComponentInChildren<SpecialWeaponBtn>().WeaponType = consumablesList[i];
			specialWeaponsDic[consumablesList[i]] = weaponRootobj;
			
			weaponRootobj.GetComponent<SpecialWeaponSingleRoot>().Icon.GetComponent<tk2dAnimatedSprite>().Play(ConsumableAnimnamePairs[consumablesList[i]]);
			
			// Sets the per-match bomb limit from the configs; a type matching neither branch keeps
			// its slot's default.
			if (consumablesList[i] == typeof(MagneticBomb))
			{
				weaponRootobj.GetComponent<SpecialWeaponSingleRoot>().SetMaxBomb(consumablesConfigs.MagneticBombMaxMatchQuantity);
			}
			else if (consumablesList[i] == typeof(NuclearBomb))
			{
				weaponRootobj.GetComponent<SpecialWeaponSingleRoot>().SetMaxBomb(consumablesConfigs.NuclearBombMaxMatchQuantity);
			}
		}
		
		CreateSpecialLists();
		
		// Ammo text and availability are set only after CreateSpecialLists, because both read the
		// cached Button scripts.
		consumablesList.ForEach(consumable => SetSpecialWeaponAmmo(consumable));
		
		CheckWeaponsAvailability();
	}
	
	public IEnumerable<SpecialWeaponBtn> GetSpecialWeaponBtnScripts()
	{
		return mScriptLists.Button.Select(kvp => kvp.Value);
	}
	
	private void CheckWeaponsAvailability()
	{
		specialWeaponsDic.ForEach(kvp => {
			// A weapon with MaxBomb zero shows "Unavailable"; nothing here switches it back, but
			// IncMaxBomb plays "Available".
			if (mScriptLists.Button[kvp.Key].MaxBomb == 0)
			{
				mGameObjectLists.IndicatorBg[kvp.Key].GetComponent<tk2dAnimatedSprite>().Play("Unavailable");
			}
		});		
	}
	
	public void OnSpecialWeaponConsumed(object sender, ConsumablesManager.SpecialWeaponConsumedEventArgs e)
	{
		SetSpecialWeaponAmmo(e.weaponType);
		CheckWeaponsAvailability();
	}
	
	private void SetSpecialWeaponAmmo(System.Type weaponType)
	{
		// The text mesh is found by going from the button up to its parent and taking the first
		// tk2dTextMesh below; it displays the button's MaxBomb.
		specialWeaponsDic[weaponType].GetComponentInChildren<SpecialWeaponBtn>().transform.parent.GetComponentInChildren<tk2dTextMesh>().text = mScriptLists.Button[weaponType].MaxBomb.ToString();
		specialWeaponsDic[weaponType].GetComponentInChildren<SpecialWeaponBtn>().transform.parent.GetComponentInChildren<tk2dTextMesh>().Commit();
	}
	
	public void OnConsumableCooldownValueChange(object sender, ConsumablesManager.ConsumableCooldownValueChangeEventArgs e)
	{
		mScriptLists.Button[e.ConsumableType].IsOnCooldown = e.IsOnCooldown;
		tk2dBaseSprite icon = mGameObjectLists.Icon[e.ConsumableType].GetComponent<tk2dBaseSprite>();
		
		// Entering cooldown fades the icon to 0.35 alpha and queues a 0.2 s pop to 1.25 scale
		// followed by a 0.2 s shrink to 0.75.
		if (e.IsOnCooldown)
		{
			icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, BOMB_CD_ALPHA);
			CodeAnimationManager.CodeAnimation scaleUpAnim = new CodeAnimationManager.tk2dSpriteScaling(icon, icon.scale, Vector3.one * 1.25f, 0.2f);
			CodeAnimationManager.CodeAnimation scaleDownAnim = new CodeAnimationManager.tk2dSpriteScaling(icon, Vector3.one * 1.25f, Vector3.one * 0.75f, 0.2f);
			CodeAnimationManager.Instance.AddAnimationList(new List<CodeAnimationManager.CodeAnimation>() {scaleUpAnim, scaleDownAnim});
		}
		else
		{
			// Leaving cooldown plays a sound, restores full alpha, queues a pop to 1.5 and back to
			// 1, and adds a separate 0.4 s full turn of -360 degrees.
			SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BombCooldownFInished.ToString(), false, false, 0.9f, 1.1f);
			icon.color = new Color(icon.color.r, icon.color.g, icon.color.b, 1.0f);
			CodeAnimationManager.CodeAnimation scaleUpAnim = new CodeAnimationManager.tk2dSpriteScaling(icon, icon.scale, Vector3.one * 1.5f, 0.2f);
			CodeAnimationManager.CodeAnimation scaleDownAnim = new CodeAnimationManager.tk2dSpriteScaling(icon, Vector3.one * 1.5f, Vector3.one, 0.2f);
			CodeAnimationManager.CodeAnimation rotationAnim = new CodeAnimationManager.GameobjectRotation(icon.gameObject, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(0.0f, 0.0f, -360.0f), 0.4f);
			CodeAnimationManager.Instance.AddAnimationList(new List<CodeAnimationManager.CodeAnimation>() {scaleUpAnim, scaleDownAnim});
			CodeAnimationManager.Instance.AddAnimation(rotationAnim);
		}
	}
	
	public void OnConsumableCooldownTimerChange(object sender, ConsumablesManager.ConsumableCooldownTimerChangeEventArgs e)
	{
		tk2dSlicedSprite bar = mGameObjectLists.CooldownBar[e.ConsumableType].GetComponent<tk2dSlicedSprite>();
		// The fraction left is clamped at zero below; for example, 3 s remaining of 12 gives 0.25,
		// and a negative remaining time gives an empty bar.
		float barAmount = Mathf.Max(e.RemainingTime, 0) / e.MaximumTime;
		
		bar.borderBottom = barAmount;
		// Only the height changes, so for example 117 * 0.25 = 29.25 while the width is kept.
		bar.dimensions = new Vector3(bar.dimensions.x, CDBAR_HEIGHT * barAmount);
	}
	
	public void IncMaxBomb(System.Type consumableType)
	{
		// The persisted count is keyed by "ConsumableQtt_" plus the type's full name, and rises by
		// 1 before the button and text are updated.
		PersistenceManager.Instance.IncInt("ConsumableQtt_" + consumableType.ToString(), 1);
		
		mScriptLists.Button[consumableType].IncMaxBomb();
		SetSpecialWeaponAmmo(consumableType);
		
		mGameObjectLists.IndicatorBg[consumableType].GetComponent<tk2dAnimatedSprite>().Play("Available");
	}
}
