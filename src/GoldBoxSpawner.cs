/*
 * Spawns gold boxes, hands each one the next power-up from the meter manager, and keeps the
 * inherited IsUpdateBlocked flag set while a box or its power-up is in play or the on-fire state
 * is active. Two private flags, one for power-ups and one for on-fire, feed that flag. Spawned
 * sets the power-up flag and subscribes to three box events. The not-collected path clears the
 * flag, while a collected box leaves it set until a natural power-up finish. The public handlers
 * are meant to be wired to the power-up and on-fire managers' events.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

public class GoldBoxSpawner : AbstractSpawner
{
    [NotNull] private PowerUpMeterManager mPowerUpMeterManager;

    public GoldBoxSpawner(BattlefieldOverseer bfOverseer, ColumnOccupationConfigs columnOccupationConfigs, AbstractPool pool, AbstractRandomizer randomizer, bool forgiveFailedSpawns, PowerUpMeterManager pwrUpMeterMng)
        : base(bfOverseer, columnOccupationConfigs, pool, randomizer, forgiveFailedSpawns)
    {
        this.mPowerUpMeterManager = pwrUpMeterMng;
    }

    private bool _updateBlockedPowerUp;
    private bool _updateBlockedOnFire;

    /// <summary>
    /// Each setter recomputes IsUpdateBlocked as the OR of both flags, so clearing the power-up
    /// flag while on fire still leaves updates blocked.
    /// </summary>
    private bool mUpdateBlockedPowerUp {
        get { return this._updateBlockedPowerUp; }
        set {
            this._updateBlockedPowerUp = value;
            this.IsUpdateBlocked = this._updateBlockedPowerUp || this.mUpdateBlockedOnFire;
        }
    }

    private bool mUpdateBlockedOnFire {
        get { return this._updateBlockedOnFire; }
        set {
            this._updateBlockedOnFire = value;
            this.IsUpdateBlocked = this._updateBlockedOnFire || this.mUpdateBlockedPowerUp;
        }
    }

    public override float GetSpawnTimer()
    {
        return LevelDesign.Instance.GetFixedSpawnTimers()[typeof (AbstractGoldBox)];
    }

    public override Type[] GetCompletePossiblesList()
	{
		return Constantes.CompleteLists.GOLD_BOX;
	}

	public override Dictionary<Type, float> GetSpawnChances()
	{
		return LevelDesign.Instance.GetGoldBoxSpawnChances();
	}

	public override bool CanSpawn(Type tipoSpawnable)
	{
		return Constantes.CompleteLists.GOLD_BOX.Contains(tipoSpawnable);
	}

	protected override void Spawned(Spawnable spawnable)
	{
	    // The block starts the moment the box appears, so no other box can follow before it
	    // resolves.
	    this.mUpdateBlockedPowerUp = true;
        (spawnable as GoldBox).SetPowerUpType(this.mPowerUpMeterManager.GetNextPowerUp());
	    spawnable.SpawnableDestroyed_Before += this.HandleGoldBoxCollected;
	    spawnable.BattlefieldEndReached += this.HandleGoldBoxNotCollected;
	    spawnable.BattlefieldCleared_Before += this.HandleGoldBoxNotCollected;
	}

    /// <summary>
    /// A box that reaches the battlefield end or is cleared lifts the power-up block and drops all
    /// three subscriptions.
    /// </summary>
    private void HandleGoldBoxNotCollected(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        this.mUpdateBlockedPowerUp = false;
        e.Spawnable.SpawnableDestroyed_Before -= this.HandleGoldBoxCollected;
        e.Spawnable.BattlefieldEndReached -= this.HandleGoldBoxNotCollected;
        e.Spawnable.BattlefieldCleared_Before -= this.HandleGoldBoxNotCollected;
    }

    /// <summary>
    /// Only unsubscribes; the block stays set until HandlePowerUpFinished reports a natural end.
    /// </summary>
    private void HandleGoldBoxCollected(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        e.Spawnable.SpawnableDestroyed_Before -= this.HandleGoldBoxCollected;
        e.Spawnable.BattlefieldEndReached -= this.HandleGoldBoxNotCollected;
        e.Spawnable.BattlefieldCleared_Before -= this.HandleGoldBoxNotCollected;
    }

    public void HandlePowerUpFinished(object sender, PowerUpManager.PowerUpFinishedEventArgs e)
    {
        // A power-up that ends any other way leaves updates blocked.
        if(e.NaturallyFinished) {
            this.mUpdateBlockedPowerUp = false;
        }
    }

    public void HandlePowerUpCollected(object sender, PowerUpManager.PowerUpCollectedEventArgs e)
    {
        this.mUpdateBlockedPowerUp = true;
    }

    public void HandleOnFireStateChanged(object sender, OnFireManager.OnFireStateChangedEventArgs e)
    {
        // Copies e.Active into the on-fire flag, which also refreshes IsUpdateBlocked.
        if(e.Active) {
            this.mUpdateBlockedOnFire = true;
        } else {
            this.mUpdateBlockedOnFire = false;
        }
    }
}
