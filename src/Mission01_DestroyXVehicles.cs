/*
 * Counts DestroyedAVehicle messages toward a target that scales from 30 at player level 0 to 300
 * at level 19 and above.
 */
using UnityEngine;

public partial class Missions {

	public class Mission01_DestroyXVehicles: Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] {
				Enums.eMissionMessages.DestroyedAVehicle,
			};
		}

		protected override int[] GetFirstTargetValues() {
			return new[] { 30 };
		}

		protected override int[] GetLastTargetValues() {
			return new[] { 300 };
		}
	}
}
