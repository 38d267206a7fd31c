/*
 * Counts DestroyedAMissileLauncher messages toward a target that scales from 5 at player level 0
 * to 30 at level 19, and needs the missile launcher vehicle unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission13_DestroyXMissileLaunchers : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAMissileLauncher, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Vehicle_MissileLauncher)) };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 5 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 30 };
		}
	}
}
