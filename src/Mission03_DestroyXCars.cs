/*
 * Counts DestroyedACar messages toward a target that scales from 20 at player level 0 to 100 at
 * level 19.
 */
using UnityEngine;

public partial class Missions {

	public class Mission03_DestroyXCars : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedACar };
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 20, };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 100, };
		}
	}
}
