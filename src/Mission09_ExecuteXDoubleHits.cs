/*
 * Counts ExecutedADoubleHit messages toward a target that scales from 5 at player level 0 to 20 at
 * level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission09_ExecuteXDoubleHits : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.ExecutedADoubleHit, };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 5 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 20 };
		}
	}
}
