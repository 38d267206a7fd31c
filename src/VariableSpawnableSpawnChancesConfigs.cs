/*
 * Supplies the generic base class with one float setting per type in the VEHICLE list, named by
 * type and defaulting to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class VariableSpawnableSpawnChancesConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Constantes.CompleteLists.VEHICLE
                                            .Select(type => type.Name);
        }
    }

    protected override float DefaultValue
    {
        get
        {
            return 1;
        }
    }
}
