/*
 * Supplies the generic base class with one integer setting per type that Util.GetImplementing
 * returns for ICurrencyGiver, named by type and defaulting to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SpawnablesCurrencyConfigs : DynamicScriptableObject<int>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Util.GetImplementing<ICurrencyGiver>(true)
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
