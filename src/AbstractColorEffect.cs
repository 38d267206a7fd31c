/*
 * Tints the text meshes and sprites under this object while it is touched, and greys them out
 * while touch is disabled. OnTouchBegan finds the children once, snapshots each one's current
 * color, asks the subclass for a touched color per item and applies it. OnTouchEnded puts the
 * snapshots back, so it relies on a prior OnTouchBegan. OnTouchEnabledSet(false) saves the colors
 * and applies the grey, and OnTouchEnabledSet(true) puts the saved colors back.
 */
using UnityEngine;

///<summary>Controls the colors of the child texts and sprites on Touch Begin/Touch End.</summary>
[RequireComponent(typeof(ITouchable))]
public abstract class AbstractColorEffect : ITouchableEffects
{
	/// <summary>
	/// Every channel, alpha included, is 150/255 ≈ 0.59, so disabled items also turn partly
	/// transparent.
	/// </summary>
	private static readonly Color TOUCH_DISABLED_COLOR = new Color(150 / 255.0f, 150 / 255.0f, 150 / 255.0f, 150 / 255.0f);
    private const float DARKENING = 0.39215687f;	// 1.0f - 0.39f = 0.61f ~ .6f
 
    /// <summary>
    /// Each index matches the same index in mTexts or mSprites, and OnTouchBegan rebuilds these
    /// arrays on every touch.
    /// </summary>
    private Color[] INITIAL_COLOR_TEXTS;
    private Color[] INITIAL_COLOR_SPRITES;
    private Color[] FINAL_COLOR_TEXTS;
    private Color[] FINAL_COLOR_SPRITES;
   
    private tk2dTextMesh[] mTexts;
    private tk2dBaseSprite[] mSprites;

    /// <summary>
    /// These are filled only on disabling, so an enable call reads what the last disable saved.
    /// </summary>
    private Color[] mTouchDisablingSpriteRestoreColors;
    private Color[] mTouchDisablingTextRestoreColors;

    protected abstract Color GetFinalTextColor(Color initialColor);
    protected abstract Color GetFinalSpriteColor(Color initialColor);

    protected AbstractColorEffect() 
	{
    }


    private void Start()
    {
        TrySetTextAndSpriteComponents();
    }

	/// <summary>
	/// The lookup runs once, keyed on mTexts alone, so children added later are never found.
	/// </summary>
	private void TrySetTextAndSpriteComponents() {
		if( mTexts == null ) {
			mTexts = GetComponentsInChildren<tk2dTextMesh>();
			mSprites = GetComponentsInChildren<tk2dBaseSprite>();
	    }
	}

    private void CreateColorVectors()
	{
        INITIAL_COLOR_TEXTS = new Color[mTexts.Length];
        FINAL_COLOR_TEXTS = new Color[mTexts.Length];
        for (int i = 0; i < mTexts.Length; i++)
        {
            // The assignment stores the current color first, then passes the same value to the
            // subclass.
            FINAL_COLOR_TEXTS[i] = GetFinalTextColor(INITIAL_COLOR_TEXTS[i] = mTexts[i].color);
        }

        INITIAL_COLOR_SPRITES = new Color[mSprites.Length];
        FINAL_COLOR_SPRITES = new Color[mSprites.Length];
        for (int i = 0; i < mSprites.Length; i++)
        {
            FINAL_COLOR_SPRITES[i] = GetFinalSpriteColor(INITIAL_COLOR_SPRITES[i] = mSprites[i].color);
        }
    }
    
    public override void OnTouchBegan()
    {
        TrySetTextAndSpriteComponents();
        // Capturing colors on each touch makes outside changes made between touches the new
        // restore point.
        CreateColorVectors();
		
        for (int i = 0; i < mTexts.Length; i++)
        {
            mTexts[i].color = FINAL_COLOR_TEXTS[i];
            // Text meshes need Commit before a new color shows, while sprites are only assigned.
            mTexts[i].Commit();
        }
        for (int i = 0; i < mSprites.Length; i++)
        {
            mSprites[i].color = FINAL_COLOR_SPRITES[i];
        }
    }
    
    public override void OnTouchEnded()
    {
        TrySetTextAndSpriteComponents();
        for (int i = 0; i < mTexts.Length; i++)
        {
            mTexts[i].color = INITIAL_COLOR_TEXTS[i];
            mTexts[i].Commit();
        }
        for (int i = 0; i < mSprites.Length; i++)
        {
            mSprites[i].color = INITIAL_COLOR_SPRITES[i];
        }
    }

	public override void OnTouchEnabledSet(bool value) {
        TrySetTextAndSpriteComponents();
		if( value ) {
	        for (int i = 0; i < mTexts.Length; i++)
	        {
	            mTexts[i].color = mTouchDisablingTextRestoreColors[i];
	            mTexts[i].Commit();
	        }
	        for (int i = 0; i < mSprites.Length; i++)
	        {
	            mSprites[i].color = mTouchDisablingSpriteRestoreColors[i];
	        }
		}
		else {
			// Store Restore colors
        	mTouchDisablingTextRestoreColors = new Color[mTexts.Length];
	        for (int i = 0; i < mTexts.Length; i++)
	        {
	        	mTouchDisablingTextRestoreColors[i] = mTexts[i].color;
	            mTexts[i].color = TOUCH_DISABLED_COLOR;
	            mTexts[i].Commit();
	        }
	        // Store Restore colors
        	mTouchDisablingSpriteRestoreColors = new Color[mSprites.Length];
	        for (int i = 0; i < mSprites.Length; i++)
	        {
        		mTouchDisablingSpriteRestoreColors[i] = mSprites[i].color;
	            mSprites[i].color = TOUCH_DISABLED_COLOR;
	        }
		}
	}
}
