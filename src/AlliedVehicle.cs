/*
 * Base for allied vehicles: on destruction it plays the allied scream sound effect and one voice
 * line picked at random from a fixed list of four.
 */
using TalroDor.Extensions;
using UnityEngine;

public abstract class AlliedVehicle : Vehicle
{
    #region Cached Values

    /// <summary>
    /// Voice-over names are turned into strings once per instance, so PlayRandom receives a ready
    /// string array on every destruction.
    /// </summary>
    private readonly string[] mDestroyedAllyVoiceOvers = new[]
                                                       {
                                                           Enums.eVoiceOvers.LM_OhNo.ToString(),
                                                           Enums.eVoiceOvers.LM_ThatWasntRight.ToString(),
                                                           Enums.eVoiceOvers.GR_WhatHaveYouDone.ToString(),
                                                           Enums.eVoiceOvers.GR_Wrong.ToString()
                                                       };

    #endregion

    #region Spawnable

    protected override void OnSpawnableDestroyed_After()
    {
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.AlliedScream.ToString(), false, false, 0.9f, 1.1f);
        // Runs from the base Destroy step, after the vehicle-destroyed mission message and before
        // the after-destroy event.
        VoicePlayer.Instance.PlayRandom(mDestroyedAllyVoiceOvers, false, false);
    }

    #endregion
}
