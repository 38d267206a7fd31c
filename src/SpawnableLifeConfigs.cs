/*
 * Supplies the generic base class with one float setting for each type in the VEHICLE, GOLD_BOX
 * and BOSSES lists. Each setting is named after its type and defaults to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnableLifeConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Util.Merge(Constantes.CompleteLists.VEHICLE,
                              Constantes.CompleteLists.GOLD_BOX,
                              Constantes.CompleteLists.BOSSES)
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
