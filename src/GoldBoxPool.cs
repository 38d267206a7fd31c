/*
 * Same setup as the boss pool but with a GoldBoxFactory and one pool, so Pop(typeof(GoldBox)) is
 * the only lookup that resolves.
 */
using UnityEngine;

public class GoldBoxPool : AbstractPool {

    public GoldBoxPool(BattlefieldOverseer bfOverseer) : base(bfOverseer) { }

    protected override void InitializeFactory(BattlefieldOverseer bfOverseer) {
        mSpawnableFactory = new GoldBoxFactory();
        mSpawnableFactory.OnSpawnableCreated += bfOverseer.SpawnableFactory_OnSpawnableCreated;
    }

	protected override void InitializePool() {
		InsertToPool<GoldBox, GoldBoxSinglePool>();
    }
}
