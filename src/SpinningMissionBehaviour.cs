using UnityEngine;
using System;

/// <summary>
/// Mission wheel: its faces come from the subclasses of ISpinnableMission, under the mission
/// category title.
/// </summary>
public class SpinningMissionBehaviour : SpinningWheelIndividualBehaviour
{
    public override Type GetSpinnableParentType()
    {
        return typeof(ISpinnableMission);
    }

    public override string GetSpinningCategoryName()
    {
        return Strings.SpinnableTexts.CategoryNames.MISSION;
    }

}
