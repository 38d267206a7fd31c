/*
 * Counts DestroyedAFastCar messages toward a target that scales from 15 at player level 0 to 70 at
 * level 19, and is eligible only after the fast car vehicle is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission15_DestroyXFastCars : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAFastCar, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Vehicle_FastCar)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 15, };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 70, };
		}
	}
}
