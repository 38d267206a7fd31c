/*
 * Counts SavedAnAlly messages toward a target that scales from 10 at player level 0 to 50 at level
 * 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission02_SaveXAllies : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.SavedAnAlly };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 10 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 50 };
		}
	}
}
