/*
 * Keeps the latest UpdatedCombo value, overwriting it rather than summing, and completes once it
 * reaches a target that scales from 25 at player level 0 to 250 at level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission06_ReachedXCombo : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.UpdatedCombo, };
		}

		protected override Enums.eMissionMessageHandlingMode MessageHandlingMode {
			get { return Enums.eMissionMessageHandlingMode.RefreshValue; }
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 25 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 250 };
		}
	}
}
