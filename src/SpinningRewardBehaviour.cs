using UnityEngine;
using System;

/// <summary>
/// Reward wheel: its faces come from the subclasses of ISpinnableReward, under the reward category
/// title.
/// </summary>
public class SpinningRewardBehaviour : SpinningWheelIndividualBehaviour
{
    public override Type GetSpinnableParentType()
    {
        return typeof(ISpinnableReward);
    }

    public override string GetSpinningCategoryName()
    {
        return Strings.SpinnableTexts.CategoryNames.REWARD;
    }
}
