/// <summary>
/// Ground enemy vehicle with wheels animated in reverse at 0.75 speed; its destruction reports a
/// fast-car kill to missions.
/// </summary>
public class FastCar : EnemyVehicle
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
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAFastCar);
    }
}
