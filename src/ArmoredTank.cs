/*
 * Enemy tank that loops its wheel clip in reverse and, once destroyed, counts one armored tank
 * toward the mission.
 */
using TalroDor.Extensions;
using UnityEngine;

public class ArmoredTank : EnemyVehicle
{

    #region Spawnable

    protected override string GetWheelAnimName()
    {
        return "Default Take";
    }

    protected override float GetWheelAnimSpeed()
    {
        return -0.75f;
    }

    protected override void OnSpawnableDestroyed_After()
    {
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAnArmoredTank, 1);
    }

    #endregion
}
