/*
 * Counts DestroyedATank messages toward a target that scales from 15 at player level 0 to 50 at
 * level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission04_DestroyXTanks : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedATank };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 15, };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 50, };
		}
	}
}
