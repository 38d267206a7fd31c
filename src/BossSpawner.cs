/*
 * Spawns bosses one at a time from a shuffled queue of unlocked boss types, offering only the head
 * of the queue as a candidate. After a boss is placed, the spawner blocks its updates, records the
 * current boss fight, switches to boss music and listens for the boss leaving. When the boss
 * leaves, it unblocks. The immortal modes narrow the queue to one boss type and make each spawned
 * one immortal. Those modes and boss rush use a constant timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BossSpawner : AbstractSpawner
{
    private bool _bossRushMode;
    /// <summary>
    /// Changes only the spawn timer; setting it does not rebuild the queue.
    /// </summary>
    public bool BossRushMode
    {
        get
        {
            return _bossRushMode;
        }
        set
        {
            _bossRushMode = value;
        }
    }

    private bool _immortalDestroyerMode;
    public bool ImmortalDestroyerMode
    {
        get
        {
            return _immortalDestroyerMode;
        }
        set
        {
            _immortalDestroyerMode = value;
            // Rebuilds the queue at once so the next candidate matches the new mode.
            FillSpawnList();
        }
    }

    private bool _immortalThunderhawkMode;
    public bool ImmortalThunderhawkMode
    {
        get
        {
            return _immortalThunderhawkMode;
        }
        set
        {
            _immortalThunderhawkMode = value;
            FillSpawnList();
        }
    }

    public BossSpawner(BattlefieldOverseer bfOverseer, ColumnOccupationConfigs columnOccupationConfigs, AbstractPool pool, AbstractRandomizer randomizer, bool forgiveFailedSpawns) : base(bfOverseer, columnOccupationConfigs, pool, randomizer, forgiveFailedSpawns)
    {
        FillSpawnList();
    }

    public Spawnable LastSpawnedBoss { get; private set; }

    private void FillSpawnList()
    {
        // Rebuilt from scratch. Immortal destroyer mode takes priority over immortal thunderhawk
        // mode; otherwise the queue holds the full boss list.
        mSpawnList = new List<Type>();
        List<Type> filteredBosserList = new List<Type>();

        if (ImmortalDestroyerMode)
        {
            mSpawnList.Add(typeof(MiniBoss));
        }
        else if (ImmortalThunderhawkMode)
        {
            mSpawnList.Add(typeof(Thunderhawk));
        }
        else
        {
            // A stored 0 keeps that boss out of the rotation.
            if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Thunderhawk)) == 0)
            {
                filteredBosserList.Add(typeof(Thunderhawk));
            }
            if (PersistenceManager.Instance.GetInt("FeatureUnlocked_" + typeof(Unlockables.Unlockable_Boss_Warhead)) == 0)
            {
                filteredBosserList.Add(typeof(Warhead));
            }
            mSpawnList.AddRange(Constantes.CompleteLists.BOSSES.Except(filteredBosserList));
            mSpawnList.Shuffle();
        }
    }

    public override float GetSpawnTimer()
    {
        return (BossRushMode || ImmortalDestroyerMode || ImmortalThunderhawkMode) ? Constantes.BOSS_RUSH_TIMER : LevelDesign.Instance.GetFixedSpawnTimers()[typeof(AbstractBoss)];
    }

    public override bool CanSpawn(Type tipoSpawnable)
    {
        // Checks the complete list, regardless of unlocks or the queue.
        return Constantes.CompleteLists.BOSSES.Contains(tipoSpawnable);
    }

    public override Type[] GetCompletePossiblesList()
    {
        // Only the head of the queue is offered, so the base spawner cannot choose another boss;
        // mSpawnList must not be empty here.
        return new Type[]
        {
            mSpawnList[0]
        };
    }

    public override Dictionary<Type, float> GetSpawnChances()
    {
        return LevelDesign.Instance.GetBossesSpawnChances();
    }

    protected override void Spawned(Spawnable spawnable)
    {
        LastSpawnedBoss = spawnable;
        // A forced spawn leaves the queue untouched and skips the spawn sound and voice; only the
        // marker is cleared.
        if (mForcedNextSpawn == null)
        {
            mSpawnList.RemoveAt(0);
            // Refilled when it empties so the next GetCompletePossiblesList call has a head.
            if (mSpawnList.Count == 0) FillSpawnList();

            SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.BossSpawn.ToString());
            (spawnable as AbstractBoss).PlayRandomSpawnVoice();
        }
        else
        {
            mForcedNextSpawn = null;
        }
        // Stays blocked until HandleBossGone runs.
        IsUpdateBlocked = true;
        LevelDesign.Instance.CurrentBossFight = spawnable.GetType();
        spawnable.SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        spawnable.BattlefieldEndReached += HandleBattlefieldEndReached;
        spawnable.BattlefieldCleared_Before += HandleBattlefieldCleared_Before;
        MusicPlayer.Instance.FadeOutFadeIn(MusicPlayer.Songs.Boss);
        
        if (ImmortalDestroyerMode)
        {
            (spawnable as MiniBoss).Immortal = true;
        }
        else if (ImmortalThunderhawkMode)
        {
            (spawnable as Thunderhawk).Immortal = true;
        }
    }

    private void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        HandleBossGone(sender, e, true);
    }

    private void HandleBattlefieldEndReached(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        HandleBossGone(sender, e, false);
    }

    private void HandleBattlefieldCleared_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        HandleBossGone(sender, e, false);
    }

    /// <summary>
    /// All three handlers end here and unsubscribe, so a boss is handled once. Only a defeat clears
    /// CurrentBossFight and restores gameplay music; reaching the end or a battlefield clear leaves
    /// both as they are.
    /// </summary>
    private void HandleBossGone(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e, bool defeated)
    {
        e.Spawnable.SpawnableDestroyed_Before -= HandleSpawnableDestroyed_Before;
        e.Spawnable.BattlefieldEndReached -= HandleBattlefieldEndReached;
        e.Spawnable.BattlefieldCleared_Before -= HandleBattlefieldCleared_Before;
        IsUpdateBlocked = false;
        
        if (defeated)
        {
            LevelDesign.Instance.CurrentBossFight = null;
            MusicPlayer.Instance.FadeOutFadeIn(MusicPlayer.Songs.Gameplay);
        }
    }
    
    /// <summary>
    /// When set, the next Spawned call treats the boss as forced and then resets this to null.
    /// </summary>
    public Type mForcedNextSpawn;
    private List<Type> mSpawnList;
}
