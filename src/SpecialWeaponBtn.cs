/*
 * A button for a consumable weapon. A press is accepted only while the button is off cooldown, the
 * game is not paused and shots are left. It then spends one shot and raises
 * SpecialWeaponBtnPressed with the weapon type.
 */
using UnityEngine;
using System;

public class SpecialWeaponBtn : MonoBehaviour {
	
	public event EventHandler<SpecialWeaponBtnPressedEventArgs> SpecialWeaponBtnPressed;
	
	private bool _isOnCooldown;
	private System.Type _weaponType;
	private int _maxBomb;
	
	public bool IsOnCooldown {
		get{
			return _isOnCooldown;
		}
		set{
			_isOnCooldown = value;
		}
	}
	
	public Type WeaponType {
		get{
			return _weaponType;
		}
		set{
			_weaponType = value;
		}
	}
	
	public int MaxBomb {
		get{
			return _maxBomb;
		}
		set{
			// The value is capped by the stored count under "ConsumableQtt_" plus the type name:
			// stored 3 and value 5 gives 3. WeaponType must be set first. The decrement and
			// IncMaxBomb both pass through this cap.
			_maxBomb = Mathf.Min(PersistenceManager.Instance.GetInt("ConsumableQtt_" + WeaponType.ToString()), value);
		}
	}
	
	public void OnSpecialWeaponBtnPressed() {
		if (!IsOnCooldown && !PauseManager.GetInstance().IsGamePaused() && MaxBomb > 0){
			MaxBomb--;

			// The event is raised without a null check, so a listener must be attached first.
			SpecialWeaponBtnPressed(this, new SpecialWeaponBtnPressedEventArgs(WeaponType));
		}
	}
	
	public void IncMaxBomb(){
		MaxBomb++;
	}
	
	public class SpecialWeaponBtnPressedEventArgs : EventArgs 
	{
		public Type ConsumableType;
		
		public SpecialWeaponBtnPressedEventArgs(Type consumableType)
		{
			ConsumableType = consumableType;
		}
	}
}
