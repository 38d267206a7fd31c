/*
 * Asset holding an integer per name from the vehicle, gold box and boss lists (merged through
 * Util.Merge), each defaulting to 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class BattlefieldMaxSpawnableAmmountConfigs : DynamicScriptableObject<int>
{
    protected override IEnumerable<string> FieldNames { get { return Util.Merge(Constantes.CompleteLists.VEHICLE, Constantes.CompleteLists.GOLD_BOX, Constantes.CompleteLists.BOSSES).Select(type => type.Name); } }

    protected override int DefaultValue { get { return 1; } }
}
