using UnityEngine;

public class RotatePropeller : MonoBehaviour
{
    /// <summary>
    /// Degrees per second around the local x axis, so the spin does not depend on frame rate.
    /// </summary>
    private Vector3 mSpeed = new Vector3(2000, 0, 0);
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(mSpeed * Time.deltaTime);
    }
}
