using UnityEngine;
using System;

/// <summary>
/// Special-effect wheel: its faces come from the subclasses of ISpinnableSpecialEffect, titled with
/// the MODE category name.
/// </summary>
public class SpinningSpecialEffectBehaviour : SpinningWheelIndividualBehaviour
{
    public override Type GetSpinnableParentType()
    {
        return typeof(ISpinnableSpecialEffect);
    }

    public override string GetSpinningCategoryName()
    {
        return Strings.SpinnableTexts.CategoryNames.MODE;
    }
}
