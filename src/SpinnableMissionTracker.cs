using System;

/// <summary>
/// Runs the match's spinnable mission: passes it the mission messages and the match time, tells
/// the HUD of its progress and new targets, and pays the spun reward through the ScoreManager on
/// each completion. Created by GameLoop for a match with a mission; OnGameEnd unhooks it.
/// </summary>
public class SpinnableMissionTracker
{
	public event EventHandler<ValueChangedEventArgs> CurrentValueChanged;
	public event EventHandler<ValueChangedEventArgs> TargetValueChanged;
	public event EventHandler<ValueWillChangeEventArgs> RewardValueWillChange;

	private ScoreManager mScoreManager;
	private int mCompletions;

	public ISpinnableMission Mission { get; private set; }
	public ISpinnableReward Reward { get; private set; }
	public int CurrentValue { get; private set; }
	public int TargetValue { get; private set; }

	public SpinnableMissionTracker(ISpinnableMission mission, ISpinnableReward reward, ScoreManager scoreManager)
	{
		Mission = mission;
		Reward = reward;
		mScoreManager = scoreManager;
		CurrentValue = mission.CurrentValue;
		TargetValue = mission.GetTargetValue(0);

		MissionManager.Instance.ReceivedMessage += HandleMissionMessageReceived;
	}

	public void OnGameEnd()
	{
		MissionManager.Instance.ReceivedMessage -= HandleMissionMessageReceived;
	}

	/// <summary>
	/// Called by GameLoop every match frame in which the player's life runs.
	/// </summary>
	public void Update(float deltaTime)
	{
		Mission.UpdateMission(deltaTime);
		CheckProgress();
	}

	private void HandleMissionMessageReceived(object sender, MissionManager.ReceivedMessageEventArgs e)
	{
		Mission.HandleMessage(e.Message);
		CheckProgress();
	}

	/// <summary>
	/// Each target reached pays the reward at its current value, then the reward and the target
	/// move on; the HUD hears of the reward before the new target, which starts its animation.
	/// </summary>
	private void CheckProgress()
	{
		if (Mission.CurrentValue == CurrentValue)
		{
			return;
		}

		CurrentValue = Mission.CurrentValue;
		if (CurrentValueChanged != null)
		{
			CurrentValueChanged(this, new ValueChangedEventArgs(CurrentValue));
		}

		while (CurrentValue >= TargetValue)
		{
			if (RewardValueWillChange != null)
			{
				RewardValueWillChange(this, new ValueWillChangeEventArgs(Reward));
			}
			mScoreManager.OnSpinnableMissionRewardAwarded(Reward);
			Reward.OnRewardAwarded();

			mCompletions++;
			TargetValue = Mission.GetTargetValue(mCompletions);
			if (TargetValueChanged != null)
			{
				TargetValueChanged(this, new ValueChangedEventArgs(TargetValue));
			}
		}
	}

	public class ValueChangedEventArgs : EventArgs
	{
		public int NewValue { get; private set; }

		public ValueChangedEventArgs(int newValue)
		{
			NewValue = newValue;
		}
	}

	public class ValueWillChangeEventArgs : EventArgs
	{
		public ISpinnableReward Reward { get; private set; }

		public ValueWillChangeEventArgs(ISpinnableReward reward)
		{
			Reward = reward;
		}
	}
}
