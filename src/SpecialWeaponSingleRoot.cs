/*
 * Holds the parts of one special-weapon slot and passes the slot's bomb cap to its button's
 * SpecialWeaponBtn, which clamps it.
 */
using UnityEngine;

public class SpecialWeaponSingleRoot : MonoBehaviour {
	
	public GameObject Icon;
	public GameObject Button;
	public GameObject CooldownBar;
	public GameObject AmmoIndicatorRoot;
	public GameObject AmmoIndicatorBg;
	public GameObject AmmoIndicatorNumber;
	
	void Start () {
		
	}
	
	public void SetMaxBomb(int value){
		Button.GetComponent<SpecialWeaponBtn>().MaxBomb = value;
	}
	
}
