/*
 * Supplies the generic base class with one float setting per entry of VARIABLE_SPAWN_TIMERS, named
 * by the entry's Name and defaulting to 5.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class VariableSpawnTimersConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames
    {
        get
        {
            return Constantes.CompleteLists.VARIABLE_SPAWN_TIMERS.Select(timer => timer.Name);
        }
    }

    protected override float DefaultValue
    {
        get
        {
            return 5;
        }
    }
}
