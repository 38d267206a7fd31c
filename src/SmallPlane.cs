/// <summary>
/// Flying enemy vehicle; FlyingEnemy sends it to aerial columns; reports a helicopter kill.
/// </summary>
public class SmallPlane : EnemyVehicle, FlyingEnemy
{
    protected override void OnSpawnableDestroyed_After()
    {
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAHelicopter);
    }
}
