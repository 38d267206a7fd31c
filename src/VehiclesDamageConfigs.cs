/*
 * Supplies the generic base class with one float setting per type that Util.GetImplementing
 * returns for IDamager, defaulting to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehiclesDamageConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Util.GetImplementing<IDamager>(true)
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
