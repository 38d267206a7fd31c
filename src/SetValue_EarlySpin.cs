/*
 * Label showing the hard-currency price of an early spin.
 */
using UnityEngine;

public class SetValue_EarlySpin : SetValueBehaviour
{
	protected override int GetValue()
	{
		return Constantes.Prices.HardCurrency.EARLY_SPIN;
	}
}
