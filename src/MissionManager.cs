/*
 * Singleton that keeps a fixed number of active mission slots, filled from a shuffled pool of
 * eligible missions that are not already active. The constructor creates one instance of every
 * Mission subclass, builds the pool and then fills the slots. RefillMission takes the front of the
 * pool and rebuilds the pool once it runs empty. HandleMessage passes each game message to every
 * active mission, raising MissionComplete for each mission that reports completion and then
 * ReceivedMessage once. A level-up appends missions whose single required feature was just
 * unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using static Unlockables;

public class MissionManager
{
    public event EventHandler<ReceivedMessageEventArgs> ReceivedMessage;  
    public event EventHandler<MissionCompleteEventArgs> MissionComplete;
    /// <summary>
    /// Size of CurrentMissions and the bound used when refilling slots.
    /// </summary>
    public const int ACTIVE_MISSION_QTT = 3;

    #region static stuff

    /// <summary>
    /// Runs on first use of the type, so Instance is never observed unset.
    /// </summary>
    static MissionManager()
    {
        Instance = new MissionManager();
    }

    #endregion

    public static MissionManager Instance { get; private set; }

    public MissionManager()
    {
		var subclasses = Util.GetSubclasses<Missions.Mission>();
		CompleteMissionsList = new Missions.Mission[subclasses.Count()];
		var cnt = 0;
		subclasses.ForEach(mission => 
			{
				// Each Mission subclass needs a public parameterless constructor, or
				// GetConstructor yields null and the Invoke call throws.
				CompleteMissionsList[cnt] = mission.GetConstructor(new Type[] { }).Invoke(new object[] { }) as Missions.Mission;
				// Descriptions are matched by position: the nth subclass returned by GetSubclasses
				// gets MISSION_DESCRIPTIONS[n]. The string table must follow that same order.
				CompleteMissionsList[cnt].NakedDescription = Strings.MISSION_DESCRIPTIONS[cnt];
				cnt++;
			}
		);

        // The pool must be built first, because RefillMission reads PossibleMissionsList[0].
        RefillAndSortPossibleMissions();
        RefillCompleteAndEmptyMissions();
    }

    private void RefillAndSortPossibleMissions()
    {
        PossibleMissionsList.Clear();
        // The null filter matters at construction time, when every slot is still empty. Except
        // keeps active missions out of the pool and also drops duplicates.
        PossibleMissionsList.AddRange(CompleteMissionsList.Where(mission => mission.GetEligible()).Except(CurrentMissions.Where(mission => mission != null)));
        PossibleMissionsList.Shuffle();
    }

    private void RefillCompleteAndEmptyMissions()
    {
        for (int i = 0; i < ACTIVE_MISSION_QTT; i++)
        {
            // Both empty slots and completed missions get replaced.
            if (CurrentMissions[i] == null || CurrentMissions[i].Complete)
            {
                RefillMission(i);
            }
        }
    }

    public void RefillMission(int index)
    {
        // The outgoing mission's progress is cleared so it starts fresh if the pool hands it out
        // again later. The pool must be non-empty on entry.
        if (CurrentMissions[index] != null) CurrentMissions[index].ResetCurrentProgress();
        CurrentMissions[index] = PossibleMissionsList[0];
		CurrentMissions[index].OnElected();
		PossibleMissionsList.RemoveAt(0);
        // The rebuild excludes whatever now sits in the slots, including the mission just placed.
        if (PossibleMissionsList.Count == 0) RefillAndSortPossibleMissions();
    }

    public void HandleMessage(Enums.eMissionMessages message, int value = 1)
    {
        CurrentMissions.ForEach(mission =>
        {
            // A true return from a mission's HandleMessage is treated as completion. The event and
            // the log entry fire once per completing mission in this call.
            if (mission.HandleMessage(message, value))
            {
                if (MissionComplete != null) MissionComplete.Invoke(this, new MissionCompleteEventArgs(mission));

				// Strips the nested type prefix, so a type named "Missions+MissionX" is logged as
				// "X".
				String missionName = mission.GetType().ToString().Replace("Missions+Mission", string.Empty);
				string missionCompletedEvent = "MissionCompleted";
				var missionCompletedParameter = new Dictionary<string, string>();
				missionCompletedParameter.Add("Mission", missionName);	
				FlurryMultiplatformWrapper.LogEventWithParameters(missionCompletedEvent, missionCompletedParameter, false);
            }
        }
        );

        // Raised once per call, after every active mission has seen the message.
        if (ReceivedMessage != null) ReceivedMessage.Invoke(this, new ReceivedMessageEventArgs(message));
    }

    public void OnLevelUp()
    {
        UpdatePossibleMissionsDueToLevelUp();
    }

    public void OnMissionCompleted(int index)
    {
        CurrentMissions[index].OnCompleted();

        if(HaveAllMissionsEverBeenCompleted())
        {
            AchievementManager.Instance.OnMessageGenerated("ACH_MSG_COMPLETE_ALL_MISSIONS");
        }
    }

    private bool HaveAllMissionsEverBeenCompleted()
    {
        // True only when no Mission subclass still has a persisted MissionEverCompleted_ flag
        // equal to 0.
        return !Util.GetSubclasses<Missions.Mission>().Any(mission => PersistenceManager.Instance.GetInt("MissionEverCompleted_" + mission.ToString()) == 0);
    }

    private void UpdatePossibleMissionsDueToLevelUp()
    {
        // The stored level plus one is the level whose reward features are looked up.
        int currentPlayerLevel = PersistenceManager.Instance.GetInt("PlayerLevel") + 1;
        AbstractUnlockable[] newlyUnlockedFeatures = LevelRewardManager.Instance.GetUnlockableFeatures(currentPlayerLevel).Select(feature => Unlockables.Instance.GetUnlockable(feature)).ToArray();

        PossibleMissionsList.AddRange(CompleteMissionsList.Where(mission =>
        {
            AbstractUnlockable[] requiredFeatures = mission.mRequiredUnlockableFeatures;
            // Only missions needing exactly one feature qualify, and that feature must be among
            // the new unlocks. Matches are appended to the end of the pool without reshuffling.
            return requiredFeatures.Length == 1 && Contains(newlyUnlockedFeatures, requiredFeatures[0]);
        }));
    }

    private bool Contains(AbstractUnlockable[] collection, AbstractUnlockable element)
    {
        foreach (AbstractUnlockable e in collection)
        {
            if (e.Equals(element)) return true;
        }
        return false;
    }

    public Missions.Mission[] GetCurrentMissions()
    {
        // Returns the internal array itself, so callers see later slot changes and can write into
        // the slots.
        return CurrentMissions;
    }

    public void ResetCurrentMissionsProgress()
    {
        CurrentMissions.ForEach(mission => mission.ResetCurrentProgress());
    }

    /// <summary>
    /// Calls to this method are compiled out of builds that do not define UNITY_EDITOR.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public void ______ForceCompleteMissions()
    {
        CurrentMissions.ForEach(mission => mission.Complete = true);
    }

    public class ReceivedMessageEventArgs : EventArgs
    {
        public ReceivedMessageEventArgs(Enums.eMissionMessages message)
        {
            Message = message;
        }
        public Enums.eMissionMessages Message { get; private set; }
    }

    public class MissionCompleteEventArgs : EventArgs
    {
        public Missions.Mission Mission;
        public MissionCompleteEventArgs(Missions.Mission mission)
        {
            Mission = mission;
        }
    }

    // Collectors and Hmm-Hmms
    private List<Missions.Mission> PossibleMissionsList = new List<Missions.Mission>(); 
    
    /// <summary>
    /// Fixed-length array whose entries stay null until RefillMission fills them.
    /// </summary>
    private Missions.Mission[] CurrentMissions = new Missions.Mission[ACTIVE_MISSION_QTT];
    
    private Missions.Mission[] CompleteMissionsList;
}
