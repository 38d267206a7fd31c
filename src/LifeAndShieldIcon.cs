/*
 * Tints the icon green at start and red when a shield drop leaves the shield at zero (within
 * 0.001). It turns green again when a restore begins from a zero shield.
 */
using UnityEngine;
using static Enums;
using ClassExtensions;

public class LifeAndShieldIcon : MonoBehaviour 
{	
	private tk2dSprite mSprite;


	// Use this for initialization
	void Start () 
	{
		mSprite = GetComponent<tk2dSprite>();
		mSprite.color = Constantes.COR_LIFE_VERDE;
	}
	
	
	public void HandleShieldDropped(object sender, LifeManager.ShieldDamageEventArgs e)
	{				
		if(Util.Aproximate(e.CurrentShield, 0, 0.001f))
		{
			mSprite.color = Constantes.COR_LIFE_VERMELHO;
		}
	}
	
	public void HandleShieldRestored(object sender, LifeManager.ShieldRestorationEventArgs e)
	{		
		if(Util.Aproximate(e.PreviousShield, 0, 0.001f))
		{
			mSprite.color = Constantes.COR_LIFE_VERDE;
		}
	}
}
