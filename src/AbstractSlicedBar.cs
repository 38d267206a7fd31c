/*
 * Drives a tk2d sliced sprite as a meter. A fraction is scaled to a length, split between the two
 * border regions, and written to the sprite's borders and to its size along one axis. Start
 * fetches the sprite and then calls Init, where a subclass is expected to supply the limits
 * through SetValues before any ChangeMeter call.
 */
using UnityEngine;

public abstract class AbstractSlicedBar : MonoBehaviour
{
	protected float MAX_Y 		  = 0.0f;
	protected float MIN_BOT		  = 0.0f;
	protected float MAX_BOT		  = 0.0f;
	protected float MIN_TOP		  = 0.0f;
	protected float MAX_TOP		  = 0.0f;
	protected float SPRITE_HEIGHT = 0.0f;
	
	private bool HORIZONTAL = false;
	
	protected tk2dSlicedSprite mSprite = null;
	
	protected abstract void Init();
	
	private void Start()
	{
		mSprite = GetComponent<tk2dSlicedSprite>();
		Init();
	}
	
	protected void SetValues(float minBot, float maxBot, float minTop, float maxTop, float maxY, float spriteHeight, bool horizontal)
	{
		MIN_BOT 	  = minBot;    
		MAX_BOT 	  = maxBot;    
		MIN_TOP 	  = minTop;    
		MAX_TOP 	  = maxTop;    
		MAX_Y 		  = maxY;     
		SPRITE_HEIGHT = spriteHeight;
		HORIZONTAL = horizontal;
	}
	
	/// <summary>
	/// The scaled length fills the first border up to MIN_BOT, then the second up to MIN_TOP, then
	/// the first up to MAX_BOT, then the second up to MAX_TOP. For example, with MAX_Y 100, MIN_BOT
	/// 10, MIN_TOP 10, MAX_BOT 20 and MAX_TOP 20, an input of 0.15 gives 15, so the borders are 10
	/// and 5. An input of 0.5 gives 50, so the borders are 20 and min(20, 30) = 20.
	/// </summary>
	protected void ChangeMeter(float newYScale)
	{
		newYScale *= MAX_Y;
		
		float newHeight = 0.0f;
		float newWidth = 0.0f;
		
		if( newYScale <= MIN_BOT)
		{
			newHeight = 0.0f;
			newWidth = newYScale;
		}		
		else if( newYScale <= MIN_BOT+MIN_TOP )
		{		
			newWidth = MIN_BOT;
			newHeight = newYScale - MIN_BOT;			
		}
		else if( newYScale <= MIN_TOP+MAX_BOT )
		{
			newHeight = MIN_TOP;		
			newWidth = newYScale - MIN_TOP;
		}
		else
		{			
			newHeight = Mathf.Min(MAX_TOP, newYScale-MAX_BOT);
			newWidth = MAX_BOT;
		}
		
		if(HORIZONTAL)
		{	
			// In horizontal mode the first border maps to the left and the second to the right,
			// and only the x dimension follows the length; otherwise bottom, top and y are used.
			mSprite.borderLeft = newWidth / SPRITE_HEIGHT;
			mSprite.borderRight = newHeight / SPRITE_HEIGHT;
			mSprite.dimensions = new Vector2(newYScale, mSprite.dimensions.y);
		}
		else
		{
			mSprite.borderBottom = newWidth / SPRITE_HEIGHT;
			mSprite.borderTop = newHeight / SPRITE_HEIGHT;
			mSprite.dimensions = new Vector2(mSprite.dimensions.x, newYScale);			
		}			
	}
}
