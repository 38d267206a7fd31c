/*
 * Asset holding a float per boss and gold box type name, each defaulting to -3. Values are stored
 * by list position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class FixedSpawnableSpeedConfigs : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames { get { return Util.Merge(Constantes.CompleteLists.BOSSES, Constantes.CompleteLists.GOLD_BOX).Select(type => type.Name); } }

    protected override float DefaultValue { get { return -3f; } }
}
