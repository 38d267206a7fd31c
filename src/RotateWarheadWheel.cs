/*
 * Spins a Warhead wheel around its x axis every frame at the rate AdequateRotation chose, zero
 * before its first call.
 */
using UnityEngine;

public class RotateWarheadWheel : MonoBehaviour
{
    private readonly Vector3 RUNNING_WHEEL_SPEED = new Vector3(-150, 0, 0);
    private readonly Vector3 STOPPED_WHEEL_SPEED = new Vector3(-300, 0, 0);
    private const float STOPPED_SPEED = -4;

    private Vector3 mCurrentRotationSpeed;
    public void AdequateRotation(float warheadCurrentSpeed)
    {
        // Within 0.001 of -4 counts as stopped and gives -300 degrees per second instead of -150.
        if (warheadCurrentSpeed.Aproximate(STOPPED_SPEED, 0.001f))
        {
            mCurrentRotationSpeed = STOPPED_WHEEL_SPEED;
        }
        else
        {
            mCurrentRotationSpeed = RUNNING_WHEEL_SPEED;
        }
    }

    void Update()
    {
        transform.Rotate(mCurrentRotationSpeed * Time.deltaTime);
    }
}
