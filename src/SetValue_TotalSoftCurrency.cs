/*
 * Returns the saved soft-currency count from the "Currency" key.
 */
using UnityEngine;

public class SetValue_TotalSoftCurrency : SetValueBehaviour
{
	protected override int GetValue()
	{
		return PersistenceManager.Instance.GetInt("Currency");
	}
}
