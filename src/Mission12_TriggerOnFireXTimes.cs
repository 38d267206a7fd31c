/*
 * Counts TriggeredOnFire messages toward a target that scales from 2 at player level 0 to 10 at
 * level 19, and is eligible only after OnFireMode is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission12_TriggerOnFireXTimes : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.TriggeredOnFire, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_OnFireMode)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 2 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 10 };
		}
	}
}
