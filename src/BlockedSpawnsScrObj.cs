/*
 * Asset holding a flag per spawnable type name, each defaulting to false until set in the asset.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class BlockedSpawnsScrObj : DynamicScriptableObject<bool>
{
    protected override IEnumerable<string> FieldNames { get { return Constantes.CompleteLists.SPAWNABLES.Select(spawnable => spawnable.Name); } }

    protected override bool DefaultValue { get { return false; } }
}
