/*
 * Completes on the first DestroyedADestroyer message, using the default target of 1.
 */
using UnityEngine;

public partial class Missions {

	public class Mission10_DefeatTheFanatic : Mission {

		protected override Enums.eMissionMessages[] GetAcceptedMessages() {
			return new[] { Enums.eMissionMessages.DestroyedADestroyer, };
		}
	}
}
