/*
 * Tracks three box-collection messages, each in its own counter whose index matches its position
 * in the accepted list. Every counter's target is 1 at all levels, so the mission completes only
 * once each box type has been collected; repeating one type does not complete it. All three
 * power-ups must be unlocked.
 */
using UnityEngine;

public partial class Missions {

	public class Mission22_CollectEachPowerUp : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] {
				Enums.eMissionMessages.CollectedAQuicksilverBox,
				Enums.eMissionMessages.CollectedAColossusBox,
				Enums.eMissionMessages.CollectedAMultipleBox,
			};
		}

		protected override Unlockables.AbstractUnlockable[] GetRequiredUnlockableFeatures() {
			return new[] {
				Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Quicksilver)),
				Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Colossus)),
				Unlockables.Instance.GetUnlockable(typeof(Unlockables.Unlockable_PowerUp_Multiple)),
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
