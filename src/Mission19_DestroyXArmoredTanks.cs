/*
 * Counts DestroyedAnArmoredTank messages toward a target that scales from 4 at player level 0 to
 * 10 at level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission19_DestroyXArmoredTanks : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAnArmoredTank, };
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Vehicle_ArmoredTank)) };
		}

		/// <summary>
		/// At level 10 the target is 4 + 6×10/19 ≈ 7.16, which rounds to 7; the armored tank must
		/// be unlocked.
		/// </summary>
		protected override int[] GetFirstTargetValues() {
			return new[] { 4, };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 10, };
		}
	}
}
