/*
 * Boss unit whose wheel rotation scripts receive the forward speed each time it is recalculated,
 * while its particles ignore speed changes. Activation hides the life indicator and starts a
 * looping sound; destruction calls Explode, plays a random victory line, stops that loop and
 * reports a mission message and an achievement message. A WarheadStop trigger counts as its
 * battlefield end, and the regular BattlefieldEnd trigger is ignored.
 */
using System;
using TalroDor.Extensions;
using Assets;
using UnityEngine;

public class Warhead : AbstractBoss
{
    #region Fields

    public GameObject LifeIndicatorRoot; 
    public GameObject[] Wheels;
    #endregion

    #region Cached Objects

    private RotateWarheadWheel[] mRotateWheelScripts;

    #endregion

    #region Cached Values

    /// <summary>
    /// Maps each wheel object to its RotateWarheadWheel component, so every entry in Wheels needs
    /// that component.
    /// </summary>
    private static readonly Converter<GameObject, RotateWarheadWheel> WheelToWheelScript = (wheel) =>
        wheel.GetComponent<RotateWarheadWheel>();

    /// <summary>
    /// Four spawn warnings and five victory lines; PlayRandom picks one from the list it is given.
    /// </summary>
    private readonly string[] mRandomEnterWarheadVoiceOvers = new[]
                                                               {
                                                                   Enums.eVoiceOvers.GR_TroubleAhead.ToString(),
                                                                   Enums.eVoiceOvers.GR_TroubleAhead2.ToString(),
                                                                   Enums.eVoiceOvers.LM_WatchOut.ToString(),
                                                                   Enums.eVoiceOvers.LM_WatchOut2.ToString()
                                                               };

    private readonly string[] mRandomDefeatWarheadVoiceOvers = new[]
                                                               {
                                                                   Enums.eVoiceOvers.LM_GoodJob.ToString(),
                                                                   Enums.eVoiceOvers.LM_GoodJob2.ToString(),
                                                                   Enums.eVoiceOvers.LM_GoodJob3.ToString(),
                                                                   Enums.eVoiceOvers.GR_NotBad.ToString(),
                                                                   Enums.eVoiceOvers.GR_NotBad2.ToString()
                                                               };

    #endregion

    #region Spawnable

    protected override string GetWheelAnimName()
    {
        return "Default Take";
    }

    protected override float GetWheelAnimSpeed()
    {
        return -0.75f;
    }

    protected override void Awake()
    {
        base.Awake();
        // Filled after base.Awake; OnSpeedRecalculated walks this array.
        mRotateWheelScripts = Wheels.Select(WheelToWheelScript).ToArray();
    }

    protected override void OnSpawnableDestroyed_After()
    {
        // Explode is inherited and runs before the sounds and messages.
        Explode();
        VoicePlayer.Instance.PlayRandom(mRandomDefeatWarheadVoiceOvers, false, false);
        // Stops the loop that OnActivate starts.
        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.WarheadLoop.ToString());
        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAWarhead, 1);
        AchievementManager.Instance.OnMessageGenerated("ACH_MSG_DESTROY_THUNDERHAWK", 1);
    }

    public override bool Hit(float damage)
    {
        return base.Hit(damage);
    }

    public override void OnActivate()
    {
        LifeIndicatorRoot.SetActiveRecursively(false);
        // Starts the loop that OnSpawnableDestroyed_After stops.
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.WarheadLoop.ToString(), true, false, 0.9f, 1.1f);
    }

    public override void CustomUpdate(float deltaTime)
    {
        base.CustomUpdate(deltaTime);
    }

    protected override void OnLandmarkReached(string name)
    {
        switch (name)
        {
            case "WarheadStop":
                // Reaching WarheadStop raises BattlefieldEndReached, unless the warhead is dead or
                // destroyed.
                OnFirstBattlefieldEndReached();
                break;
            case "BattlefieldEnd":
                // Ignored so that only WarheadStop reports the end for this unit.
                break;
            default:
                // Other names fall back to the base handling, which does nothing for names other
                // than BattlefieldEnd.
                base.OnLandmarkReached(name);
                break;
        }
    }

    public override void PlayRandomSpawnVoice()
    {
        // Plays one of the four warning lines at random.
        VoicePlayer.Instance.PlayRandom(mRandomEnterWarheadVoiceOvers, false, false);
    }

    protected override void OnSpeedRecalculated()
    {
        // Each wheel script gets the new forward speed; this runs only when RecalculateSpeed
        // actually recomputes it.
        mRotateWheelScripts.ForEach(rotateScript => rotateScript.AdequateRotation(mVelocidade.z));
    }

    protected override void AdequateParticles()
    {
        // Does not change with speed
    }

    #endregion
}
