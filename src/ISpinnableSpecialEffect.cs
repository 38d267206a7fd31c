using System;
using System.Collections.Generic;

/// <summary>
/// A match mode (shown as "Mode" on the wheel). LevelDesign.SetMatchSpinnableEffects switches the
/// mode on by the effect's type. A mode may also change the targets of some missions, which each
/// effect lists in ModifiedMissionValues.
/// </summary>
public abstract class ISpinnableSpecialEffect : ISpinnable
{
	protected Dictionary<Type, SpinnableMissionVariablesDatapack> ModifiedMissionValues { get; private set; }

	protected ISpinnableSpecialEffect()
	{
		ModifiedMissionValues = new Dictionary<Type, SpinnableMissionVariablesDatapack>();
	}

	/// <summary>
	/// False when this mode leaves the mission's targets as they are.
	/// </summary>
	public bool TryGetModifiedMissionValues(Type missionType, out SpinnableMissionVariablesDatapack values)
	{
		return ModifiedMissionValues.TryGetValue(missionType, out values);
	}
}
