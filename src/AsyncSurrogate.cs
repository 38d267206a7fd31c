using UnityEngine;

public class AsyncSurrogate : MonoBehaviour {

    /// <summary>
    /// Basic Awake method to ensure that the AsyncSurrogate does
    /// not get destroyed on level change.
    /// </summary>
    void Awake()
    {
        // Keeps the shared coroutine host alive across scene changes.
        DontDestroyOnLoad(this);
    }

    private void OnDestroy()
    {
      
    }
}
