/*
 * Counts DestroyedAVehicleUsingMultiple messages toward a target that scales from 20 at player
 * level 0 to 70 at level 19, and is eligible only after Multiple is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission23_DestroyXVehiclesUsingMultiple : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAVehicleUsingMultiple, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Multiple)) };
		}
				
		protected override int[] GetFirstTargetValues() {
			return new[] { 20 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 70 };
		}
	}
}
