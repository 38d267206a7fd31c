/*
 * Counts DestroyedAVehicleUsingColossus messages toward a target that scales from 20 at player
 * level 0 to 70 at level 19, and is eligible only after Colossus is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission20_DestroyXVehiclesUsingColossus : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAVehicleUsingColossus, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Colossus)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 20 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 70 };
		}
	}
}
