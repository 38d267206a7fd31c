/*
 * Completes on the first DestroyedAWarhead message, using the default target of 1, and is eligible
 * only after the Warhead boss is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission24_DefeatTheMachinist : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAWarhead, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Boss_Warhead)) };
		}
	}
}
