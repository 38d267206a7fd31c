/*
 * Voice-line player, created on first use of the class from the Voice Resources folder, that plays
 * one line at a time and lets higher-priority lines cut lower ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VoicePlayer : AbstractSoundPlayer
{
    public static VoicePlayer Instance { get; private set; }

    /// <summary>
    /// True selects the exclusive priority branch of InternalPlay.
    /// </summary>
    protected override bool mStopAllOnPlay { get { return true; } }

    static VoicePlayer()
    {
        VoicePlayer.Instance = new GameObject("VoicePlayer").AddComponent<VoicePlayer>();
    }

    protected override String GetDir()
    {
        return "Voice";
    }

    protected override String[] GetCheckingNames()
    {
        return Enum.GetNames(typeof(Enums.eVoiceOvers));
    }

    protected override Dictionary<string, int> GetChangedPrioritiesList()
    {
        // Listed end-of-game lines get priority 1 and all others 0: a listed line interrupts an
        // unlisted one, and nothing interrupts a playing listed line.
        return new Dictionary<string, int>
        {
            {Enums.eVoiceOvers.GR_EnemyHasWon.ToString(), 1},
            {Enums.eVoiceOvers.GR_EnemyHasWon2.ToString(), 1},
            {Enums.eVoiceOvers.LM_GameOver.ToString(), 1},
            {Enums.eVoiceOvers.LM_ItsOver.ToString(), 1},
            {Enums.eVoiceOvers.T_VictoryIsMine.ToString(), 1},
            {Enums.eVoiceOvers.T_VictoryIsMine2.ToString(), 1},
            {Enums.eVoiceOvers.GR_NotSoBad.ToString(), 1},
            {Enums.eVoiceOvers.GR_NotSoBad2.ToString(), 1},
            {Enums.eVoiceOvers.LM_DeedsRemembered.ToString(), 1},
            {Enums.eVoiceOvers.LM_DeedsRemembered2.ToString(), 1},
        };
    }
}
