/*
 * Drives a flying boss that holds position at a "ThunderhawkStop" landmark and resumes its base
 * movement when it leaves that trigger. The stop flag lives only here; the reset handler, which
 * all three end-of-role events share, clears it. Activation hides the life indicator and starts a
 * looping engine sound, and defeat stops that sound, plays a random defeat line and reports the
 * kill to the mission and achievement managers.
 */
using UnityEngine;

public class Thunderhawk : AbstractBoss, FlyingEnemy
{
    private readonly string[] mRandomEnterThunderhawkVoiceOvers = new string[] 
    {
        Enums.eVoiceOvers.T_ChaoticPower.ToString(), 
        Enums.eVoiceOvers.T_TerrorIsHere.ToString(),
        Enums.eVoiceOvers.T_TerrorHasArrived.ToString(),
        Enums.eVoiceOvers.T_TimeToFaceTerror.ToString()
    };
    private readonly string[] mRandomDefeatThunderhawkVoiceOvers = new string[] 
    {
        Enums.eVoiceOvers.T_ShallHaveMyRevenge.ToString(), 
        Enums.eVoiceOvers.T_ShallHaveMyRevenge2.ToString(),
        Enums.eVoiceOvers.LM_GoodJob.ToString(),
        Enums.eVoiceOvers.LM_GoodJob2.ToString(),
        Enums.eVoiceOvers.LM_GoodJob3.ToString(),
        Enums.eVoiceOvers.GR_NotBad.ToString(),
        Enums.eVoiceOvers.GR_NotBad2.ToString()
    };

    public GameObject LifeIndicatorRoot;
    /// <summary>
    /// True between reaching the stop landmark and leaving its trigger or a reset; while true,
    /// RecalculateSpeed uses the stopped velocity.
    /// </summary>
    private bool mIsStopped;
    
    protected override void Awake()
    {
        base.Awake();

        SpawnableDestroyed_Before += HandleSpawnableDestroyed_Before;
        BattlefieldEndReached += HandleSpawnableDestroyed_Before;
        BattlefieldCleared_Before += HandleSpawnableDestroyed_Before;
    }

    protected override void OnSpawnableDestroyed_After()
    {
        Explode();

        SoundEffectsPlayer.Instance.Stop(Enums.eSoundEffects.ThunderhawkLoop.ToString());

        VoicePlayer.Instance.PlayRandom(mRandomDefeatThunderhawkVoiceOvers, false, false);

        MissionManager.Instance.HandleMessage(Enums.eMissionMessages.DestroyedAThunderhawk, 1);
        AchievementManager.Instance.OnMessageGenerated("ACH_MSG_DESTROY_THUNDERHAWK", 1);
    }

    public override void RecalculateSpeed()
    {
        if (mIsStopped)
        {
            // While stopped, the base calculation is replaced by the negated TotalSpeed of
            // mLinearMotion on z.
            mVelocidade.z = -mLinearMotion.TotalSpeed;
        }
        else
        {
            base.RecalculateSpeed();
        }
    }

    void HandleSpawnableDestroyed_Before(object sender, Spawnable.BattlefieldRoleFinishedEventArgs e)
    {
        // Clears the stop so a reused boss starts out moving.
        mIsStopped = false;
    }

    protected override void OnLandmarkReached(string name)
    {
        if (name == "ThunderhawkStop")
        {
            // Repeated landmark hits while already stopped do nothing; other landmark names go to
            // the base handler.
            if (!mIsStopped)
            {
                mIsStopped = true;
                RecalculateSpeed();
            }
        }
        else
        {
            base.OnLandmarkReached(name);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.name == "ThunderhawkStop")
        {
            // Leaving the trigger releases the stop at once, so RecalculateSpeed returns to the
            // base speed.
            mIsStopped = false;
            RecalculateSpeed();
        }
    }

    public override bool Hit(float damage)
    {
        return base.Hit(damage);
    }

    public override void OnActivate()
    {
        LifeIndicatorRoot.SetActiveRecursively(false);
        // The loop keeps playing until OnSpawnableDestroyed_After stops it by the same name.
        SoundEffectsPlayer.Instance.Play(Enums.eSoundEffects.ThunderhawkLoop.ToString(), true, false, 0.9f, 1.1f);
    }

    public override void CustomUpdate(float deltaTime)
    {
        base.CustomUpdate(deltaTime);
    }

    /********************************************************************************************************************************/
    #region Sound

    public override void PlayRandomSpawnVoice()
    {
        VoicePlayer.Instance.PlayRandom(mRandomEnterThunderhawkVoiceOvers, false, false);
    }

    #endregion
    /********************************************************************************************************************************/
}
