/*
 * Counts UsedAMagneticBomb messages toward a target of 1 to 3 uses by player level, and is
 * eligible only after the magnetic consumable is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission18_UseXMagneticBombs : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.UsedAMagneticBomb, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Consumable_Magnetic)) };
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 1 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 3 };
		}
	}
}
