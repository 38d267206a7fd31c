/*
 * Keeps the latest UpdatedScore value, overwriting it rather than summing, and completes once it
 * reaches a target that scales from 2000 at player level 0 to 200000 at level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission05_ReachedXScore : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.UpdatedScore, };
		}

		protected override Enums.eMissionMessageHandlingMode MessageHandlingMode {
			get { return Enums.eMissionMessageHandlingMode.RefreshValue; }
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 2000 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 200000 };
		}
	}
}
