/// <summary>
/// Ground enemy vehicle with wheels animated in reverse at 0.75 speed and a Rastro particle
/// multiplier of 1.3; its destruction reports a tank kill to missions.
/// </summary>
public class Tank : EnemyVehicle
{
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
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedATank);
    }
    protected override float GetRastroParticleSizeMultiplier()
    {
        return 1.3f;
    }
}
