/*
 * Completes on the first DestroyedAThunderhawk message, using the default target of 1, and is
 * eligible only after the Thunderhawk boss is unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission17_DefeatTerror : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedAThunderhawk, };
		}
		
		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] { Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_Boss_Thunderhawk)) };
		}
	}
}
