/*
 * Shows the EARLY_SPIN price, the same constant SetValue_EarlySpin uses.
 */
using UnityEngine;

public class SetValue_GenerateMissionPrice : SetValueBehaviour
{
	protected override int GetValue()
	{
        return Constantes.Prices.HardCurrency.EARLY_SPIN;
	}
}
