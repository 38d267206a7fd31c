using UnityEngine;

/// <summary>
/// A match-long objective drawn on the wheel. Its progress counts up through the whole match and
/// its target climbs after each completion: the base target, then each increment in turn. A
/// special effect may swap these values for the match (ChangeMissionVariables).
/// SpinnableMissionTracker feeds it the game's mission messages and the match time.
/// </summary>
public abstract class ISpinnableMission : ISpinnable
{
	private int mBaseTargetValue;
	private int[] mIncrementValues;

	public int CurrentValue { get; protected set; }

	protected ISpinnableMission()
	{
		ResetMissionVariables();
	}

	/// <summary>
	/// The target values used when no special effect changes them.
	/// </summary>
	protected abstract SpinnableMissionVariablesDatapack GetDefaultMissionVariables();

	/// <summary>
	/// The text the HUD shows beside the progress numbers.
	/// </summary>
	public abstract string GetProgressDescription();

	public void ChangeMissionVariables(int baseTargetValue, int[] incrementValues)
	{
		mBaseTargetValue = baseTargetValue;
		mIncrementValues = incrementValues;
	}

	public void ResetMissionVariables()
	{
		SpinnableMissionVariablesDatapack defaults = GetDefaultMissionVariables();
		ChangeMissionVariables(defaults.BaseTargetValue, defaults.IncrementValues);
	}

	/// <summary>
	/// The target after the given number of completions. With base 50 and increments {50, 75}: 50,
	/// 100, 175, 250, ...
	/// </summary>
	public int GetTargetValue(int completions)
	{
		int target = mBaseTargetValue;
		for (int i = 0; i < completions; i++)
		{
			target += mIncrementValues[Mathf.Min(i, mIncrementValues.Length - 1)];
		}
		return target;
	}

	/// <summary>
	/// Called for every message MissionManager receives during the match. Missions that count a
	/// message override this.
	/// </summary>
	public virtual void HandleMessage(Enums.eMissionMessages message)
	{
	}

	/// <summary>
	/// Called every match frame in which the player's life runs. Missions that count time
	/// override this.
	/// </summary>
	public virtual void UpdateMission(float deltaTime)
	{
	}
}
