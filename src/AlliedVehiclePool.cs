/// <summary>
/// Pool of AlliedTruck spawnables, built by AbstractSinglePool once this type is set.
/// </summary>
public class AlliedVehiclePool : AbstractSinglePool
{
    public AlliedVehiclePool(SpawnableFactory f)
        : base(f)
    { }

    public override void SetSpawnableType()
    {
        spawnableType = typeof(AlliedTruck);
    }
}
