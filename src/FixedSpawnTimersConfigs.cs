/*
 * Asset holding a float per fixed spawn timer name, each defaulting to 5.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class FixedSpawnTimersConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames { get { return Constantes.CompleteLists.FIXED_SPAWN_TIMERS.Select(timer => timer.Name); } }

    protected override float DefaultValue { get { return 5f; } }
}
