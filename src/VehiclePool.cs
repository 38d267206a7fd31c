/// <summary>
/// Vehicle pool on top of AbstractPool. InitializeFactory creates a VehicleFactory and forwards its
/// OnSpawnableCreated events to the BattlefieldOverseer. InitializePool registers eight single-type
/// pools, from Car to ArmoredTank, each paired with its spawnable type through InsertToPool.
/// </summary>
public class VehiclePool : AbstractPool
{
    // CONSTRUCTORS /////////////////////////////////////////////////

    #region Constructors

    /// <summary>
    /// Initializes the SpawnablePool
    /// </summary>
    public VehiclePool(BattlefieldOverseer bfOverseer)
        : base(bfOverseer)
    {
        
    }

    #endregion

    protected override void InitializeFactory(BattlefieldOverseer bfOverseer)
    {
        mSpawnableFactory = new VehicleFactory();
        mSpawnableFactory.OnSpawnableCreated += bfOverseer.SpawnableFactory_OnSpawnableCreated;
    }

    protected override void InitializePool()
    {
        InsertToPool<Car, CarPool>();
        InsertToPool<AlliedTruck, AlliedVehiclePool>();
        InsertToPool<FastCar, FastCarPool>();
        InsertToPool<MissileLauncher, MissileLauncherPool>();
        InsertToPool<Tank, TankPool>();
        InsertToPool<SmallPlane, SmallPlanePool>();
        InsertToPool<BigPlane, BigPlanePool>();
        InsertToPool<ArmoredTank, ArmoredTankPool>();
    }
}
