/*
 * A decal popped from its pool sits half a unit from a trigger named BattlefieldEnd; after one
 * engine step it must be inactive and parked at (50, 0, 0).
 */
using UnityEngine;
using Xunit;

public class PoolTests : EngineFixture
{
	[Fact]
	public void CraterDecalFromThePrefabGoesBackToThePoolAtTheBattlefieldEnd()
	{
		GameObject decal = new CrateraDecalPool().Pop();
		Assert.True(decal.activeInHierarchy);
		decal.transform.position = new Vector3(0f, 0f, 5f);
		GameObject end = new GameObject("BattlefieldEnd");
		end.AddComponent<BoxCollider>().isTrigger = true;
		end.transform.position = new Vector3(0f, 0f, 5.5f);

		PlayerLoop.Step();

		Assert.False(decal.activeSelf);
		Assert.Equal(new Vector3(50f, 0f, 0f), decal.transform.position);
	}
}
