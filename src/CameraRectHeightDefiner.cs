/*
 * Logs a warning when Util.Compare, given a 0.001 tolerance, reports the configured
 * DistanceFromTop and a supplied value as unequal.
 */
using UnityEngine;

public class CameraRectHeightDefiner : MonoBehaviour{ 

    public float DistanceFromTop;

    public void Compare(float value)
    {
        int comparison = Util.Compare(this.DistanceFromTop, value, 0.001f);
        if (comparison != 0)
            Debug.LogWarning("CameraRectHeightDefiner property value is different from its true value. Property: " + DistanceFromTop + ", True: " + value + ".");
    }
}
