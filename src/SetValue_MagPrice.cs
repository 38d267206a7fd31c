using UnityEngine;
using System;

/// <summary>
/// Label showing the hard-currency price of one magnetic bomb.
/// </summary>
public class SetValue_MagPrice : SetValueBehaviour
{
	protected override int GetValue()
	{
        return Constantes.Prices.Consumables.Single[typeof(MagneticBomb)];
	}
}
