using System;

using UnityEngine;

/// <summary>
/// Component that calls back when its GameObject is destroyed.
/// </summary>
public class ReusableWrapper : MonoBehaviour
{
    public Action OnDestroyForwarder { get; set; }
    
    
    /// <summary>
    /// Unity calls this on destruction; with no callback set it throws instead.
    /// </summary>
    private void OnDestroy()
    {
        if (OnDestroyForwarder == null)
        {
            throw new InvalidOperationException("OnDestroyForwarder must be non-null");
        }

        OnDestroyForwarder();
    }
}
