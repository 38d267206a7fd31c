using UnityEngine;
using System;

/// <summary>
/// Scenario wheel: its faces come from the subclasses of ISpinnableScenario, under the scenario
/// category title.
/// </summary>
public class SpinningScenarioBehaviour : SpinningWheelIndividualBehaviour
{

    public override Type GetSpinnableParentType()
    {
        return typeof(ISpinnableScenario);
    }

    public override string GetSpinningCategoryName()
    {
        return Strings.SpinnableTexts.CategoryNames.SCENARIO;
    }
}
