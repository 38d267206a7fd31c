/*
 * Gives each of three boss-destruction messages its own counter with a target of 1, so completion
 * needs every listed boss destroyed at least once. Eligibility checks the Warhead and Thunderhawk
 * unlocks listed below.
 */
using UnityEngine;

public partial class Missions {

	public class Mission25_DefeatEachBoss : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] {
				Enums.eMissionMessages.DestroyedADestroyer,
				Enums.eMissionMessages.DestroyedAWarhead,
				Enums.eMissionMessages.DestroyedAThunderhawk,
			};
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] {
				Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Boss_Warhead)),
				Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Boss_Thunderhawk)),
			};
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 1, 1, 1 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 1, 1, 1 };
		}
	}
}
