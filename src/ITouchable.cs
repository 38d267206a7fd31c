/*
 * Forwards touch begin and end calls to every ITouchableEffects component on the same object,
 * gated by an enable flag, and only passes on an end that follows a begin.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ITouchable : MonoBehaviour
{
    // Array de funções que serão executadas, de acordo com os eventos - Como "OnBeginTouch".
    private ITouchableEffects[] mITouchableEffects;

    // Indica que o objeto está aguardando o fim do touch.
    private bool mIsWaitingTouchEnd = false;

    private bool _isITouchableEnabled = true;

    /// <summary>
    /// Setting the flag notifies all effects at once; before Awake has collected them it only
    /// stores the value, and Awake then sends false if needed.
    /// </summary>
    public bool IsITouchableEnabled
    {
        get 
        { 
            return _isITouchableEnabled; 
        }
        set
        {
            _isITouchableEnabled = value;

            if (mITouchableEffects != null)
            {
                mITouchableEffects.ForEach(effect => effect.OnTouchEnabledSet(value));
            }
        }
    }
    
    void Awake()
    {
        mITouchableEffects = GetComponents<ITouchableEffects>();

        if (!IsITouchableEnabled)
        {
            mITouchableEffects.ForEach(effect => effect.OnTouchEnabledSet(false));
        }
    }
    
    
    public void OnTouchBegan()
    {
        if (IsITouchableEnabled)
        {
            mITouchableEffects.ForEach(effect => effect.OnTouchBegan());
            mIsWaitingTouchEnd = true;
        }
    }


    public void OnTouchEnded()
    {
        // If touch is disabled between begin and end, the end is dropped and the waiting flag
        // stays set until an end arrives while enabled.
        if (IsITouchableEnabled && mIsWaitingTouchEnd)
        {
            mITouchableEffects.ForEach(effect => effect.OnTouchEnded());
            mIsWaitingTouchEnd = false;
        }
    }
}
