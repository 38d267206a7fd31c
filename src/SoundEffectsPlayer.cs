/*
 * Sound-effect player whose single instance the static constructor creates on first use of the
 * class, loading clips from the SoundEffects Resources folder. Exclusive playback is off, so
 * effects loop, overlap as one-shots or, for MissileHit, share three sources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundEffectsPlayer : AbstractSoundPlayer
{
    public static SoundEffectsPlayer Instance { get; private set; }

    protected override bool mStopAllOnPlay { get { return false; } }

    static SoundEffectsPlayer()
    {
        SoundEffectsPlayer.Instance = new GameObject("SoundEffectsPlayer").AddComponent<SoundEffectsPlayer>();
    }

    protected override string GetDir()
    {
        return "SoundEffects";
    }

    protected override string[] GetCheckingNames()
    {
        return Enum.GetNames(typeof(Enums.eSoundEffects));
    }

    protected override List<string> GetLimitedConcurrentSounds()
    {
        // Names come from enum ToString, so they must match the clip asset names exactly.
        return new List<string> { Enums.eSoundEffects.MissileHit.ToString()};
    }

    protected override Dictionary<string, float> GetChangedVolumesSoundsList()
    {
        // Volumes lower than the default of 1.0; every effect not listed plays at full volume.
        return new Dictionary<string, float>
        {
            {Enums.eSoundEffects.ThunderhawkLoop.ToString(), 0.7f},
            {Enums.eSoundEffects.WarheadLoop.ToString(), 0.7f},
            {Enums.eSoundEffects.OnFireMissiles.ToString(), 0.65f},
            {Enums.eSoundEffects.OnFireMissilesEnd.ToString(), 0.55f},
            {Enums.eSoundEffects.OnFireMissilesStart.ToString(), 0.6f},
            {Enums.eSoundEffects.MissileLauncherOpens.ToString(), 0.8f},
            {Enums.eSoundEffects.BossSpawn.ToString(), 0.7f},
            {Enums.eSoundEffects.ButtonPress.ToString(), 0.7f},
            {Enums.eSoundEffects.MissileHit.ToString(), 0.75f},
            {Enums.eSoundEffects.CoinLoop.ToString(), 0.5f},
            {Enums.eSoundEffects.BossInvulnerableHit.ToString(), 0.5f},
            {Enums.eSoundEffects.ExperienceBar.ToString(), 0.75f},
        };
    }
}
