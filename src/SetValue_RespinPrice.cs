using UnityEngine;

/// <summary>
/// Label showing the hard-currency price of respinning one wheel.
/// </summary>
public class SetValue_RespinPrice : SetValueBehaviour
{
	protected override int GetValue()
	{
        return Constantes.Prices.HardCurrency.RESPIN;
	}
}
