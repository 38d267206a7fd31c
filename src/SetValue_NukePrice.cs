using UnityEngine;
using System;

/// <summary>
/// Label showing the hard-currency price of one nuclear bomb.
/// </summary>
public class SetValue_NukePrice : SetValueBehaviour
{
	protected override int GetValue()
	{
        return Constantes.Prices.Consumables.Single[typeof(NuclearBomb)];
	}
}
