/*
 * Raises CrateraReachedBFEnd when the decal's trigger collider touches an object named
 * BattlefieldEnd.
 */
using UnityEngine;

public class CrateraDecalBehaviour : MonoBehaviour
{
	public event System.EventHandler<System.EventArgs> CrateraReachedBFEnd;

	private void OnTriggerEnter(Collider other)
	{
		if (other.name == "BattlefieldEnd")
		{
			CrateraReachedBFEnd(this, System.EventArgs.Empty);
		}
	}
}
