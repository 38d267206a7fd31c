/*
 * Asset holding a float per gold box and boss type name (merged through Util.Merge), each
 * defaulting to 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class FixedSpawnableSpawnChancesConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames { get { return Util.Merge(Constantes.CompleteLists.GOLD_BOX, Constantes.CompleteLists.BOSSES).Select(type => type.Name); } }

    protected override float DefaultValue { get { return 1f; } }
}
