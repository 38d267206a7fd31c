/*
 * Counts DestroyedAHelicopter messages toward a target that scales from 20 at player level 0 to
 * 100 at level 19, and is eligible only after the helicopter vehicle is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission08_DestroyXHelicopter : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAHelicopter, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Vehicle_Helicopter)) };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 20 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 100 };
		}
	}
}
