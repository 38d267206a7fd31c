/*
 * Allied vehicle that loops its wheel clip in reverse and reports a saved ally when it reaches the
 * battlefield end. It also scales its particle start size by 1.2.
 */
using TalroDor.Components;
using TalroDor.Extensions;
using UnityEngine;

public class AlliedTruck : AlliedVehicle
{
    #region Spawnable

    protected override string GetWheelAnimName()
    {
        return "Default Take";
    }

    protected override float GetWheelAnimSpeed()
    {
        // A negative speed plays the wheel clip backwards at three quarters of its normal rate.
        return -0.75f;
    }

    protected override void Awake()
    {
        base.Awake();
        // Subscribed after base.Awake, so the base setup is done before the handler is attached.
        BattlefieldEndReached += HandleBattlefieldEndReached;
    }

    private void HandleBattlefieldEndReached(object sender, BattlefieldRoleFinishedEventArgs e)
    {
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.SavedAnAlly, 1);
    }

    protected override float GetRastroParticleSizeMultiplier()
    {
        return 1.2f;
    }

    #endregion
}
