/*
 * Counts DestroyedAVehicleUsingOnFire messages toward a target that scales from 30 at player level
 * 0 to 120 at level 19, and is eligible only after OnFireMode is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission11_DestroyXVehiclesUsingOnFire : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAVehicleUsingOnFire, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_OnFireMode)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 30 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 120 };
		}
	}
}
