/*
 * Flying enemy vehicle that reports one armored plane destroyed to the mission manager when it
 * dies.
 */
using TalroDor.Extensions;
using UnityEngine;

public class BigPlane : EnemyVehicle, FlyingEnemy
{
    #region Spawnable

    protected override void OnSpawnableDestroyed_After()
    {
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAnArmoredPlane, 1);
    }

    #endregion
}
