/*
 * Serializable asset holding a clip's float curves with their target members, plus the length,
 * wrap mode and sample frame rate that CurveAnimator reads. Curves are added through AddCurve and
 * enumerated as CurveField items. Length is recomputed from the curves' final keyframes each time
 * the asset is enabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CurveClip : ScriptableObject, IEnumerable, IEnumerable<CurveField>
{
    [SerializeField]
    private CurveField[] mCurves;
    
    [SerializeField]
    private float mLength = 0.0f;

    [SerializeField]
    private WrapMode mWrapMode = WrapMode.Once;

    [SerializeField]
    private float mFrameRate = DEFAULT_FRAME_RATE;
    private const float DEFAULT_FRAME_RATE = 30f;
    
    /// <summary>
    /// Non-generic enumeration goes straight to the array; the generic version below yields the
    /// same items in the same order.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return ((IEnumerable)mCurves).GetEnumerator();
    }
    
    public WrapMode WrapMode
    {
        get { return mWrapMode; }
        set 
        { 
            if (!ValidWrap(value))
            {
                throw new NotSupportedException("'" + value.ToString() + "' is not valid");
            }
            mWrapMode = value; 
        }
    }
    
    public float FrameRate
    {
        get { return mFrameRate; }
        set 
        {
            // Rejecting zero and negative values keeps CurveAnimator's 1/FrameRate sample step
            // finite and positive.
            if (value <= 0f)
            {
                throw new ArgumentException("Frame Rate must be greater than zero");
            }
            mFrameRate = value; 
        }
    }

    #region ScriptableObject Members
    public float Length
    {
        get { return mLength; }
        private set
        {
            // Zero is allowed; only negative lengths are rejected.
            if (value < 0f)
            {
                throw new ArgumentException("Length must be greater than zero");
            }
            mLength = value;
        }
    }

    /// <summary>
    /// Accepts only Once and Loop, the two modes CurveAnimator.Update handles.
    /// </summary>
    private static bool ValidWrap(WrapMode value)
    {
        switch (value)
        {
            case WrapMode.Once:
            case WrapMode.Loop:
                return true;
            default:
                return false;
        }
    }
    
    void OnEnable()
    {
        // Serialized values bypass the WrapMode setter, so an invalid mode loaded from data is
        // only logged here.
        if (!ValidWrap(WrapMode))
        {
            Debug.LogError("Wrap mode '" + WrapMode.ToString() + "' is not valid");
        }
        
        try
        {
            // Length is the latest final-keyframe time across all curves: curves ending at 1.5 and
            // 2.0 give 2.0. A curve with no keys, or an empty or null array, throws; the catch
            // logs a warning and Length keeps its previous value.
            Length = mCurves.Max(field => field.Curve[field.Curve.length - 1].time);
        }
        catch (Exception e)
        {
            Debug.LogWarning("CurveClip has curves with no keyframes\n" + e.ToString());
        }
    }
    #endregion

    public void AddCurve(Type componentType, string propertyPath, AnimationCurve curve)
    {
        if (mCurves != null)
        {
            CurveField[] fields = mCurves;

            // Grows the array by exactly one and copies the old entries, so each add costs a full
            // copy and the order of addition is kept.
            mCurves = new CurveField[mCurves.Length + 1];

            Array.Copy(fields, mCurves, fields.Length);
        }
        else
        {
            mCurves = new CurveField[1];
        }

        mCurves[mCurves.Length - 1] = new CurveField(componentType, propertyPath, curve);
    }

    public IEnumerator<CurveField> GetEnumerator()
    {
        foreach (CurveField field in mCurves)
        {
            yield return field;
        }
    }
}
