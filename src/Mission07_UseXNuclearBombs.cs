/*
 * Counts UsedANuclearBomb messages and is eligible only once the nuclear consumable is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission07_UseXNuclearBombs : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.UsedANuclearBomb, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Consumable_Nuclear)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 1 };
		}

		/// <summary>
		/// The target runs from 1 to 3 by player level; at level 10 it is 1 + 2×10/19 ≈ 2.05, which
		/// rounds to 2.
		/// </summary>
		protected override int[] GetLastTargetValues() {
			return new[] { 3 };
		}
	}
}
