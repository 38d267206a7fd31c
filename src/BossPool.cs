/*
 * Creates a BossFactory whose new spawnables are reported to the battlefield overseer, then adds
 * separate pools for MiniBoss, Warhead and Thunderhawk, each keyed by that type for Pop.
 */
using UnityEngine;

public class BossPool : AbstractPool {

    public BossPool(BattlefieldOverseer bfOverseer) : base(bfOverseer) { }

    protected override void InitializeFactory(BattlefieldOverseer bfOverseer) {
        mSpawnableFactory = new BossFactory();
        mSpawnableFactory.OnSpawnableCreated += bfOverseer.SpawnableFactory_OnSpawnableCreated;
    }

	protected override void InitializePool() {
		InsertToPool<MiniBoss, MiniBossSinglePool>();
		InsertToPool<Warhead, WarheadSinglePool>();
        InsertToPool<Thunderhawk, ThunderhawkSinglePool>();
    }
}
