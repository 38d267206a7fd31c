/*
 * Keeps the latest UpdatedSurvivalTime value, overwriting it rather than summing, and completes
 * once it reaches a target that scales from 60 at player level 0 to 240 at level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission16_SurviveForXWithoutTakingDamage : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.UpdatedSurvivalTime, };
		}

		protected override Enums.eMissionMessageHandlingMode MessageHandlingMode {
			get { return Enums.eMissionMessageHandlingMode.RefreshValue; }
		}
		
		protected override int[] GetFirstTargetValues() {
			return new[] { 60 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 240 };
		}
	}
}
