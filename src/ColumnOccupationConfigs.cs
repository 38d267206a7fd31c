/*
 * Asset holding an integer per spawnable type name, each defaulting to 1 until set in the asset.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class ColumnOccupationConfigs : DynamicScriptableObject<int>
{
    protected override IEnumerable<string> FieldNames { get { return Constantes.CompleteLists.SPAWNABLES.Select(type => type.Name); } }

    protected override int DefaultValue { get { return 1; } }
}
