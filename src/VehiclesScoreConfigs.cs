/*
 * Supplies the generic base class with one integer setting per type that Util.GetImplementing
 * returns for IScorer, defaulting to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehiclesScoreConfigs : DynamicScriptableObject<int>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Util.GetImplementing<IScorer>(true)
                                .Select(type => type.Name);
        }
    }

    protected override int DefaultValue
    {
        get
        {
            return 1;
        }
    }
}
